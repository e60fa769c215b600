using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Obberel.DI;

namespace Obberel.Framework
{
    public static class ConvertExtentions
    {
        /// <summary>
        /// The value converted to T: null and DBNull give default(T), numbers give enums, "Y"/"N"
        /// give booleans.
        /// </summary>
        public static T To<T>(this object value)
        {
            return TableAdapterField.ConvertTo<T>(value);
        }

        public static int ToInt(this object value) => value.To<int>();

        public static int ToInteger(this object value) => value.To<int>();

        public static int ToInt32(this object value) => value.To<int>();

        public static decimal ToDecimal(this object value) => value.To<decimal>();

        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        /// <summary>
        /// The Description attribute of an enum value; its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var member = value.GetType().GetField(value.ToString());
            var attribute = member?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? value.ToString();
        }

        /// <summary>
        /// A table with a column for each public property of T and a row for each item.
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> items)
        {
            var table = new DataTable(typeof(T).Name);
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToList();
            foreach (var property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            foreach (var item in items)
                table.Rows.Add(properties.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            return table;
        }
    }

    public static class StringFormatExtentions
    {
        /// <summary>
        /// The text with its {0}, {1}... replaced by the values.
        /// </summary>
        public static string FormatStr(this string text, params object[] values)
        {
            return string.Format(text, values);
        }
    }

    public static class DateTimeExtentions
    {
        /// <summary>
        /// The date at 00:00:00.
        /// </summary>
        public static DateTime FirstHour(this DateTime date) => date.Date;

        /// <summary>
        /// The date at 23:59:59.
        /// </summary>
        public static DateTime LastHour(this DateTime date) => date.Date.AddDays(1).AddSeconds(-1);

        public static DateTime FirstDayOfMonth(this DateTime date) => new DateTime(date.Year, date.Month, 1);

        public static DateTime LastDayOfMonth(this DateTime date) => new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
    }
}
