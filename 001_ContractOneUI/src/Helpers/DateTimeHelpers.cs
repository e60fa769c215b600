namespace ContractOne.UI.Helpers
{
    public class DateTimeHelpers
    {
        public static DateTime GetDateFirstDayOfCurrentMonth()
        {
            var now = DateTime.Now;
            return new DateTime(now.Year, now.Month, 1);
        }

        public static DateTime GetDateLastDayOfCurrentMonth()
        {
            // DaysInMonth gives the last day, so February 2024 ends on the 29th. Now is read
            // once, so year and month always come from the same instant.
            var now = DateTime.Now;
            return new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month));
        }
    }
}
