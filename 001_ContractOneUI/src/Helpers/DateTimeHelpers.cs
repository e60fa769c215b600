namespace ContractOne.UI.Helpers
{
    public class DateTimeHelpers
    {
        public static DateTime GetDateFirstDayOfCurrentMonth()
        {
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }

        public static DateTime GetDateLastDayOfCurrentMonth()
        {
            // DaysInMonth gives the last day, so February 2024 ends on the 29th. Now is read
            // several times, so a call made right at a month change can mix months.
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
        }
    }
}
