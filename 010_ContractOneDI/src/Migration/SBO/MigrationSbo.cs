/*
 * Base class for migrations that, besides FluentMigrator schema changes, manage SAP Business One
 * user fields, stored procedures and views. The constructor binds a UserFieldRepository to the SAP
 * company opened from the UI, and the user-field helpers forward each given field to it one by
 * one. The existence checks build raw catalog queries for HANA or SQL Server, as chosen by
 * SqlFormat.IsHana, and the rename and log-column helpers only queue FluentMigrator expressions
 * when those checks pass.
 */
using System;
using System.Data;

using FluentMigrator;

using ContractOne.DI.Sbo;
using ContractOne.DI.Migration.Integrity;
using ContractOne.DI.Migration.QueriesFormat;

using Obberel.Framework;


namespace ContractOne.DI.Migration.SBO
{
    public abstract class MigrationSbo : MigrationBase
    {
        public IStoredProcedureRepository StoredProcedureCreator { get; set; }
        public IViewRepository ViewRepository { get; set; }

        protected MigrationSbo()
        {
            // Every migration instance gets its own repository on the UI company; the user-field
            // helpers below depend on it.
            this.UserFieldRepository = new UserFieldRepository(new ControleDeTransacoes<SAPbobsCOM.Company>(SboCompany.SboCompanyFromUi));
        }
        /// <summary>
        /// Fields are sent in the order given; an exception on one stops the rest.
        /// </summary>
        public void AddUserField(params UserField[] userFields)
        {
            foreach (var userField in userFields)
            {
                this.UserFieldRepository.Add(userField, SboCompany.SboCompanyFromUi);
            }
        }

        public void RemoveUserField(params UserField[] userFields)
        {
            foreach (var userField in userFields)
            {
                this.UserFieldRepository.Delete(userField);
            }
        }

        public void UpdateUserField(params UserField[] userFields)
        {
            foreach (var userField in userFields)
            {
                this.UserFieldRepository.Update(userField);
            }
        }

        /// <summary>
        /// Passes the new and old values to UpdateLine for each field.
        /// </summary>
        public void UpdateRegistry(string newVal, string lastVal, params UserField[] userFields)
        {
            foreach (var userField in userFields)
            {
                this.UserFieldRepository.UpdateLine(userField, newVal, lastVal);               
            }
        }

        public void DeleteRegistry(string toDel, params UserField[] userFields)
        {
            foreach (var userField in userFields)
            {
                this.UserFieldRepository.DeleteLine(userField, toDel);
            }
        }
        /// <summary>
        /// Skipped when the table or the old column is missing, so running it again after the
        /// rename is a no-op.
        /// </summary>
        public void AlterColumnName(string tableName, string oldColumnName, string newColumnName, string companyDb)
        {
            if (!this.ExistTable(tableName) || !this.ExistColumnInTable(tableName, oldColumnName, companyDb))
                return;

            // Only queues a FluentMigrator rename; it runs when the runner executes this
            // migration.
            this.Rename.Column(oldColumnName).OnTable(tableName).To(newColumnName);
        }
        

        public UserFieldRepository UserFieldRepository { get; set; }

        public bool ExistTable(string tableName)
        {
            // HANA's sys.tables names the column table_name, SQL Server's names it name.
            var nameTable = SqlFormat.IsHana() ? "table_name" : "name";
            // Single quotes are doubled for the SQL literal, for example O'Brien becomes O''Brien.
            var safeTableName = tableName?.Replace("'", "''");

            string sql = $"select {nameTable} from sys.tables where {nameTable} = '{safeTableName}'";
            var dataTable = Obberel.DI.Connection.Instance.SqlServerQuery(sql);
            var exist = !dataTable.AsEnumerable().IsEmpty();
            return exist;
        }
        /// <summary>
        /// On SQL Server it matches the catalog and compares table and column names
        /// case-insensitively; on HANA it matches schema, table and column exactly.
        /// </summary>
        public bool ExistColumnInTable(string tableName, string columnName, string companyDb)
        {
            var safeCompanyDb = companyDb?.Replace("'", "''");
            var safeTableName = tableName?.Replace("'", "''");
            var safeColumnName = columnName?.Replace("'", "''");

            var queryForSqlServer = $@"SELECT * FROM INFORMATION_SCHEMA.COLUMNS 
            WHERE [TABLE_CATALOG] = '{safeCompanyDb}' 
            AND UPPER(TABLE_NAME) = UPPER('{safeTableName}') 
            AND UPPER(COLUMN_NAME) = UPPER('{safeColumnName}')";

            var queryForHana = $"SELECT COLUMN_NAME FROM SYS.COLUMNS WHERE SCHEMA_NAME = '{safeCompanyDb}' AND TABLE_NAME = '{safeTableName}' AND COLUMN_NAME = '{safeColumnName}'";

            string sql = SqlFormat.IsHana() ? queryForHana : queryForSqlServer;

            var dataTable = Obberel.DI.Connection.Instance.SqlServerQuery(sql);
            var exist = !dataTable.AsEnumerable().IsEmpty();
            return exist;
        }
        /// <summary>
        /// Resizes a column of the table's Log table to a nullable string of the given size, only
        /// when that Log table exists.
        /// </summary>
        public void UpdateColumnOfLogTable(string tableName, string column, int size)
        {
            string tableLog = tableName + "Log";

            if (!this.ExistTable(tableLog))
                return;

            this.Alter.Column(column).OnTable(tableLog).AsString(size).Nullable();
        }

        /// <summary>
        /// Skips when the field's user table does not exist; otherwise it passes newVal and "0" to
        /// the repository.
        /// </summary>
        public void UpdateAllfieldsWhereIdDiferentZero(UserField userField, int newVal)
        {
            string tab = userField.UserTableName;
            if (!ExistTable(tab))
                return;
            this.UserFieldRepository.UpdateAllLinesWhereIdDifferentZero(userField, newVal, 0.ToString());
        }

        /// <summary>
        /// Creates a fresh StoredProcedureRepository and creates each procedure in the order given.
        /// </summary>
        protected void CreateStoredProcedure(params StoredProcedureInfo[] storedProcedures)
        {
            StoredProcedureCreator = new StoredProcedureRepository();
            foreach (var sp in storedProcedures)            
                StoredProcedureCreator.Create(sp);            
        }

        protected bool ExistStoredProcedure(StoredProcedureInfo storedProcedureInfo)
        {
            StoredProcedureCreator = new StoredProcedureRepository();
            return StoredProcedureCreator.ExistProcedure(storedProcedureInfo);
        }

        /// <summary>
        /// Replaces the ViewRepository property with a new instance before creating the view.
        /// </summary>
        public void CreateView(string viewName, string view)
        {
            this.ViewRepository = new ViewRepository();
            this.ViewRepository.Create(viewName, view);
        }
    }
}
