/*
 * Turns a playback speed level into a label and, as a side effect, toggles the TextBlock passed as
 * the second binding value, hiding it at normal speed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DorriRo.Core.Convert
{
    [ValueConversion(typeof(double), typeof(string))]
    public class PlaySpeedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Each level n stands for a factor of 2 to the power of its absolute value. Positive
            // levels speed up and negative ones slow down, so 3 is 8x fast and -2 is 4x slow.
            int speed = System.Convert.ToInt32(values[0]);
            string speedStr = "";
            TextBlock textBlock = values[1] as TextBlock;
            // The label is made visible first, so every nonzero level leaves it shown. A level
            // outside -4 to 4 gives an empty string.
            textBlock.Visibility = Visibility.Visible;
            switch (speed)
            {
                case 0: speedStr = "正常播放"; textBlock.Visibility = Visibility.Hidden; break;
                case 1: speedStr = "快放2倍"; break;
                case 2: speedStr = "快放4倍"; break;
                case 3: speedStr = "快放8倍"; break;
                case 4: speedStr = "快放16倍"; break;
                case -1: speedStr = "慢放2倍"; break;
                case -2: speedStr = "慢放4倍"; break;
                case -3: speedStr = "慢放8倍"; break;
                case -4: speedStr = "慢放16倍"; break;
            }
            return speedStr;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
