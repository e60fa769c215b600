/*
 * Fills in the creation date of contract additives that have none, using the date from a row with
 * the same Id in the additive's "Log" table. GetAdditivesToUpdate loads every additive whose
 * CreateDate is null. Up then runs one lookup and one UPDATE for each of them through the raw SQL
 * connection, choosing the date-conversion syntax according to whether the database is HANA.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20231227130001)]
    public class _20231227130001_Update_CreateDate_on_Additive : MigrationSbo
    {
        private string TABLE_NAME = ContractAdditive.Definition.TableName;
        private string LOG_TABLE_NAME = ContractAdditive.Definition.TableName + "Log";

        public override void Down() { }

        public override void Up()
        {
            // Both tables must exist; if either is missing, the whole migration does nothing.
            if (!Schema.Table(TABLE_NAME).Exists() || !Schema.Table(LOG_TABLE_NAME).Exists()) return;

            string companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
            var additivesToUpdate = GetAdditivesToUpdate();

            foreach (var additive in additivesToUpdate)
            {
                var atualizationDateSQL = QueriesFormat.SqlFormat
                .FormatQuery($"SELECT TOP 1 [DateAddLog] FROM [{companyDB}]..[{LOG_TABLE_NAME}] WHERE [Id] = {additive.Id}");

                var queryDataTable = Connection.Instance.SqlServerQuery(atualizationDateSQL);

                // An additive with no log row, or whose log date is DateTime.MinValue, keeps its
                // null CreateDate, and the loop moves on to the next one.
                if(queryDataTable.Rows.Count == 0) continue;

                DateTime atualizationDate = queryDataTable.Rows[0].Field<DateTime>("DateAddLog");
                if (atualizationDate == DateTime.MinValue) continue;

                // The date is written out as text, for example 2023-12-27 13:00:01, and parsed
                // back on the server: with CAST over TO_VARCHAR on HANA, and with CONVERT style
                // 121 on SQL Server.
                var sql = Connection.Instance.IsHana ?
                          QueriesFormat.SqlFormat.FormatQuery($"UPDATE [{companyDB}]..[{TABLE_NAME}] SET [{ContractAdditive.FieldsName.CreateDate}] = CAST(TO_VARCHAR('{atualizationDate:yyyy-MM-dd HH:mm:ss}', 'yyyy-MM-dd HH:mm:ss') AS date) WHERE [{ContractAdditive.FieldsName.Id}] = {additive.Id}")
                          :
                          QueriesFormat.SqlFormat.FormatQuery($"UPDATE [{companyDB}]..[{TABLE_NAME}] SET [{ContractAdditive.FieldsName.CreateDate}] = CONVERT(datetime, '{atualizationDate:yyyy-MM-dd HH:mm:ss}', {121}) WHERE [{ContractAdditive.FieldsName.Id}] = {additive.Id}");

                Connection.Instance.SqlServerExecute(sql);
            }
        }

        private List<ContractAdditive> GetAdditivesToUpdate()
        {
            var contractAdditive = DBContractOne.CreateObject<ContractAdditive>();
            var query = new TableQuery(contractAdditive, false);

            query.Where.Add(new QueryParam(contractAdditive.Collumns[ContractAdditive.FieldsName.CreateDate], eCondition.IsNull));

            return contractAdditive.FillCollection<ContractAdditive>(query);
        }
    }
}
