/*
 * Turns rows of a table, an enum's lookup table or a given map into key-to-text pairs, then loads
 * those pairs into a combo box and chooses one. The table overloads build the table object with a
 * database name and query every one of its rows through Rows. The enum overloads go through
 * DomainRows. Every overload ends in Fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;

namespace Obberel.UI.Helpers.Extentions
{
    /// <summary>
    /// Fills a combo box's valid values from a table (key field to description field), from the
    /// lookup table of an enum (its ID to its Description) or from a map, and chooses the value
    /// given (the first one when none is given).
    /// </summary>
    public static class ComboBoxExtention
    {
        public static void FillValues<T>(this ComboBox combo, DataBaseAdapter db, string keyField, string descriptionField, object selected = null) where T : TableAdapter, new()
        {
            Fill(combo, Rows(new T { DBName = db.DataBaseName }, keyField, descriptionField), selected);
        }

        /// <summary>
        /// Takes the database name as a plain string, where the other table overloads read it from
        /// the adapter's DataBaseName.
        /// </summary>
        public static void FillValues<T>(this ComboBox combo, string companyDb, string keyField, string descriptionField, object selected = null) where T : TableAdapter, new()
        {
            Fill(combo, Rows(new T { DBName = companyDb }, keyField, descriptionField), selected);
        }

        public static void FillValues<TDomain, TEnum>(this ComboBox combo, DataBaseAdapter db, TEnum? selected = null) where TDomain : TableAdapterDomain<TEnum>, new() where TEnum : struct
        {
            Fill(combo, DomainRows<TDomain, TEnum>(db), selected);
        }

        public static void FillValuesBy<T>(this ComboBox combo, DataBaseAdapter db, string keyField, string descriptionField, object selected = null) where T : TableAdapter, new()
        {
            Fill(combo, Rows(new T { DBName = db.DataBaseName }, keyField, descriptionField), selected);
        }

        public static void FillValuesBy<TDomain, TEnum>(this ComboBox combo, DataBaseAdapter db, TEnum? selected = null) where TDomain : TableAdapterDomain<TEnum>, new() where TEnum : struct
        {
            Fill(combo, DomainRows<TDomain, TEnum>(db), selected);
        }

        public static void FillValuesBy(this ComboBox combo, Dictionary<object, string> values, object selected = null)
        {
            Fill(combo, values, selected);
        }

        public static void FillValues(this ComboBox combo, Dictionary<object, string> values, object selected = null)
        {
            Fill(combo, values, selected);
        }

        private static Dictionary<object, string> Rows<T>(T table, string keyField, string descriptionField) where T : TableAdapter, new()
        {
            var values = new Dictionary<object, string>();
            // Queries every row of the table, with no filter on this side. A null key is skipped,
            // and a repeated key keeps the description of its first row.
            foreach (var row in table.FillCollection<T>(new TableQuery(table)))
            {
                var key = row.Collumns[keyField].Value;
                if (key != null && !values.ContainsKey(key)) values.Add(key, row.Collumns[descriptionField].GetString());
            }
            return values;
        }

        private static Dictionary<object, string> DomainRows<TDomain, TEnum>(DataBaseAdapter db) where TDomain : TableAdapterDomain<TEnum>, new() where TEnum : struct
        {
            // Reads the lookup table's ID and Description fields. Each key is then converted to an
            // int and the pairs are put in numeric order, so the keys "3", "1", "2" come back as
            // the ints 1, 2, 3.
            var values = Rows(new TDomain { DBName = db.DataBaseName }, TableAdapterDomain<TEnum>.FieldsName.ID, TableAdapterDomain<TEnum>.FieldsName.Description);
            return values.OrderBy(v => Convert.ToInt32(v.Key)).ToDictionary(v => (object)Convert.ToInt32(v.Key), v => v.Value);
        }

        private static void Fill(ComboBox combo, Dictionary<object, string> values, object selected)
        {
            // Clears the box first, so a second call replaces its values instead of adding to
            // them.
            combo.ValidValues.Clear();
            foreach (var value in values) combo.ValidValues.Add(value.Key, value.Value);
            // With no value given, the first entry is chosen. An empty map leaves nothing chosen.
            if (selected != null) combo.Select(selected);
            else if (values.Count > 0) combo.SelectedIndex = 0;
        }
    }
}
