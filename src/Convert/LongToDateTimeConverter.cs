/*
 * Converts between a numeric timestamp and a DateTime in both directions, and hands the conversion
 * itself to TimeHelper.
 */
using System;
using System.Windows.Data;
using DorriRo.Core.UtilityMethod;

namespace DorriRo.Core.Convert
{
    public class LongToDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            long longValue = -1;
            if (value != null)
            {
                // The value is parsed from its string form, so a long, an int or a numeric string
                // all work. Null or unparsable input returns null rather than throwing.
                if (long.TryParse(value.ToString(), out longValue))
                {
                    return TimeHelper.UtcTimeToDateTime(longValue);
                }
            }
            return null;
        }

        /// <summary>
        /// Text控件Bing时间类型（系统时间为DateTime类型,从UI控件绑定到源时间变量调用）
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a DateTime is converted back. Any other value pushes null to the source.
            if (value != null && value is DateTime)
            {
                return TimeHelper.DateTimeToUtcTime((DateTime)value);
            }
            else
            {
                return null;
            }
        }
    }
}
