/*
 * Checks, measures and renames table columns through the shared Connection singleton. Each method
 * builds SQL text with SqlFormat, runs it through SqlServerQuery or SqlServerExecute, and reads
 * only the first result row. RenameColumnDirect uses two ExistColumn calls so that the rename
 * statement runs only when it is safe to run.
 */
using System;
using System.Data;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;

namespace ContractOne.DI.Migration
{
    public class DatabaseExtension
    {
        public bool ExistColumn(string tableName, string columnName)
        {
            var query = SqlFormat.ExistColumn(tableName, columnName);
            var table = Connection.Instance.SqlServerQuery(query);

            string resultColumnName;

            // An empty result means the column is absent. This check also stops the Rows[0] access
            // below from throwing on an empty table.
            if (decimal.Zero.Equals(table.Rows.Count))
                return false;

            resultColumnName = table.Rows[0].Field<string>("COLUMN_NAME");

            // string.Equals is ordinal, so a stored name that differs only in letter case gives
            // false.
            return columnName.Equals(resultColumnName);
        }

        public int GetColumnSize(string tableName, string columnName)
        {
            var query = SqlFormat.GetColumnSize(tableName, columnName);
            var table = Connection.Instance.SqlServerQuery(query);

            // Unlike ExistColumn, a missing column here is an error and not a false result.
            if (table.Rows.Count == 0)
                throw new InvalidOperationException($"Coluna '{columnName}' não encontrada na tabela '{tableName}'.");

            var columnSize = table.Rows[0].Field<int>("COLUMN_SIZE");

            return columnSize;
        }


        public void RenameColumnDirect(string tableName, string oldColumnName, string newColumnName)
        {
            // The rename needs the old name present and the new name free. In any other case the
            // method does nothing and raises no error.
            if (ExistColumn(tableName, oldColumnName) &&
                ExistColumn(tableName, newColumnName) == false)
            {
                var databaseName = Connection.Instance.ConnectionParameter.CompanyDb;
                var query = SqlFormat.RenameColumn(databaseName, tableName,
                    oldColumnName, newColumnName);

                Connection.Instance.SqlServerExecute(query);
            }
        }
    }
}
