/*
 * Marks measurement apportionments as having nothing to bill when no invoice line points back to
 * their sales order. GetSbubQuery selects billed apportionments of closed measurements on
 * consumption contracts and adds a computed HAS_INVOICE column built by GetFieldHasInvoice. The
 * outer query wraps this under the alias MSRAPP and keeps the rows where HAS_INVOICE is at most
 * zero. UpdateMsrApportionmentsStatus then saves each of those rows with auto logging switched
 * off.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Documents;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240814141501)]
    public class _20240814141501_Update_MeasurementApportionment_Status : MigrationSbo
    {
        /// <summary>
        /// Name of the computed column. The inner query defines it and the outer filter refers to
        /// it by the same text, so the two must match.
        /// </summary>
        private const string HAS_INVOICE = "HAS_INVOICE";

        public override void Down() { }

        public override void Up()
        {
            UpdateMsrApportionmentsStatus();
        }
        private void UpdateMsrApportionmentsStatus()
        {
            List<MeasurementApportionment> apportionments = GetMsrApportionmentsToStatusUpdate();
            // If the query returns no apportionments, the loop does nothing and no row is written.
            foreach (var apportionment in apportionments)
            {
                apportionment.SetAutoLog(false);
                apportionment.SetBilled(TodoBillValues.NothingToBill);
                apportionment.SetModifyState();
                apportionment.Update();
            }
        }
        private List<MeasurementApportionment> GetMsrApportionmentsToStatusUpdate()
        {
            var obj = DBContractOne.CreateObject<MeasurementApportionment>();
            var query = new TableQuery();

            query.InternalQuery.Add(GetSbubQuery());
            query.Fields.AddRange(obj.Collumns);
            query.Alias = "MSRAPP";

            // HAS_INVOICE is only ever 0 or 1, so "at most zero" keeps exactly the apportionments
            // that have no matching invoice line.
            query.Where.Add(new QueryParam(new TableAdapterField(HAS_INVOICE, null, DbType.Int32), eCondition.EqualOrMinorThan, decimal.Zero));

            return obj.FillCollection<MeasurementApportionment>(query);
        }

        private TableQuery GetSbubQuery()
        {
            var apportionment = DBContractOne.CreateObject<MeasurementApportionment>();
            var measurement = DBContractOne.CreateObject<Measurement>();
            var contract = DBContractOne.CreateObject<Contracts.Contract>();

            var query = new TableQuery(apportionment, true, "T0");
            var queryMeasurment = new TableQuery(measurement, false, "T1");
            var queryContract = new TableQuery(contract, false, "T2");

            query.Fields.Add(GetFieldHasInvoice(query.Alias));

            // Joins apportionment to measurement on MeasurementId = Id, then measurement to
            // contract on ContractId = Id, so the filters below can test fields from all three
            // tables.
            query.Joins.Add(new Join(queryMeasurment, new WhereCollection(new QueryParam(apportionment.Collumns[MeasurementApportionment.FieldsName.MeasurementId])
            {
                Value1Column = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id])
            })));

            query.Joins.Add(new Join(queryContract, new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId])
            {
                Value1Column = new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.Id])
            })));

            query.Where.Add(new QueryParam(apportionment.Collumns[MeasurementApportionment.FieldsName.StatusId], (int)BillingStatus.Billed));
            query.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], (int)DocumentStatus.ClosedDocument));
            query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.ContractTypeId], (int)Contracts.Domain.ContractType.Consumption));

            return query;
        }

        private TableAdapterField GetFieldHasInvoice(string msrAppAlias)
        {
            string companyDatabase = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;

            var lineSbo = new Line(companyDatabase, eDocumentObjectType.OINV);

            // The subquery is correlated to the outer row's SalesOrderDocEntry through
            // msrAppAlias. It counts lines in the OINV line table whose BaseEntry is that order
            // and whose BaseType is 17. A count of 3 yields 1, and a count of 0 yields 0.
            string query = QueriesFormat.SqlFormat.FormatQuery(@$"(SELECT
                          CASE WHEN LINE.[RESULT] > 0 THEN 1
                          ELSE 0
                          END HAS_INVOICE
                        FROM
                          (SELECT COUNT(*) AS RESULT FROM [{companyDatabase}]..[{lineSbo.TableName}] 
                           WHERE [BaseType] = 17 
                             AND [BaseEntry] = [{msrAppAlias}].[SalesOrderDocEntry]) LINE)");

            // The field carries SQL text in Value instead of naming a table column, and the outer
            // query filters on it through the shared HAS_INVOICE name.
            return new TableAdapterField(HAS_INVOICE, null, DbType.Int32)
            {
                FieldType = eFieldType.Select,
                Value = query
            };
        }
    }
}
