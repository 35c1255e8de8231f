using System;

namespace DorriRo.Core.UtilityMethod
{
    public class TimeHelper
    {
        /// <summary>
        /// 时间戳转时间
        /// </summary>
        /// <param name="utcTime"></param>
        /// <returns></returns>
        public static DateTime UtcTimeToDateTime(long utcTime)
        {
            // The UTC instant is shifted by the offset in force at that time, daylight saving
            // included. At UTC+8, 0 gives 1970-01-01 08:00 local.
            DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dateTime = dateTime.AddSeconds(utcTime).ToLocalTime();

            return dateTime;
        }
        /// <summary>
        /// 时间转时间戳
        /// </summary>
        /// <param name="dtTime"></param>
        /// <returns></returns>
        public static long DateTimeToUtcTime(DateTime dtTime)
        {
            long utcTime = 0;
            DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            TimeSpan ts = dtTime.ToUniversalTime() - dateTime;
            // An Unspecified input is read as local time, and fractional seconds are truncated
            // toward zero.
            utcTime = (long)ts.TotalSeconds;
            return utcTime;
        }
    }
}
