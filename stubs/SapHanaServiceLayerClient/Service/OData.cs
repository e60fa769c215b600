// Stand-in for the SapHanaServiceLayerClient library's OData<T> query, written from its callers: a $filter built from the fields set on an example object.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace SapHanaServiceLayerClient.Service
{
    public class OData<T>
    {
        public OData(T filter)
        {
            // A field takes part when its value differs from a new T's; lists and objects are left out.
            var empty = Activator.CreateInstance(typeof(T));
            var terms = typeof(T).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p => new { p.Name, Value = p.GetValue(filter, null), Default = p.GetValue(empty, null) })
                .Where(x => x.Value != null && !Equals(x.Value, x.Default) && (x.Value is string || x.Value.GetType().IsValueType))
                .Select(x => $"{x.Name} eq {Literal(x.Value)}")
                .ToList();
            Query = terms.Count == 0 ? string.Empty : "?$filter=" + Uri.EscapeDataString(string.Join(" and ", terms));
        }

        public string Query { get; }

        private static string Literal(object value)
        {
            switch (value)
            {
                case string text: return "'" + text.Replace("'", "''") + "'";
                case DateTime date: return "'" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
                case Enum e: return "'" + e + "'";
                case bool b: return b ? "'tYES'" : "'tNO'";
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public override string ToString() => Query;
    }
}
