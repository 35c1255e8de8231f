/*
 * Maps an integer direction code to one of eight thick arrow icon names for one-way bindings, and
 * falls back to the upward arrow for any code outside 1 to 8.
 */
using System;
using System.Windows.Data;

namespace DorriRo.Core.Convert
{
    /// <summary>
    /// [转换]  库中的图标类型转换8向
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class DirectionToKindConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is parsed from its string form, so an int or a numeric string both work. A
            // null or non-numeric value throws here.
            int direction = int.Parse(value.ToString());
            string Kind = "ArrowUpThick";
            switch (direction)
            {
                // Codes run clockwise from the left: 1 is left, 3 is up, 5 is right and 7 is down,
                // and the even codes are the diagonals between them.
                case 1: Kind = "ArrowLeftThick"; break;
                case 2: Kind = "ArrowTopLeftThick"; break;
                case 3: Kind = "ArrowUpThick"; break;
                case 4: Kind = "ArrowTopRightThick"; break;
                case 5: Kind = "ArrowRightThick"; break;
                case 6: Kind = "ArrowBottomRightThick"; break;
                case 7: Kind = "ArrowDownThick"; break;
                case 8: Kind = "ArrowBottomLeftThick"; break;

                default: Kind = "ArrowUpThick"; break;
            }
            return Kind;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
