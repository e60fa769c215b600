/*
 * Fills empty CreateDate values on measurements with a DateAddLog value read from the measurement
 * log table. Up requires both tables and loads every measurement whose CreateDate is null. For
 * each one it runs a select on the log table and, when a usable date is found, an update on the
 * main table. Measurements with no log row or a minimum date stay null.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(version: 20231213150001, TransactionBehavior.None)]
    public class _20231213150001_Update_CreateDate_on_Measurement : MigrationSbo
    {
        #region Override Methods

        private string TABLE_NAME = Measurement.Definition.TableName;
        private string LOG_TABLE_NAME = $"{Measurement.Definition.TableName}Log";

        public override void Down()
        {
        }

        public override void Up()
        {
            if (!this.Schema.Table(TABLE_NAME).Exists()) return;
            if (!this.Schema.Table(LOG_TABLE_NAME).Exists()) return;

            // Company database name used to qualify both tables in every query below.
            string databaseName = Connection.Instance.ConnectionParameter.CompanyDb;

            List<Measurement> measurements = GetMeasurementsToUpdate();

            foreach (Measurement measurement in measurements)
            {
                // TOP 1 takes a single log row for this Id. One select and at most one update run
                // per measurement, so n measurements cost up to 2n round trips.
                var sqlQuery = SqlFormat.FormatQuery($"SELECT TOP 1 [DateAddLog] FROM [{databaseName}]..[{LOG_TABLE_NAME}] WHERE [Id] = {measurement.Id}");
                DataTable dataTable = Connection.Instance.SqlServerQuery(sqlQuery);
                if (dataTable.Rows.Count == 0) continue;

                DateTime dateAddLog = dataTable.Rows[0].Field<DateTime>("DateAddLog");
                if (dateAddLog == DateTime.MinValue) continue;

                // HANA and SQL Server need different conversions of the same text; on SQL Server,
                // style 121 reads the yyyy-MM-dd HH:mm:ss text written by the format string.
                string sqlQueryUpdate = Connection.Instance.IsHana 
                    ? SqlFormat.FormatQuery($"UPDATE [{databaseName}]..[{TABLE_NAME}] SET [{Measurement.FieldsName.CreateDate}] = CAST(TO_VARCHAR('{dateAddLog:yyyy-MM-dd HH:mm:ss}', 'yyyy-MM-dd HH:mm:ss') AS date) WHERE [{Measurement.FieldsName.Id}] = {measurement.Id}")
                    : SqlFormat.FormatQuery($"UPDATE [{databaseName}]..[{TABLE_NAME}] SET [{Measurement.FieldsName.CreateDate}] = CONVERT(datetime, '{dateAddLog:yyyy-MM-dd HH:mm:ss}', 121) WHERE [{Measurement.FieldsName.Id}] = {measurement.Id}");
                Connection.Instance.SqlServerExecute(sqlQueryUpdate);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds a table query through the DBContractOne adapter with one null condition on
        /// CreateDate, so only measurements still lacking a date are returned.
        /// </summary>
        private List<Measurement> GetMeasurementsToUpdate()
        {
            var adapter = DBContractOne.CreateObject<Measurement>();
            var query = new TableQuery(adapter);

            query.Where.Add(new QueryParam(adapter.Collumns[Measurement.FieldsName.CreateDate], eCondition.Null));

            return adapter.FillCollection<Measurement>(query);
        }

        #endregion
    }
}
