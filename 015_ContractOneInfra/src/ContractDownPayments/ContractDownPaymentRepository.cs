/*
 * Reads and writes contract down payments and computes their balances. It works in two places. The
 * ContractOne tables are reached through DBContractOne and TableQuery, and the ERP company
 * database is reached through view models and raw SQL that is prefixed with the company database
 * name. Measurements tie in through the MeasurementDownPayment rows. A down payment linked to a
 * measurement counts as consumed, and the two balance queries subtract that consumption from the
 * document's open value. GetTotalCommittedBalance adds up a whole contract, while GetBalance works
 * on one document.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings;
using ContractOne.Infra;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.Infra.ContractDownPayments
{
    public class ContractDownPaymentRepository : IContractDownPaymentRepository
    {
        /// <summary>
        /// Only down payments that are provisioned with a real ERP document (pre-invoice approved
        /// or absent) are returned; other statuses of the same contract are left out.
        /// </summary>
        public List<ContractDownPayment> GetAll(int contractId)
        {
            // The contract and status filters run in the database. The pre-invoice check runs in
            // memory on the loaded entities.
            return DBContractOne.GetAll<ContractDownPayment>(new KeyValuePair<string, object>(ContractDownPayment.FieldsName.ContractId, contractId), new KeyValuePair<string, object>(ContractDownPayment.FieldsName.StatusId, (int)ContractStatusEnum.PaymentProvisioned))
                                .Where(d => d.IsPreInvoiceApproved() || d.IsPreInvoiceNone()).ToList();
        }

        /// <summary>
        /// Returns the first provisioned down payment (real ERP document) tied to the document whose contract
        /// has the given type, or null when none matches.
        /// </summary>
        public ContractDownPayment GetDownPaymentLinkedToDocumentByContractType(int docEntry, ContractTypeEnum contractType)
        {
            // DownPayment is T0 and Contract is T1, so the contract type can be filtered through
            // the join on ContractId.
            ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
            Contract contract = DBContractOne.CreateObject<Contract>();
            TableQuery tableQuery = new TableQuery(downPayment, true, "T0");
            TableQuery tableQueryContract = new TableQuery(contract, false, "T1");
            tableQuery.Joins.Add(new Join(tableQueryContract, new WhereCollection(new QueryParam(downPayment.Collumns[ContractDownPayment.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));
            tableQuery.Where.Add(new QueryParam(downPayment.Collumns[ContractDownPayment.FieldsName.DocEntry], docEntry));
            tableQuery.Where.Add(new QueryParam(downPayment.Collumns[ContractDownPayment.FieldsName.StatusId], (int)ContractStatusEnum.PaymentProvisioned));
            // This applies the same None or Approved pre-invoice rule as GetAll, but as an SQL IN
            // on the status id.
            tableQuery.Where.Add(new QueryParam(downPayment.Collumns[ContractDownPayment.FieldsName.PreInvoiceStatusId], eCondition.In, new[] { (int)DI.Contracts.Billings.Domain.PreInvoiceStatusEnum.None, (int)DI.Contracts.Billings.Domain.PreInvoiceStatusEnum.Approved }));
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], (int)contractType));
            // No ordering is added, so when several rows match, the database decides which one
            // comes first.
            return downPayment.FillCollection<ContractDownPayment>(tableQuery).FirstOrDefault();
        }

        public bool GetByKey(int docEntry, Document document)
        {
            // Delegates to the document's own GetByKey for docEntry and returns its result.
            return document.GetByKey(docEntry);
        }


        public CompanySource GetCompany(int companyId)
        {
            // The entity label goes through i18n before it is passed to the key lookup.
            return DBContractOne.GetByKey<CompanySource>(companyId, "Empresa".i18n());
        }

        /// <summary>
        /// The SQL filter asks for status "C": a down payment document closes once it is paid, and
        /// stays available to draw until it is applied in full.
        /// </summary>
        public List<ContractDownPaymentSboViewModel> GetDownPaymentsByCardCode(Measurement pMeasurement, eDocumentObjectType docObjType)
        {
            // The view model is bound to the current connection's company database and to the
            // given document object type, so it reads that ERP document table.
            ContractDownPaymentSboViewModel conSbo = new ContractDownPaymentSboViewModel(Connection.Instance.ConnectionParameter.CompanyDb, docObjType);
            TableQuery tableQuery = new TableQuery(conSbo, false);
            // Only documents of the measurement's business partner are returned.
            tableQuery.Where.Add(new QueryParam(conSbo.Collumns[Document.FieldsName.CardCode],
                                                pMeasurement.CardCode));
            tableQuery.Where.Add(new QueryParam(conSbo.Collumns[Document.FieldsName.DocStatus],
                                                "C"));

            // A row is kept only if it has some amount paid in either currency, and has
            // applied less than its total. For example, a paid total of 1000 with 400 applied
            // stays in the list.
            List<ContractDownPaymentSboViewModel> contractDownPayments = conSbo.FillCollection<ContractDownPaymentSboViewModel>(tableQuery).Where(d => (d.PaidSumFc != 0 || d.PaidSum != 0)
                                                                                                                                                  && d.DpmAppl < d.DocTotal).ToList();

            return contractDownPayments;
        }

        public bool IsByMeasurementDownPayment(Measurement pMeasurement)
        {
            // The MeasurementDownPayment rows are filtered with ContractDownPayment field names as
            // keys, matched against the measurement's ContractId and DocEntry.
            List<MeasurementDownPayment> pMeasurementDownPayment = DBContractOne.GetAll<MeasurementDownPayment>(
                new KeyValuePair<string, object>(ContractDownPayment.FieldsName.ContractId, pMeasurement.ContractId),
                new KeyValuePair<string, object>(ContractDownPayment.FieldsName.DocEntry, pMeasurement.DocEntry));

            // True when at least one link exists for that contract and document.
            return pMeasurementDownPayment.Count() > 0;
        }

        public void Update(ContractDownPayment downPayment)
        {
            downPayment.Update();
        }

        public void Add(ContractDownPayment downPayment)
        {
            downPayment.Add();
        }

        /// <summary>
        /// Sums two parts for the contract. The first is the header DocTotal of down payments in
        /// Approved status. The second is the committed value of each provisioned down payment,
        /// minus the PaidSum already allocated through MeasurementDownPayment. A negative remainder
        /// is clamped to 0. For example, committed 1000 minus 1200 allocated counts as 0, not -200.
        /// </summary>
        public decimal GetTotalCommittedBalance(string companyDb, ContractTypeEnum contractTypeEnum, int contractId)
        {
            // Doubling "]" keeps the company name from closing the bracketed identifier early. A
            // null name stays null.
            companyDb = companyDb?.Replace("]", "]]");
            // The line table is chosen by contract type: Customer uses the first table name, and
            // every other type uses the second.
            string downPaymentTable = contractTypeEnum == ContractTypeEnum.Customer ? "DPI15" : "DPO15";
            string documentTable = ContractDownPaymentQueryService.GetDownPaymentDocumentTable(contractTypeEnum);
            string openNetExpression = ContractDownPaymentQueryService.GetDownPaymentCommittedExpression("T0", "T2");
            string downPaymentHeaderTable = ContractDownPayment.Definition.TableName;
            int activeDownPaymentStatusId = (int)ContractStatusEnum.Approved;
            int provisionedDownPaymentStatusId = (int)ContractStatusEnum.PaymentProvisioned;

            // In the subtraction, NOT EXISTS drops any allocation whose measurement exists with a
            // status outside 2, 4 and 7. Only allocations of measurements in those statuses, or
            // with no measurement row, are subtracted. The outer ISNULL turns an empty sum into 0.
            string query = $@"
                SELECT ISNULL(SUM([Amount]), 0) AS [TotalCommitted]
                FROM (
                    SELECT [DocTotal] AS [Amount]
                    FROM [{downPaymentHeaderTable}]
                    WHERE [ContractId] = {contractId}
                      AND [StatusId] = {activeDownPaymentStatusId}

                    UNION ALL

                    SELECT CASE WHEN [Committed] < 0 THEN 0 ELSE [Committed] END AS [Amount]
                    FROM (
                        SELECT
                            {openNetExpression} - ISNULL((
                                SELECT SUM([PaidSum])
                                FROM [IV_C1_MeasurementDownPayment] AS MDPSUM
                                WHERE MDPSUM.[DocEntry] = T0.[DocEntry]
                                AND NOT EXISTS (
                                    SELECT 1
                                    FROM [IV_C1_MeasurementDownPayment] AS MDPPROV
                                    INNER JOIN [IV_C1_Measurement] AS MS
                                        ON MS.[Id] = MDPPROV.[MeasurId]
                                       AND MS.[StatusId] NOT IN (2,4,7)
                                    WHERE MDPSUM.[MeasurId] = MDPPROV.[MeasurId]
                                )
                            ), 0) AS [Committed]
                        FROM [{companyDb}]..[{downPaymentTable}] AS T0
                        INNER JOIN [{companyDb}]..[{documentTable}] AS T2
                            ON T2.[DocEntry] = T0.[DocEntry]
                        INNER JOIN [{downPaymentHeaderTable}] AS T1
                            ON T1.[DocEntry] = T0.[DocEntry]
                           AND T1.[ContractId] = {contractId}
                           AND T1.[StatusId] = {provisionedDownPaymentStatusId}
                    ) ProvisionedBalances
                ) Committed";

            // FormatQuery runs on the query first, and then every ISNULL is renamed to IFNULL,
            // before the query is executed.
            string queryMySQL = SqlFormat.FunctionFormat(SqlFormat.FormatQuery(query), "ISNULL", "IFNULL");
            DataTable resultTable = Connection.Instance.SqlServerQuery(queryMySQL, null);

            // Zero is returned when the query gives no row.
            return resultTable.Rows.Count > 0 ? resultTable.Rows[0]["TotalCommitted"].To<decimal>() : 0m;
        }

        /// <summary>
        /// Resolve o saldo disponível do adiantamento, já desconsiderando o consumo dinâmico por medições.
        /// Quando <paramref name="measurementIdToIgnore"/> é maior que zero, os valores alocados por essa
        /// medição específica são desconsiderados do cálculo (usado na edição de medição, onde a medição
        /// atual já foi persistida e seria contada em duplicidade).
        /// </summary>
        public decimal GetBalance(string companyDb, ContractTypeEnum contractTypeEnum, int measurementIdToIgnore, int docEntry)
        {
            // Uses the same bracket escaping and per-type table choice as
            // GetTotalCommittedBalance.
            companyDb = companyDb?.Replace("]", "]]");
            string downPaymentTable = contractTypeEnum == ContractTypeEnum.Customer ? "DPI15" : "DPO15";
            string documentTable = ContractDownPaymentQueryService.GetDownPaymentDocumentTable(contractTypeEnum);
            string openNetExpression = ContractDownPaymentQueryService.GetDownPaymentOpenNetExpression("T0", "T1");
            // The measurementIdToIgnore is handed to the consumption expression, which is where
            // the excluded measurement is left out.
            string consumedByMeasurementsExpression = ContractDownPaymentQueryService.GetDownPaymentConsumedByMeasurementsExpression("T0", measurementIdToIgnore);

            // Gives one row per matching line for the docEntry. For example, an open net of 500
            // with 200 consumed by measurements gives 300.
            string query = $@"SELECT T0.[DocEntry],
	                            ({openNetExpression} - {consumedByMeasurementsExpression}) AS [OpenNet]
                           FROM [{companyDb}]..[{downPaymentTable}] AS T0
                           INNER JOIN [{companyDb}]..[{documentTable}] AS T1 ON T1.[DocEntry] = T0.[DocEntry]
                           WHERE T0.[DocEntry] = {docEntry}";

            string queryMySQL = SqlFormat.FunctionFormat(SqlFormat.FormatQuery(query), "ISNULL", "IFNULL");
            DataTable resultTable = Connection.Instance.SqlServerQuery(queryMySQL, null);

            // Only the first row is read. When the document is missing from either ERP table, the
            // result is -1, which sets it apart from a real zero balance.
            return resultTable.Rows.Count > 0 ? resultTable.Rows[0]["OpenNet"].To<decimal>() : -1;
        }
    }
}
