using System;

namespace ContractOne.Services.ControleDeTelas.Extensoes
{
    /// <summary>
    /// Year bounds for the date-range presets of the screens (the month bounds come from Obberel.Framework).
    /// </summary>
    public static class DateExtentions
    {
        public static DateTime FirstDayOfYear(this DateTime date) => new DateTime(date.Year, 1, 1);

        public static DateTime LastDayOfYear(this DateTime date) => new DateTime(date.Year, 12, 31);
    }
}
