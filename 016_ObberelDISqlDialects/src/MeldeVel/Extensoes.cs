using System;
using System.Reflection;

namespace MeldeVel.Infra.Tipos.Extensoes
{
    public static class Extensoes
    {
        private static readonly MethodInfo MemberwiseCloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A shallow copy of the object (same type, same field values); null stays null.
        /// </summary>
        public static T Copy2<T>(this T value) where T : class
        {
            return value == null ? null : (T)MemberwiseCloneMethod.Invoke(value, null);
        }

        /// <summary>
        /// The number of an enum value.
        /// </summary>
        public static int Code(this Enum value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The first day of the date's month, at 00:00.
        /// </summary>
        public static DateTime ToStartOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        /// <summary>
        /// The last day of the date's month, at 23:59:59.
        /// </summary>
        public static DateTime ToEndOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month)).AddDays(1).AddSeconds(-1);
        }
    }
}
