namespace Obberel.DI
{
    /// <summary>
    /// A column as the catalog of the database DBName describes it (INFORMATION_SCHEMA.COLUMNS, or
    /// TABLE_COLUMNS on HANA), found by its table and column names.
    /// </summary>
    public class InformationSchemaColumn : DataObject
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }

        /// <summary>
        /// True when the table has the column.
        /// </summary>
        public bool GetByKey(string tableName, string columnName)
        {
            var database = string.IsNullOrEmpty(DBName) ? Connection.Instance.ConnectionParameter.Database : DBName;
            if (!Connection.Instance.ExistsColumn(database, tableName, columnName))
                return false;
            TableName = tableName;
            ColumnName = columnName;
            return true;
        }
    }
}
