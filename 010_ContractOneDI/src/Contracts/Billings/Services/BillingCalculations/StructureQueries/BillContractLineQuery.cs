/*
 * Builds and runs the SQL that lists contract lines due for calculated billing in a period, as
 * BillingCalculation rows. GetBillCalculationViewModel calls GetBillCalculationViewModelQuery.
 * That method wraps an inner query over contract lines, joined to their contract and
 * classification, under the alias CNT_LINE. It then filters the outer level on two columns the
 * inner level computes: the measurement count MSR_QTD and the due date. Those computed columns are
 * raw SQL text in a SQL Server or a HANA form, chosen by SqlFormat.IsHana(), and they move stored
 * base dates into the month of filters.StartDate. The other BillingCalculation columns are filled
 * with constants, so the row shape matches BillingCalculation before any calculation runs.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.ProductExtraCosts;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations.StructureQueries
{
    /// <summary>
    /// Serves both the general and the guaranteed-only structure query; the onlyGuaranteed flag is
    /// the only difference, adding a Guaranteed = true filter to the inner query.
    /// </summary>
    public class BillContractLineQuery : IBillCalcStructureQuery, IBillCalcStructureGuaranteedQuery
    {

        /// <summary>
        /// Builds the query with GetBillCalculationViewModelQuery and lets a new BillingCalculation
        /// entity fill a collection from it, one object per row the outer query returns.
        /// </summary>
        public List<BillingCalculation> GetBillCalculationViewModel(BillingFilters filters,
            List<BillingCalculationExpression> expressions = null, bool onlyGuaranteed = false)
        {
            var billCalcEntity = DBContractOne.CreateObject<BillingCalculation>();
            var qryCmd = GetBillCalculationViewModelQuery(filters, onlyGuaranteed);
            return billCalcEntity.FillCollection<BillingCalculation>(qryCmd);
        }

        /// <summary>
        /// The outer query selects the BillingCalculation columns by name from the inner result, so
        /// each of those names must exist in the inner select list as a real column, as an alias
        /// set in GetContractLineStructuresSubQuery, or as a constant from
        /// AddCntLineCompletionFields. The filters sit at this outer level because SQL cannot use a
        /// select-list alias such as MSR_QTD or the computed due date in the WHERE of the same
        /// query level.
        /// </summary>
        public TableQuery GetBillCalculationViewModelQuery(BillingFilters filters, bool onlyGuaranteed = false)
        {
            var billCalculation = DBContractOne.CreateObject<BillingCalculation>();
            var tbQry = new TableQuery() { Alias = "CNT_LINE" };

            var tbQuery = GetContractLineStructuresSubQuery(filters, onlyGuaranteed);

            tbQry.Fields.AddRange(billCalculation.Collumns);
            // The inner query becomes the FROM source of the outer one, under the alias CNT_LINE.
            tbQry.InternalQuery.Add(tbQuery);

            // Only lines with no counted measurement in the period are listed: releasing a line
            // makes its measurement, so a line released in the period drops out. MSR_QTD must
            // therefore keep this name in CreateFieldMeasurementQtd, because this filter refers to
            // it by name only.
            tbQry.Where.Add(new QueryParam(new TableAdapterField("MSR_QTD", null, DbType.Int32)
            {
            }, eCondition.Equals, decimal.Zero));

            // This compares the computed due date, which is the line's DueDateBase day moved into
            // the month of filters.StartDate. With a period that covers a whole month, every line
            // that passes the inner filters lands inside it. With a period from day 1 to day 15, a
            // line whose base falls on day 20 is moved to day 20 and dropped.
            tbQry.Where.Add(new QueryParam(billCalculation.Collumns[BillingCalculation.FieldsName.DueDate],
                eCondition.IntevalBetween, filters.StartDate, filters.EndDate));

            return tbQry;
        }

        /// <summary>
        /// Selects contract lines (T0) joined to their contract (T1) and that contract's
        /// classification (T2). It keeps only lines billed by calculation that are not disagreed
        /// beyond Parcial, whose contract has AvailableProduct false or null, and that match the
        /// optional filters. Besides stored columns, it adds computed date columns, the MSR_QTD
        /// count and constant placeholders.
        /// </summary>
        private TableQuery GetContractLineStructuresSubQuery(BillingFilters filters, bool onlyGuaranteed = false)
        {
            var billCalculation = DBContractOne.CreateObject<BillingCalculation>();
            var line = DBContractOne.CreateObject<ContractLine>();
            var contract = DBContractOne.CreateObject<Contract>();
            var classification = DBContractOne.CreateObject<Classification>();

            // T0 is the alias the raw SQL in the field builders refers to, since they receive
            // tbQuery.Alias; T1 and T2 are only reached through the column objects.
            var tbQuery = new TableQuery(line, false, "T0");
            var tbQueryContract = new TableQuery(contract, false, "T1");
            var tbQueryClassification = new TableQuery(classification, false, "T2");

            // Setting Alias on these column objects renames them in the select list: the line Id
            // is output as DocId and the classification TypeId as ClassificationType, the names
            // the outer query expects.
            line.Collumns[ContractLineAbstract.FieldsName.Id].Alias = BillingCalculation.FieldsName.DocId;
            classification.Collumns[Classification.FieldsName.TypeId].Alias = BillingCalculation.FieldsName.ClassificationType;

            tbQuery.Fields.Add(contract.Collumns[Contract.FieldsName.CompanyId]);
            tbQuery.Fields.Add(contract.Collumns[Contract.FieldsName.CardCode]);
            tbQuery.Fields.Add(contract.Collumns[Contract.FieldsName.CardName]);
            tbQuery.Fields.Add(contract.Collumns[Contract.FieldsName.RmvCalculationTypeId]);
            tbQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            tbQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ProductSaleReportType]);
            tbQuery.Fields.Add(classification.Collumns[Classification.FieldsName.TypeId]);
            tbQuery.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.Id]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.ContractId]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.ItemCode]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.ItemName]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.SourceId]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.BillingType]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.MeasurementById]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.RecurrenceType]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.LineTotal]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.CalculationTypeId]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.Quantity]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.PriceUnit]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.Guaranteed]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.GuaranteedSeq]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.ChargeNegativeBalance]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.SaleRepRangeType]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.SaleReportValueSource]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.SaleReportValueBase]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.ReferenceDate]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.GuaranteedMinimumType]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.CondominiumIndexTypeId]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.GrossUpPercent]);
            tbQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.MonthlyLimit]);
            // Adds the line Id a second time, as ContractLineId, through a raw expression on the
            // T0 alias rather than through the Id column object, whose alias now reads DocId.
            tbQuery.Fields.Add(CreateFieldContractLineId(tbQuery.Alias));
            // The due, billing and term dates use only filters.StartDate, and only its year and
            // month reach the SQL, so any day within the start month yields the same dates.
            tbQuery.Fields.Add(CreateFieldDueDate(tbQuery.Alias, filters.StartDate));
            tbQuery.Fields.Add(CreateFieldDateBilling(tbQuery.Alias, filters.StartDate));
            tbQuery.Fields.Add(CreateFieldDateTermInitial(tbQuery.Alias, filters.StartDate));
            tbQuery.Fields.Add(CreateFieldDateTermFinal(tbQuery.Alias, filters.StartDate));
            // The measurement count is the only computed column that uses both period bounds.
            tbQuery.Fields.Add(CreateFieldMeasurementQtd(tbQuery.Alias, filters.StartDate, filters.EndDate));
            AddCntLineCompletionFields(tbQuery, billCalculation);
            // Joins each line to its contract by line ContractId = contract Id; the contract
            // fields selected above come through this join.
            tbQuery.Joins.Add(new Join(tbQueryContract, new WhereCollection(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.ContractId])
            {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
            })));
            // Joins the contract's classification by contract ClassificationId = classification
            // Id, which supplies TypeId and ClassificationProvisionType.
            tbQuery.Joins.Add(new Join(tbQueryClassification, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
            {
                Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id])
            })));
            // Only lines whose BillingType is Calculation are listed.
            tbQuery.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.BillingType], BillingTypeEnum.Calculation));
            // The three tests are grouped into one OR: a line passes when its DisagreedStatusId is
            // null, None or Parcial, and any other status drops it.
            tbQuery.Wheres.Add(new WhereCollection(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], eCondition.IsNull), new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.None)
            {
                Relationship = eRelationship.Or
            }, new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.Parcial)
            {
                Relationship = eRelationship.Or
            }));

            // Both bounds come from filters.EndDate. DueDateBase must be no later than
            // EndDate.LastHour(), and BirthdayDate no earlier than EndDate.FirstHour(). A line
            // whose due-date base falls after the end date, or whose birthday date lies before
            // that day, is left out.
            tbQuery.Wheres.Add(new WhereCollection(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.DueDateBase], eCondition.LessOrEqual, filters.EndDate.LastHour()),
                new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.BirthdayDate], eCondition.GreaterOrEqual, filters.EndDate.FirstHour())));

            // AvailableProduct must be false or null; the null case is tested on its own because a
            // plain SQL equality with false never matches null.
            tbQuery.Wheres.Add(new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.AvailableProduct], false),
                new QueryParam(contract.Collumns[Contract.FieldsName.AvailableProduct], eCondition.IsNull)
                {
                    Relationship = eRelationship.Or
                }));

            // A ContractId of zero or less adds no contract filter, so all contracts qualify.
            if (filters.ContractId > decimal.Zero)
                tbQuery.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.ContractId], filters.ContractId));

            if (onlyGuaranteed)
                tbQuery.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.Guaranteed], true));

            // GuaranteedMinimumType None adds no filter on that column; any other value must match
            // exactly.
            if (!GuaranteedMinimumTypeEnum.None.Equals(filters.GuaranteedMinimumTypeEnum))
                tbQuery.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.GuaranteedMinimumType], filters.GuaranteedMinimumTypeEnum));

            // Null or empty search text adds no filter; otherwise ItemName is compared with LIKE
            // against the search text.
            if (!string.IsNullOrEmpty(filters.ItemDescriptionSearch))
                tbQuery.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.ItemName],
                    eCondition.Like, filters.ItemDescriptionSearch));

            return tbQuery;
        }

        /// <summary>
        /// Emits a Query-type field whose value is SQL text: the table alias, a dot, and the Id
        /// column name in double quotes, output as ContractLineId.
        /// </summary>
        private TableAdapterField CreateFieldContractLineId(string tableAlias)
        {
            return new TableAdapterField(BillingCalculation.FieldsName.ContractLineId,
                BillingCalculation.FieldsDescription.ContractLineId, DbType.Int32)
            {
                FieldType = eFieldType.Query,
                Value = tableAlias + ".\"" + ContractLineAbstract.FieldsName.Id + "\"",
            };
        }

        /// <summary>
        /// Picks the dialect on each call through SqlFormat.IsHana(); the result is SQL text that
        /// moves DueDateBase into the reference month.
        /// </summary>
        private TableAdapterField CreateFieldDueDate(string tableAlias, DateTime referenceDate)
        {
            string query = SqlFormat.IsHana() ?
                GetQueryDueDateOrBillingDateHana(tableAlias, ContractLineAbstract.FieldsName.DueDateBase, referenceDate) :
                GetQueryDueDateOrBillingDateMsSql(tableAlias, ContractLineAbstract.FieldsName.DueDateBase, referenceDate);

            return new TableAdapterField(BillingCalculation.FieldsName.DueDate,
                BillingCalculation.FieldsDescription.DueDate, DbType.Int32)
            {
                FieldType = eFieldType.Query,
                Value = query,
            };
        }

        /// <summary>
        /// Same as CreateFieldDueDate, but built from DateBillingBase and output as DateBilling.
        /// </summary>
        private TableAdapterField CreateFieldDateBilling(string tableAlias, DateTime referenceDate)
        {
            string query = SqlFormat.IsHana() ?
                GetQueryDueDateOrBillingDateHana(tableAlias, ContractLineAbstract.FieldsName.DateBillingBase, referenceDate) :
                GetQueryDueDateOrBillingDateMsSql(tableAlias, ContractLineAbstract.FieldsName.DateBillingBase, referenceDate);

            return new TableAdapterField(BillingCalculation.FieldsName.DateBilling,
                BillingCalculation.FieldsDescription.DateBilling, DbType.Int32)
            {
                FieldType = eFieldType.Query,
                Value = query,
            };
        }

        /// <summary>
        /// The term start is ReferenceDate, or DueDateBase when ReferenceDate is null, moved into
        /// the reference month and then set back by the number of months in one recurrence period.
        /// </summary>
        private TableAdapterField CreateFieldDateTermInitial(string tableAlias, DateTime referenceDate)
        {
            string query = SqlFormat.IsHana() ?
                GetQueryDateTermInitialHana(tableAlias, ContractLineAbstract.FieldsName.ReferenceDate, ContractLineAbstract.FieldsName.DueDateBase, referenceDate) :
                GetQueryDateTermInitialMsSql(tableAlias, ContractLineAbstract.FieldsName.ReferenceDate, ContractLineAbstract.FieldsName.DueDateBase, referenceDate);

            return new TableAdapterField(BillingCalculation.FieldsName.ReferenceDateInitial,
                BillingCalculation.FieldsDescription.ReferenceDateInitial, DbType.Int32)
            {
                FieldType = eFieldType.Query,
                Value = query,
            };
        }

        /// <summary>
        /// The term end is the same moved date without the step back, so the term spans one
        /// recurrence period that ends in the reference month.
        /// </summary>
        private TableAdapterField CreateFieldDateTermFinal(string tableAlias, DateTime referenceDate)
        {
            string query = SqlFormat.IsHana() ?
                GetQueryDateTermFinalHana(tableAlias, ContractLineAbstract.FieldsName.ReferenceDate, ContractLineAbstract.FieldsName.DueDateBase, referenceDate) :
                GetQueryDateTermFinalMsSql(tableAlias, ContractLineAbstract.FieldsName.ReferenceDate, ContractLineAbstract.FieldsName.DueDateBase, referenceDate);

            return new TableAdapterField(BillingCalculation.FieldsName.ReferenceDateFinal,
                BillingCalculation.FieldsDescription.ReferenceDateFinal, DbType.Int32)
            {
                FieldType = eFieldType.Query,
                Value = query,
            };
        }

        /// <summary>
        /// MSR_QTD is a SubQuery-type field whose SQL references the line alias, so the count is
        /// taken per contract line.
        /// </summary>
        private TableAdapterField CreateFieldMeasurementQtd(string tbAlias, DateTime billingDateInitial, DateTime billingDateFinal)
        {
            return new TableAdapterField("MSR_QTD", null, DbType.Int32)
            {
                FieldType = eFieldType.SubQuery,
                Value = GetMeasurementQueryToLineStructure(tbAlias, billingDateInitial, billingDateFinal)
            };
        }

        /// <summary>
        /// Moves a stored date into the reference month while keeping its day. DATEDIFF(MONTH,
        /// base, reference) counts the month boundaries between them, and DATEADD adds that count
        /// back to the base. For example, a base on day 15 and a reference three months later gives
        /// 3, so the result is day 15 of the reference month. A base on day 31 moved into a 30-day
        /// month lands on day 30, because DATEADD clamps to the month end.
        /// </summary>
        private string GetQueryDueDateOrBillingDateMsSql(string tbAlias, string columnName, DateTime referenceDate)
        {
            var reference = tbAlias + ".[" + columnName + "]";
            // A null base falls back to GETDATE(), so today's day of the month is moved into the
            // reference month.
            var getDate = "GETDATE()";
            var queryDate = new StringBuilder();

            // The reference date is written as a quoted yyyy-MM-dd literal; DATEDIFF with MONTH
            // ignores its day, so only its year and month matter.
            queryDate.Append($"CAST(DATEADD(MONTH, DATEDIFF(MONTH, ISNULL({reference}, {getDate}), '{referenceDate.ToString("yyyy-MM-dd")}'),");
            // The CAST to date drops the time part, which matters when the base came from
            // GETDATE().
            queryDate.Append($" ISNULL({reference}, {getDate})) AS date)");

            return queryDate.ToString();
        }

        /// <summary>
        /// Like the final-term expression, but it subtracts the recurrence length in months from
        /// the month count before DATEADD. Example: ReferenceDate on day 10 with the reference
        /// month three months later. Quarterly gives 3 - 3 = 0, so the term starts on the stored
        /// date; Monthly gives 3 - 1 = 2, so it starts on day 10 of the month before the reference
        /// month.
        /// </summary>
        private string GetQueryDateTermInitialMsSql(string tbAlias, string columnName, string replacementColumnName, DateTime referenceDate)
        {
            var reference = tbAlias + ".[" + columnName + "]";
            var replaceReference = tbAlias + ".[" + replacementColumnName + "]";
            var queryDate = new StringBuilder();

            queryDate.Append($"CAST(DATEADD(MONTH, DATEDIFF(MONTH, ISNULL({reference}, {replaceReference}), '{referenceDate.ToString("yyyy-MM-dd")}')");
            queryDate.Append($" - (CASE {tbAlias}.[{ContractLineAbstract.FieldsName.RecurrenceType}]");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Monthly} THEN 1");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Dated} THEN 1");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Yearly} THEN 12");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Bimonthly} THEN 2");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Quarterly} THEN 3");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.SemiAnnual} THEN 6");
            // A recurrence type not listed subtracts 0, so its initial and final term dates come
            // out equal.
            queryDate.Append($" ELSE 0");
            queryDate.Append($" END),");
            queryDate.Append($" ISNULL({reference}, {replaceReference})) AS date)");

            return queryDate.ToString();
        }

        /// <summary>
        /// ReferenceDate, or DueDateBase when that is null, moved into the reference month with its
        /// day kept; this is the term's end.
        /// </summary>
        private string GetQueryDateTermFinalMsSql(string tbAlias, string columnName, string replacementColumnName, DateTime referenceDate)
        {
            var reference = tbAlias + ".[" + columnName + "]";
            var replaceReference = tbAlias + ".[" + replacementColumnName + "]";
            var queryDate = new StringBuilder();

            queryDate.Append($"CAST(DATEADD(MONTH, DATEDIFF(MONTH, ISNULL({reference}, {replaceReference}), '{referenceDate.ToString("yyyy-MM-dd")}'),");
            queryDate.Append($" ISNULL({reference}, {replaceReference})) AS date)");

            return queryDate.ToString();
        }

        /// <summary>
        /// HANA form of the due and billing date move. It rebuilds both the base and the reference
        /// as the first day of their months, so MONTHS_BETWEEN of the two is a whole number, and
        /// ADD_MONTHS adds it to the base. A null base falls back to CURRENT_DATE. The expression
        /// is a scalar SELECT from DUMMY.
        /// </summary>
        private string GetQueryDueDateOrBillingDateHana(string tbAlias, string columnName, DateTime referenceDate)
        {
            var reference = tbAlias + ".[" + columnName + "]";
            var getDate = "CURRENT_DATE";
            var queryDate = new StringBuilder();

            // TO_VARCHAR and then TO_DATE with 'YYYY-MM-DD' keep only the date part of the base
            // before the months are added.
            queryDate.Append($"(SELECT ADD_MONTHS(TO_DATE(TO_VARCHAR(IFNULL({reference}, {getDate}), 'YYYY-MM-DD')),");
            queryDate.Append($" MONTHS_BETWEEN(TO_DATE(TO_VARCHAR(YEAR(IFNULL({reference}, {getDate})) || '-' || MONTH(IFNULL({reference}, {getDate})) || '-' ||'01')), TO_DATE(TO_VARCHAR(YEAR('{referenceDate.ToString("yyyy-MM-dd")}') || '-' || MONTH('{referenceDate.ToString("yyyy-MM-dd")}') || '-' || '01')))) FROM DUMMY)");

            // Each HANA string in this file goes through FormatQuery, while the SQL Server strings
            // are returned as built.
            return queryDate.ToString().FormatQuery();
        }

        /// <summary>
        /// HANA form of the term start: the first-of-month difference minus the recurrence length,
        /// with the same month counts as the SQL Server form, added to ReferenceDate or
        /// DueDateBase.
        /// </summary>
        private string GetQueryDateTermInitialHana(string tbAlias, string columnName, string replacementColumnName, DateTime referenceDate)
        {
            var reference = tbAlias + ".[" + columnName + "]";
            var replaceReference = tbAlias + ".[" + replacementColumnName + "]";
            var queryDate = new StringBuilder();

            queryDate.Append($"(SELECT ADD_MONTHS(TO_DATE(TO_VARCHAR(IFNULL({reference}, {replaceReference}), 'YYYY-MM-DD')),");
            queryDate.Append($" MONTHS_BETWEEN(TO_DATE(TO_VARCHAR(YEAR(IFNULL({reference}, {replaceReference})) || '-' || MONTH(IFNULL({reference}, {replaceReference})) || '-' ||'01')), TO_DATE(TO_VARCHAR(YEAR('{referenceDate.ToString("yyyy-MM-dd")}') || '-' || MONTH('{referenceDate.ToString("yyyy-MM-dd")}') || '-' || '01')))");
            queryDate.Append($" - (CASE {tbAlias}.[{ContractLineAbstract.FieldsName.RecurrenceType}]");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Monthly} THEN 1");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Dated} THEN 1");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Yearly} THEN 12");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Bimonthly} THEN 2");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.Quarterly} THEN 3");
            queryDate.Append($" WHEN {(int)RecurrenceTypeEnum.SemiAnnual} THEN 6");
            queryDate.Append($" ELSE 0");
            queryDate.Append($" END)) FROM DUMMY)");

            return queryDate.ToString().FormatQuery();
        }

        /// <summary>
        /// HANA form of the term end, matching GetQueryDateTermFinalMsSql: the moved date with no
        /// recurrence step back.
        /// </summary>
        private string GetQueryDateTermFinalHana(string tbAlias, string columnName, string replacementColumnName, DateTime referenceDate)
        {
            var reference = tbAlias + ".[" + columnName + "]";
            var replaceReference = tbAlias + ".[" + replacementColumnName + "]";
            var queryDate = new StringBuilder();

            queryDate.Append($"(SELECT ADD_MONTHS(TO_DATE(TO_VARCHAR(IFNULL({reference}, {replaceReference}), 'YYYY-MM-DD')),");
            queryDate.Append($" MONTHS_BETWEEN(TO_DATE(TO_VARCHAR(YEAR(IFNULL({reference}, {replaceReference})) || '-' || MONTH(IFNULL({reference}, {replaceReference})) || '-' ||'01')), TO_DATE(TO_VARCHAR(YEAR('{referenceDate.ToString("yyyy-MM-dd")}') || '-' || MONTH('{referenceDate.ToString("yyyy-MM-dd")}') || '-' || '01')))) FROM DUMMY)");

            return queryDate.ToString().FormatQuery();
        }

        /// <summary>
        /// Picks the dialect for the MSR_QTD subquery; both forms apply the same status, line and
        /// date conditions.
        /// </summary>
        private string GetMeasurementQueryToLineStructure(string tbAlias, DateTime billingDateInitial, DateTime billingDateFinal)
        {
            return SqlFormat.IsHana() ? GetMeasurementQueryHana(tbAlias, billingDateInitial, billingDateFinal) :
                GetMeasurementQueryMsSql(tbAlias, billingDateInitial, billingDateFinal);
        }

        /// <summary>
        /// Counts joined measurement-line rows for this contract and contract line whose
        /// measurement is in one of five statuses and whose reference range lies inside the billing
        /// period. COUNT(*) counts rows, so a measurement with two lines for the same contract line
        /// adds 2. Style 111 plus the CAST to date drops the time, and both bounds are inclusive.
        /// With a one-month period, a measurement running from the 15th of the previous month to
        /// the 14th of this one is not counted, and the line stays listed.
        /// </summary>
        private string GetMeasurementQueryMsSql(string tbAlias, DateTime billingDateInitial, DateTime billingDateFinal)
        {
            var queryBillings = $@"(SELECT COUNT(*) FROM [{Measurement.Definition.TableName}] MSR
                            INNER JOIN[{MeasurementLine.Definition.TableName}] LN ON MSR.[{Measurement.FieldsName.Id}] = LN.[{MeasurementLine.FieldsName.MeasurementId}]
                            WHERE
                            (
                             MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.PendingApproved}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.Approved}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.PaymentProvisioned}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.BillingAllowed}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.WaitingRelease}
                            )
                            AND MSR.[{Measurement.FieldsName.ContractId}] = {tbAlias}.[{ContractLineAbstract.FieldsName.ContractId}]
                            AND LN.[{MeasurementLine.FieldsName.ContractLineId}] = {tbAlias}.[{ContractLineAbstract.FieldsName.Id}]
                            AND CAST(CONVERT(varchar, MSR.[{Measurement.FieldsName.ReferenceDateInitial}], 111) AS date) >= '{billingDateInitial.ToString("yyyy-MM-dd")}' AND CAST(CONVERT(varchar, MSR.{Measurement.FieldsName.ReferenceDateFinal}, 111) AS date) <= '{billingDateFinal.ToString("yyyy-MM-dd")}'
	                       )";

            return queryBillings;
        }

        /// <summary>
        /// HANA form of the same count; TO_VARCHAR with 'YYYY-MM-DD' and then TO_DATE strip the
        /// time before the inclusive day comparisons.
        /// </summary>
        private string GetMeasurementQueryHana(string tbAlias, DateTime billingDateInitial, DateTime billingDateFinal)
        {
            var queryBillings = $@"(SELECT COUNT(*) FROM [{Measurement.Definition.TableName}] MSR
                            INNER JOIN[{MeasurementLine.Definition.TableName}] LN ON MSR.[{Measurement.FieldsName.Id}] = LN.[{MeasurementLine.FieldsName.MeasurementId}]
                            WHERE
                            (
                             MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.PendingApproved}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.Approved}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.PaymentProvisioned}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.BillingAllowed}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(int)MeasurementStatusEnum.WaitingRelease}
                            )
                            AND MSR.[{Measurement.FieldsName.ContractId}] = {tbAlias}.[{ContractLineAbstract.FieldsName.ContractId}]
                            AND LN.[{MeasurementLine.FieldsName.ContractLineId}] = {tbAlias}.[{ContractLineAbstract.FieldsName.Id}]
                            AND TO_DATE(TO_VARCHAR(MSR.[{Measurement.FieldsName.ReferenceDateInitial}], 'YYYY-MM-DD')) >= '{billingDateInitial.ToString("yyyy-MM-dd")}' AND TO_DATE(TO_VARCHAR(MSR.[{Measurement.FieldsName.ReferenceDateFinal}], 'YYYY-MM-DD')) <= '{billingDateFinal.ToString("yyyy-MM-dd")}'
	                       )";

            return queryBillings.FormatQuery();
        }

        /// <summary>
        /// Supplies, as constant query fields, the BillingCalculation columns that have no source
        /// in the line, contract or classification, so the inner select list carries every name the
        /// outer query selects. Amounts, percentages and totals start at zero.
        /// </summary>
        private void AddCntLineCompletionFields(TableQuery tbQry, BillingCalculation billCalc)
        {
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DocTotal]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Sequence]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.TaxTotal]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DiscTotal]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            // Text columns get the SQL literal '' and set DbType to String explicitly, unlike the
            // numeric constants, which keep the column's own type.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Expression]) { DbType = DbType.String, FieldType = eFieldType.Query, Value = "''" });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ExpressionFinal]) { DbType = DbType.String, FieldType = eFieldType.Query, Value = "''" });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ProductExpressionDesc]) { DbType = DbType.String, FieldType = eFieldType.Query, Value = "''" });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleReportTotal]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedTotal]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedOwnerTotal]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedMinimumTotal]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleRepValueAfterCalc]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DiscPercent]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DocTotalAfterDiscount]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.BaseValue]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.NegotiatedValue]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.NegotiationType]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.InstallmentDocTotal]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GrossUpValue]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DocTotalToAllow]) { FieldType = eFieldType.Query, Value = decimal.Zero });
            // AllowBillType starts as the integer value of BillingTypeEnum.NoBillType.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.AllowBillType]) { FieldType = eFieldType.Query, Value = (int)BillingTypeEnum.NoBillType });
            // Marks each row as sourced from a contract line, and the next field sets its extra
            // cost type to None.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.CondominiumMeasurementLineSource]) { FieldType = eFieldType.Query, Value = (int)CondominiumMeasurementLineSourceEnum.ContractLine });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ExtraCostType]) { FieldType = eFieldType.Query, Value = (int)ProductExtraCostTypeEnum.None });
        }
    }
}
