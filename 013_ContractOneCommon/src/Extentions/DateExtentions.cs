using System;

namespace ContractOne.Common.Extentions
{
    /// <summary>
    /// Day and month bounds of a date, for period filters.
    /// </summary>
    /// <remarks>
    /// The unused params array makes these the weaker overloads: a file that also imports the
    /// framework's Obberel.Framework.DateTimeExtentions gets those instead of an ambiguity.
    /// </remarks>
    public static class DateExtentions
    {
        /// <summary>
        /// The date at 00:00:00.
        /// </summary>
        public static DateTime FirstHour(this DateTime date, params object[] unused) => date.Date;

        /// <summary>
        /// The date at 23:59:59.
        /// </summary>
        public static DateTime LastHour(this DateTime date, params object[] unused) => date.Date.AddDays(1).AddSeconds(-1);

        /// <summary>
        /// The last day of the date's month, at 00:00:00.
        /// </summary>
        public static DateTime LastDayOfMonth(this DateTime date, params object[] unused) => new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
    }
}
