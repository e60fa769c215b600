/*
 * Describes one object to expose to Snap, along with per-field display settings. Fields holds
 * entries of name, description, nesting level and visibility, and the naming service reads them.
 * The helper methods only append entries, so calling them again adds duplicates instead of
 * replacing earlier ones.
 */
using System.Collections.Generic;
using System.Data;
using DraftDocuments.Documents.Enums;

namespace DraftDocuments.Documents
{
    public class TableSnap
    {
        internal object Table { get; set; }
        internal IEnumerable<DataTable> DataTables { get; set; }
        public string DataSourceDisplayName { get; set; }

        internal List<TableField> Fields { get; set; }
        
        public TableSnap(object table)
        {
            Table = table;
            SetDataSourceDisplayNameDefault();
            Fields = new List<TableField>();
            DataTables = new List<DataTable>();
        }


        /// <summary>
        /// Runs the single-argument constructor first, so the default display name is set before
        /// DataTables is replaced.
        /// </summary>
        public TableSnap(object table, IEnumerable<DataTable> dataTables) : this(table)
        {
            DataTables = dataTables;
        }


        private void SetDataSourceDisplayNameDefault()
        {
            // ReflectedType of the first public property is the runtime type itself, so the
            // default name is the table's type name. A type without public properties makes this
            // index throw IndexOutOfRangeException.
            var displayAttr = Table.GetType().GetProperties()[0].ReflectedType;
            if (displayAttr != null)
                DataSourceDisplayName = displayAttr.Name;
        }

        public void VisibleAll(object table, LineLevelType lineLevel)
        {
            // This tests the stored Table, while the names below come from the type of the table
            // argument.
            if (Table == null)
                return;
            var listFields = new List<string>();
            var tableSnap = table.GetType().GetProperties();
            foreach (var tableField in tableSnap)
            {
                listFields.Add(tableField.Name);
            }
            VisibleOnly(listFields, lineLevel, true);
        }

        public void SetDescriptionFields(List<KeyValuePair<string, string>> fields, LineLevelType lineLevel)
        {
            foreach (var field in fields)
            {
                // Each key is a field name and each value is its description; these entries are
                // always visible.
                var fieldConfig = new TableField(field.Key, field.Value, lineLevel, true);
                Fields.Add(fieldConfig);
            }
        }

        public void VisibleOnly(List<string> fields, LineLevelType lineLevel, bool visible)
        {
            foreach (var tableFieldName in fields)
            {
                // Passing visible false marks these names hidden at this level, which outranks any
                // visible entry with the same name and level.
                var fieldConfig = new TableField(tableFieldName, string.Empty, lineLevel, visible);
                Fields.Add(fieldConfig);
            }
        }
    }

    internal class TableField
    {
        public string FieldName { get; set; }
        public string FieldDescription { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// Stores the level as an int; LineLevelTypeEnum casts both ways without a range check.
        /// </summary>
        internal int LineLevelType { get; set; }

        public LineLevelType LineLevelTypeEnum
        {
            get => (LineLevelType) LineLevelType;
            set => LineLevelType = (int) value;
        }


        public TableField(string fieldName, string fieldDescription, LineLevelType levelType, bool visible = true)
        {
            FieldName = fieldName;
            FieldDescription = fieldDescription;
            Visible = visible;
            LineLevelTypeEnum = levelType;
        }
    }
}
