/*
 * Builds two data sets for one contract: a header row and its line rows. FillReportsHeaders calls
 * GetReportTable, which runs GetQueryContract and names the result "Comando". GetQueryContract
 * assembles a TableQuery over the contract and its lookup tables, and AddFieldsInQueryContract
 * adds two computed columns to it. FillReports follows the same path for lines through
 * GetReportTableLines and GetQueryLines, naming the result "Comando_1". Each DataTable row is then
 * copied into a ContractHeader or ContractDetails object. The class keeps no fields, so every call
 * builds its adapters and queries from scratch and depends only on the ContractRptParam it
 * receives.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Reports.Interfaces;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.SalesPersons;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using System;
using System.Collections.Generic;
using System.Data;
namespace ContractOne.DI.Reports.ContractReports
{
    /// <summary>
    /// Stateless implementation of IReportService; the only inputs are the contract id and company
    /// database name passed through ContractRptParam.
    /// </summary>
    public class ContractReportService : IReportService
    {
        /// <summary>
        /// Public header query: runs GetQueryContract and renames the table to "Comando", while
        /// GetReportTableLines uses "Comando_1", so the two result tables carry different names.
        /// </summary>
        public DataTable GetReportTable(int contractId, string companyDb)
        {
            var dt = GetQueryContract(contractId, companyDb);
            dt.TableName = "Comando";
            return dt;
        }
        /// <summary>
        /// Lines counterpart of GetReportTable, called only from FillReports in this class.
        /// </summary>
        private DataTable GetReportTableLines(int contractId, string companyDb)
        {
            var dt = GetQueryLines(contractId, companyDb);
            dt.TableName = "Comando_1";
            return dt;
        }
        /// <summary>
        /// Consultando Cabeçalho do Contrato
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="companyDb"></param>
        /// <returns></returns>
        private DataTable GetQueryContract(int contractId, string companyDb)
        {
            // Contract-side adapters come from DBContractOne.CreateObject without a database name,
            // while the Obberel.DI.B1 adapters (SalesPerson, PaymentTerm, ProjectCode) are built
            // with companyDb, so that argument decides which company database those joined tables
            // are read from.
            var contract = DBContractOne.CreateObject<Contract>();
            var contractStatus = DBContractOne.CreateObject<ContractStatus>();
            var contractType = DBContractOne.CreateObject<ContractType>();
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var salesPerson = new SalesPerson(companyDb);
            var classification = DBContractOne.CreateObject<Contracts.Classification>();
            var paymentTerm = new PaymentTerm(companyDb);
            var projectCode = new ProjectCode(companyDb);

            //-> Define Tabelas
            var tbQryContract = new TableQuery(contract, false, alias: "T0");
            var tbQryWareContractStatus = new TableQuery(contractStatus, false, alias: "T1");
            var tbQryWareContractType = new TableQuery(contractType, false, alias: "T2");
            var tbQryWareCompanySource = new TableQuery(companySource, false, alias: "T3");
            var tbQryWareSaleperson = new TableQuery(salesPerson, false, alias: "T4");
            var tbQryWareClassification = new TableQuery(classification, false, alias: "T5");
            var tbQryWarePaymentTerm = new TableQuery(paymentTerm, false, alias: "T6");
            var tbQryWareProjectCode = new TableQuery(projectCode, false, alias: "T7");

            // Campos 
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.Id], "T0", "ContractId");
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.CardCode]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.CardName]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.DateStart]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.DateEnd]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.DateConclusion]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.DocTotal], "T0", "ValueStartContract");
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.MeasurementTotal]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.AdditiveTotal]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.Comments]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.Balance]);
            tbQryContract.Fields.Add(contract.Collumns[Contract.FieldsName.CurrentValue], "T0", "ValueContract");
            tbQryContract.Fields.Add(contractStatus.Collumns[ContractStatus.FieldsName.Description], "T1", "Status");
            tbQryContract.Fields.Add(contractType.Collumns[ContractType.FieldsName.Description], "T2", "ContractType");
            tbQryContract.Fields.Add(companySource.Collumns[CompanySource.FieldsName.CompanyName]);
            tbQryContract.Fields.Add(salesPerson.Collumns[SalesPerson.FieldsName.SlpName]);
            tbQryContract.Fields.Add(classification.Collumns[Contracts.Classification.FieldsName.Name], "T5", "ClassificationName");
            tbQryContract.Fields.Add(paymentTerm.Collumns[PaymentTerm.FieldsName.PymntGroup]);
            tbQryContract.Fields.Add(projectCode.Collumns[ProjectCode.FieldsName.PrjName]);
            // Called after the plain fields so Currency and DisagreementsTotal are appended at the
            // end of the select list.
            AddFieldsInQueryContract(tbQryContract);

            // Joins
            tbQryContract.Joins.Add(new Join(tbQryWareContractStatus,
                new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId])
                {
                    Value1Column = new QueryParam(contractStatus.Collumns[TableAdapterDomain<ContractStatusEnum>.FieldsName.ID])
                })));
            tbQryContract.Joins.Add(new Join(tbQryWareContractType,
                new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId])
                {
                    Value1Column = new QueryParam(contractType.Collumns[TableAdapterDomain<ContractTypeEnum>.FieldsName.ID])
                })));
            tbQryContract.Joins.Add(new Join(tbQryWareCompanySource,
                new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId])
                {
                    Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
                })));
            tbQryContract.Joins.Add(new Join(tbQryWareSaleperson,
                new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.SlpCode])
                {
                    Value1Column = new QueryParam(salesPerson.Collumns[SalesPerson.FieldsName.SlpCode])
                })));
            tbQryContract.Joins.Add(new Join(tbQryWareClassification,
                new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
                {
                    Value1Column = new QueryParam(classification.Collumns[Contracts.Classification.FieldsName.Id])
                })));
            tbQryContract.Joins.Add(new Join(tbQryWarePaymentTerm,
                new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.GroupNum])
                {
                    Value1Column = new QueryParam(paymentTerm.Collumns[PaymentTerm.FieldsName.GroupNum])
                })));
            // Only the project join is marked Left, so a contract whose ProjectId finds no project
            // row is still returned, with PrjName empty; the other joins set no relationship.
            tbQryContract.Joins.Add(new Join(tbQryWareProjectCode,
                new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId])
                {
                    Value1Column = new QueryParam(projectCode.Collumns[ProjectCode.FieldsName.PrjCode])
                }))
            { RelationShip = eJoinRelationShip.Left });

            // Where
            tbQryContract.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            // The whole joined query runs through the contract adapter, which is the root
            // TableQuery.
            return contract.GetData(tbQryContract);
        }
        /// <summary>
        /// Consultando Linhas do Contrato
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="companyDb"></param>
        /// <returns></returns>
        private DataTable GetQueryLines(int contractId, string companyDb)
        {
            // Same split as the header query: contract tables via DBContractOne.CreateObject, and
            // Usage, Warehouse and ProjectCode built with companyDb.
            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var measurementBy = DBContractOne.CreateObject<MeasurementBy>();
            var usage = new Usage(companyDb);
            var billingType = DBContractOne.CreateObject<BillingType>();
            var recurrenceType = DBContractOne.CreateObject<RecurrenceType>();
            var warehouse = new Warehouse(companyDb);
            var projectCode = new ProjectCode(companyDb);

            //-> Define Tabelas
            var tbQryContractLine = new TableQuery(contractLine, false, alias: "T0");
            var tbQryContractLineMeasurementBy = new TableQuery(measurementBy, false, alias: "T2");
            var tbQryUsage = new TableQuery(usage, false, alias: "T3");
            var tbQryBillingType = new TableQuery(billingType, false, alias: "T4");
            var tbQryRecurrenceType = new TableQuery(recurrenceType, false, alias: "T5");
            var tbQryWareHouse = new TableQuery(warehouse, false, alias: "T11");
            var tbQryProjectCode = new TableQuery(projectCode, false, alias: "T12");

            // Campos 
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.Id], "T0", "ContractLineId");
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.ContractId]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.ItemName]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.ItemCode]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.PriceUnit]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.Quantity]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.LineTotal]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.InstallmentsTotal]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.DueDateBase]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.BirthdayDate]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.TaxRate]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.TaxBase]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.TaxCalcBase]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.QuantityHired]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.QuotationLineNum]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.Delivered]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.QuantityBalance]);
            tbQryContractLine.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.LineTotalBalance]);
            tbQryContractLine.Fields.Add(measurementBy.Collumns[TableAdapterDomain<MeasurementByEnum>.FieldsName.Description], "T2", "MeasurementDesc");
            tbQryContractLine.Fields.Add(usage.Collumns[Usage.FieldsName.Usage]);
            tbQryContractLine.Fields.Add(billingType.Collumns[TableAdapterDomain<BillingTypeEnum>.FieldsName.Description], "T4", "BillingType");
            tbQryContractLine.Fields.Add(recurrenceType.Collumns[TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description], "T5", "RecurrenceType");
            tbQryContractLine.Fields.Add(warehouse.Collumns[Warehouse.FieldsName.WhsName]);
            tbQryContractLine.Fields.Add(projectCode.Collumns[ProjectCode.FieldsName.PrjName]);

            // Joins
            tbQryContractLine.Joins.Add(new Join(tbQryContractLineMeasurementBy,
                new WhereCollection(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.MeasurementById])
                {
                    Value1Column = new QueryParam(measurementBy.Collumns[TableAdapterDomain<MeasurementByEnum>.FieldsName.ID])
                })));
            tbQryContractLine.Joins.Add(new Join(tbQryUsage,
                new WhereCollection(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.UsageId])
                {
                    Value1Column = new QueryParam(usage.Collumns[Usage.FieldsName.ID])
                })));
            tbQryContractLine.Joins.Add(new Join(tbQryBillingType,
                new WhereCollection(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.BillingType])
                {
                    Value1Column = new QueryParam(billingType.Collumns[TableAdapterDomain<BillingTypeEnum>.FieldsName.ID])
                })));
            tbQryContractLine.Joins.Add(new Join(tbQryRecurrenceType,
                new WhereCollection(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.RecurrenceType])
                {
                    Value1Column = new QueryParam(recurrenceType.Collumns[TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID])
                })));
            tbQryContractLine.Joins.Add(new Join(tbQryWareHouse,
                new WhereCollection(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.WhsCode])
                {
                    Value1Column = new QueryParam(warehouse.Collumns[Warehouse.FieldsName.WhsCode])
                })));
            // As in the header query, only the project join is Left, so a line with an unmatched
            // PrjCode is kept with an empty project name.
            tbQryContractLine.Joins.Add(new Join(tbQryProjectCode,
                new WhereCollection(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.PrjCode])
                {
                    Value1Column = new QueryParam(projectCode.Collumns[ProjectCode.FieldsName.PrjCode])
                }))
            { RelationShip = eJoinRelationShip.Left });

            // Where
            tbQryContractLine.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ContractId], contractId));

            // Executed through the contract line adapter, the root of this query.
            return contractLine.GetData(tbQryContractLine);
        }
        /// <summary>
        /// Appends two columns that cannot be expressed as a plain adapter field: a currency with a
        /// default and a correlated sum over disagreements of this contract.
        /// </summary>
        private void AddFieldsInQueryContract(TableQuery tbQryContract)
        {
            var isHana = Connection.Instance.IsHana;

            // Returns the contract currency, or 'R$' when the column is NULL; an empty string is
            // not replaced here, which FillReportsHeaders handles afterwards.
            var currencyCommand = $"ISNULL(T0.[{Contract.FieldsName.Currency}], 'R$')";
            // Correlated subquery tied to the outer row through T0.Id: it sums DocTotal of
            // disagreement rows for this contract with StatusId 2, and ISNULL turns the NULL sum
            // of no matching rows into 0. For example, two matching rows of 100 and 50 give 150;
            // none give 0.
            var disagreementTotal = $"(SELECT ISNULL(SUM([{DisagreementContract.FieldsName.DocTotal}]),0) " +
                                    $"FROM [{DisagreementContract.Definition.TableName}] AS [DIS] " +
                                    $"WHERE DIS.[{DisagreementContract.FieldsName.ContractId}] = T0.[{Contract.FieldsName.Id}] " +
                                    $"AND DIS.[{DisagreementContract.FieldsName.StatusId}] = 2)";
            // Both computed texts pass through SqlFormat.FormatQuery, then
            // SqlFormat.FunctionFormat with ISNULL and IFNULL as arguments. Currency is typed as a
            // string field of kind Command.
            tbQryContract.Fields.Add(new TableAdapterField("Currency", dbType: System.Data.DbType.String)
            {
                FieldType = eFieldType.Command,
                Value = SqlFormat.FunctionFormat(SqlFormat.FormatQuery(currencyCommand), "ISNULL", "IFNULL")
            });
            // DisagreementsTotal is typed as a decimal field of kind Source, unlike Currency's
            // Command kind; FillReportsHeaders reads it with GetValue<decimal>.
            tbQryContract.Fields.Add(new TableAdapterField("DisagreementsTotal", dbType: System.Data.DbType.Decimal)
            {
                FieldType = eFieldType.Source,
                Value = SqlFormat.FunctionFormat(SqlFormat.FormatQuery(disagreementTotal), "ISNULL", "IFNULL")
            });
        }
        /// <summary>
        /// Builds one ContractDetails per line row of the contract. The rows are collected in a
        /// List&lt;ContractDetails&gt; and converted with "as", so the result is non-null only when
        /// TT is ContractDetails; any other TT gives null.
        /// </summary>
        public IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {
            // A null parameter falls back to a new ContractRptParam with ContractId 0 and
            // CompanyDb null. A parameter of another IReportParameter type becomes null through
            // "as", and reading ContractId then throws a NullReferenceException.
            var param = parameter != null ? parameter as ContractRptParam : new ContractRptParam();
            var dt = GetReportTableLines(param.ContractId, param.CompanyDb);

            var contractDetailsList = new List<ContractDetails>();
            // Copies each row through DataRowHelper.GetValue by column name. Columns renamed in
            // GetQueryLines are read through ContractDetails.FieldsName, the rest through
            // ContractLineAbstract.FieldsName. BirthdayDate and DueDateBase are read as DateTime?
            // so the values can be null.
            foreach (DataRow dtRow in dt.Rows)
            {
                var contractDetails = new ContractDetails();
                var row = new DataRowHelper(dtRow);
                contractDetails.ContractId = row.GetValue<int>(ContractLineAbstract.FieldsName.ContractId);
                contractDetails.ContractLineId = row.GetValue<int>(ContractDetails.FieldsName.ContractLineId);
                contractDetails.BillingType = row.GetValue<string>(ContractLineAbstract.FieldsName.BillingType);
                contractDetails.BirthdayDate = row.GetValue<DateTime?>(ContractLineAbstract.FieldsName.BirthdayDate);
                contractDetails.Delivered = row.GetValue<bool>(ContractLineAbstract.FieldsName.Delivered);
                contractDetails.DueDateBase = row.GetValue<DateTime?>(ContractLineAbstract.FieldsName.DueDateBase);
                contractDetails.InstallmentsTotal = row.GetValue<int>(ContractLineAbstract.FieldsName.InstallmentsTotal);
                contractDetails.ItemCode = row.GetValue<string>(ContractLineAbstract.FieldsName.ItemCode);
                contractDetails.ItemName = row.GetValue<string>(ContractLineAbstract.FieldsName.ItemName);
                contractDetails.LineTotal = row.GetValue<decimal>(ContractLineAbstract.FieldsName.LineTotal);
                contractDetails.LineTotalBalance = row.GetValue<decimal>(ContractLineAbstract.FieldsName.LineTotalBalance);
                contractDetails.MeasurementDesc = row.GetValue<string>(ContractDetails.FieldsName.MeasurementDesc);
                contractDetails.PriceUnit = row.GetValue<decimal>(ContractLineAbstract.FieldsName.PriceUnit);
                contractDetails.PrjName = row.GetValue<string>(ContractDetails.FieldsName.PrjName);
                contractDetails.Quantity = row.GetValue<decimal>(ContractLineAbstract.FieldsName.Quantity);
                contractDetails.QuantityBalance = row.GetValue<decimal>(ContractLineAbstract.FieldsName.QuantityBalance);
                contractDetails.QuantityHired = row.GetValue<decimal>(ContractLineAbstract.FieldsName.QuantityHired);
                contractDetails.QuotationLineNum = row.GetValue<int>(ContractLineAbstract.FieldsName.QuotationLineNum);
                contractDetails.RecurrenceType = row.GetValue<string>(ContractLineAbstract.FieldsName.RecurrenceType);
                contractDetails.TaxBase = row.GetValue<decimal>(ContractLineAbstract.FieldsName.TaxBase);
                contractDetails.TaxCalcBase = row.GetValue<decimal>(ContractLineAbstract.FieldsName.TaxCalcBase);
                contractDetails.TaxRate = row.GetValue<decimal>(ContractLineAbstract.FieldsName.TaxRate);
                contractDetails.Usage = row.GetValue<string>(ContractDetails.FieldsName.Usage);
                contractDetails.WhsName = row.GetValue<string>(ContractDetails.FieldsName.WhsName);
                contractDetailsList.Add(contractDetails);
            }
            // Conversion to IList<TT>, which works only when TT is ContractDetails, as noted
            // above.
            return contractDetailsList as IList<TT>;
        }

        /// <summary>
        /// Header counterpart of FillReports: one ContractHeader per row of the "Comando" table,
        /// returned through "as" and therefore non-null only when TT is ContractHeader.
        /// </summary>
        public IList<TT> FillReportsHeaders<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {
            // Same parameter handling as FillReports: null becomes a default ContractRptParam, and
            // a parameter of any other type leads to a NullReferenceException on the next line.
            var param = parameter != null ? parameter as ContractRptParam : new ContractRptParam();
            var dt = GetReportTable(param.ContractId, param.CompanyDb);

            var headerList = new List<ContractHeader>();
            // The contract query filters by Id, so this loop fills one header per row returned,
            // and none when the id matches no contract.
            foreach (DataRow dtRow in dt.Rows)
            {
                var header = new ContractHeader();
                var row = new DataRowHelper(dtRow);
                header.ContractId = row.GetValue<int>(ContractHeader.FieldsName.ContractId);
                header.AdditiveTotal = row.GetValue<decimal>(Contract.FieldsName.AdditiveTotal);
                header.Balance = row.GetValue<decimal>(Contract.FieldsName.Balance);
                header.CardCode = row.GetValue<string>(Contract.FieldsName.CardCode);
                header.CardName = row.GetValue<string>(Contract.FieldsName.CardName);
                header.ClassificationName = row.GetValue<string>(ContractHeader.FieldsName.ClassificationName);
                header.Comments = row.GetValue<string>(Contract.FieldsName.Comments);
                header.CompanyName = row.GetValue<string>(CompanySource.FieldsName.CompanyName);
                header.ContractType = row.GetValue<string>(ContractHeader.FieldsName.ContractType);
                // The SQL ISNULL only replaces NULL, so this check also turns an empty currency
                // string into "R$". For example, "" gives "R$" and "US$" is kept.
                header.Currency = string.IsNullOrEmpty(row.GetValue<string>(ContractHeader.FieldsName.Currency)) ? "R$" : row.GetValue<string>(ContractHeader.FieldsName.Currency);
                header.ValueContract = row.GetValue<decimal>(ContractHeader.FieldsName.ValueContract);
                header.DateConclusion = row.GetValue<DateTime?>(Contract.FieldsName.DateConclusion);
                header.DateEnd = row.GetValue<DateTime?>(Contract.FieldsName.DateEnd);
                header.DateStart = row.GetValue<DateTime?>(Contract.FieldsName.DateStart);
                // Reads the correlated sum from AddFieldsInQueryContract, which is 0 when the
                // contract has no disagreement rows with status 2.
                header.DisagreementsTotal = row.GetValue<decimal>(ContractHeader.FieldsName.DisagreementsTotal);
                header.MeasurementTotal = row.GetValue<decimal>(Contract.FieldsName.MeasurementTotal);
                header.PrjName = row.GetValue<string>(ContractHeader.FieldsName.PrjName);
                header.PymntGroup = row.GetValue<string>(ContractHeader.FieldsName.PymntGroup);
                header.SlpName = row.GetValue<string>(ContractHeader.FieldsName.SlpName);
                header.Status = row.GetValue<string>(ContractHeader.FieldsName.Status);
                // ValueStartContract and ValueContract are the aliased DocTotal and CurrentValue
                // columns from GetQueryContract, so they are read through
                // ContractHeader.FieldsName rather than Contract.FieldsName.
                header.ValueStartContract = row.GetValue<decimal>(ContractHeader.FieldsName.ValueStartContract);
                headerList.Add(header);
            }
            return headerList as IList<TT>;
        }
    }
    /// <summary>
    /// Parameter object both fill methods expect. ContractId filters the queries, and CompanyDb is
    /// passed to the adapters built with a company database name (sales person, payment term,
    /// project, usage, warehouse).
    /// </summary>
    public class ContractRptParam : IReportParameter
    {
        public int ContractId { get; set; }
        public string CompanyDb { get; set; }
    }
}
