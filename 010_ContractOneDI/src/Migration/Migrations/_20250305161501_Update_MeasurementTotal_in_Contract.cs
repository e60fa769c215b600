/*
 * Recomputes the measurement total of each contract whose stored MeasurementTotal differs from the
 * sum of DocTotal over its counted measurements. A single query finds the mismatched contract Ids.
 * Each Id is then handed to Contract.UpdateMeasurmentTotal, which does the actual recalculation.
 * Contracts whose totals already match are not touched.
 */
using ContractOne.DI.Contracts;
using FluentMigrator;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20250305161501)]
    public class _20250305161501_Update_MeasurementTotal_in_Contract : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            // Measurements with status 3, 6 or 7 are left out, as are guaranteed type 2 and
            // partner source 2; NULL in those two columns still counts. A contract with no counted
            // measurements is compared against a sum of zero.
            string sqlFormat = SqlFormat.FormatQuery("SELECT [Id] FROM [IV_C1_Contract] T0\r\n                            WHERE T0.[MeasurementTotal] " +
                                                     "\r\n                            != (SELECT COALESCE(SUM([DocTotal]), 0) " +
                                                     "\r\n\t                            FROM [IV_C1_Measurement] MSR WHERE [ContractId] = T0.[Id] " +
                                                     "\r\n\t                            AND MSR.[StatusId] != 7" +
                                                     "\r\n\t                            AND MSR.[StatusId] != 6" +
                                                     "\r\n\t                            AND MSR.[StatusId] != 3 " +
                                                     "\r\n\t                            AND ([GuaranteedType] != 2 OR [GuaranteedType] IS NULL)" +
                                                     "\r\n\t                            AND ([PartnerSource] != 2 OR [PartnerSource] IS NULL)" +
                                                     "\r\n\t                            )");
            // Example: a contract with MeasurementTotal 500 and counted measurements of 200 and
            // 250 sums to 450, so its Id is returned. A contract with total 0 and only excluded
            // measurements compares 0 with 0 and is not returned.
            var dataTable = Connection.Instance.SqlServerQuery(sqlFormat);

            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                if (dataRow[Contract.FieldsName.Id] == null)
                    continue;

                object ctrlId = dataRow[Contract.FieldsName.Id];
                var control = new Contract();
                // A fresh Contract instance is used only to run the update for the given Id, which
                // To<int> converts from the row's object value.
                control.UpdateMeasurmentTotal(ctrlId.To<int>());
            }
        }
    }
}
