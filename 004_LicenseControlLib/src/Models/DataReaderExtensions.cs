using System;
using System.Data;

namespace LicenseControlLib.Models
{
    public static class DataReaderExtensions
    {
        /// <summary>
        /// True when the reader's row has a column of that name (case-insensitive).
        /// </summary>
        public static bool HasColumn(this IDataRecord reader, string columnName)
        {
            for (var i = 0; i < reader.FieldCount; i++)
                if (string.Equals(reader.GetName(i), columnName, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }
    }
}
