/*
 * Extension methods that move a date to the start or the end of the same day.
 */
namespace ContractOne.Domain.Helper
{
    public static class DateTimeHelper
    {
        public static DateTime FirstHour(this DateTime pDateTime)
        {
            return new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day, 00, 00, 00);
        }

        public static DateTime LastHour(this DateTime pDateTime)
        {
            // The result has no milliseconds, so instants after 23:59:59.000 fall beyond this
            // bound.
            return new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day, 23, 59, 59);
        }
    }
}
