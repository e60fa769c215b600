/*
 * Builds and runs a database query that turns closed extra-cost lines into BillingCalculation
 * rows. GetBillCalculationViewModel gets the query from GetBillCalculationViewModelQuery and fills
 * a list from it. The query starts from the extra-cost table and joins the contract, then the
 * contract's classification. It renames extra-cost columns to billing field names and adds
 * constant columns through AddCompletionFields. It keeps only closed lines of
 * condominium-classified contracts, and can also filter by date, contract and item name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obberel.DI;
using ContractOne.DI;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.DI.ProductExtraCosts;


namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations.StructureQueries
{
    /// <summary>
    /// Exposes extra-cost lines through the same two query interfaces as other billing structure
    /// queries. Each extra-cost line becomes one BillingCalculation whose calculation-specific
    /// fields are constants.
    /// </summary>
    public class BillExtraCostStructureQuery : IBillCalcStructureQuery, IBillCalcStructureGuaranteedQuery
    {
        /// <summary>
        /// Returns one BillingCalculation per row of the query built below. An empty result gives
        /// an empty list. Any exception from building the query, such as a missing date type,
        /// reaches the caller before the database is queried.
        /// </summary>
        public List<BillingCalculation> GetBillCalculationViewModel(BillingFilters filters, List<BillingCalculationExpression> expressions = null, bool onlyGuaranteed = false)
        {
            // This instance only serves as the target that FillCollection maps the query's columns
            // onto. A second one is created inside the query builder for column metadata.
            var billCalc = DBContractOne.CreateObject<BillingCalculation>();
            var tbQry = GetBillCalculationViewModelQuery(filters, onlyGuaranteed);

            return billCalc.FillCollection<BillingCalculation>(tbQry);
        }

        /// <summary>
        /// Returns the query without running it, so callers can run it or use it elsewhere. It
        /// throws when filters.DateType is null or empty, because that value names the column the
        /// date filter applies to.
        /// </summary>
        public TableQuery GetBillCalculationViewModelQuery(BillingFilters filters, bool onlyGuaranteed = false)
        {
            var billCalc = DBContractOne.CreateObject<BillingCalculation>();
            var productExtraCost = DBContractOne.CreateObject<ProductExtraCost>();
            var contract = DBContractOne.CreateObject<Contract>();
            var classification = DBContractOne.CreateObject<Classification>();
            // The aliases T0, T1 and T2 qualify columns in the generated SQL. The fixed
            // ReferenceDate expression further down reads tbBillCalc.Alias, so it follows any
            // change to the T0 alias.
            var tbBillCalc = new TableQuery(productExtraCost, false, "T0");
            var tbContract = new TableQuery(contract, false, "T1");
            var tbClassification = new TableQuery(classification, false, "T2");

            // The aliases are set on the column objects before they are added as fields, so the
            // selected values come out under billing names. For example, the extra-cost Id is read
            // as DocId and LineTotal as DocTotal.
            productExtraCost.Collumns[ProductExtraCost.FieldsName.Id].Alias = BillingCalculation.FieldsName.DocId;
            productExtraCost.Collumns[ProductExtraCost.FieldsName.LineTotal].Alias = BillingCalculation.FieldsName.DocTotal;
            productExtraCost.Collumns[ProductExtraCost.FieldsName.Type].Alias = BillingCalculation.FieldsName.ExtraCostType;
            classification.Collumns[Classification.FieldsName.TypeId].Alias = BillingCalculation.FieldsName.ClassificationType;

            // Contract and classification columns can be selected here only because those tables
            // are joined to T0 further down.
            tbBillCalc.Fields.Add(contract.Collumns[Contract.FieldsName.CompanyId]);
            tbBillCalc.Fields.Add(contract.Collumns[Contract.FieldsName.CardCode]);
            tbBillCalc.Fields.Add(contract.Collumns[Contract.FieldsName.CardName]);
            tbBillCalc.Fields.Add(contract.Collumns[Contract.FieldsName.RmvCalculationTypeId]);
            tbBillCalc.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            tbBillCalc.Fields.Add(contract.Collumns[Contract.FieldsName.ProductSaleReportType]);
            tbBillCalc.Fields.Add(classification.Collumns[Classification.FieldsName.TypeId]);
            tbBillCalc.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.Id]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.ContractId]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.ItemCode]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.ItemName]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.LineTotal]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.Quantity]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.PriceUnit]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.DueDate]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.DateBilling]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.ReferenceDateInitial]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.ReferenceDateFinal]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.Status]);
            tbBillCalc.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.Type]);
            // ReferenceDate is a fixed field whose value is raw SQL text: the T0 alias, a dot and
            // the quoted ReferenceDateInitial column name. Each row's billing reference date is
            // therefore a copy of the extra cost's initial reference date.
            tbBillCalc.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ReferenceDate])
            {
                FieldType = eFieldType.Fixed,
                Value = tbBillCalc.Alias + ".\"" + ProductExtraCost.FieldsName.ReferenceDateInitial + "\""
            });

            // Adds the billing fields that have no source column in these three tables, so each
            // filled BillingCalculation gets defined values for them.
            this.AddCompletionFields(tbBillCalc, billCalc);

            // Links each extra-cost line to its contract by matching the line's ContractId to the
            // contract's Id.
            var tqJoinContract = new Join(tbContract, new WhereCollection(
                new QueryParam(productExtraCost.Collumns[ProductExtraCost.FieldsName.ContractId])
                {
                    Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]),
                }));

            // The classification is reached through the contract's ClassificationId, not directly
            // from the extra-cost line.
            var tbJoinClassification = new Join(tbClassification, new WhereCollection(
                new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
                {
                    Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id]),
                }));

            // The contract join is added before the classification join because the
            // classification's join condition uses a contract column.
            tbBillCalc.Joins.Add(tqJoinContract);
            tbBillCalc.Joins.Add(tbJoinClassification);
            // Only lines in Closed status are read. Lines in any other status never reach billing
            // through this query.
            tbBillCalc.Where.Add(new QueryParam(productExtraCost.Collumns[ProductExtraCost.FieldsName.Status], ProductExtraCostStatusEnum.Closed));
            // Tratamento diferenciado para locadoras de imóveis para despesas extras no processo de cobrança/faturamento
            tbBillCalc.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Condominium));
            // Tratamento para faturar pela data de cobrança, data de referencia inicial ou data de referencia final.
            if (string.IsNullOrEmpty(filters.DateType)) throw new Exception("Tipo de data não informado");
            // DateType names the extra-cost column to filter on and must be a key of
            // productExtraCost.Collumns. DateTime.MinValue marks a date as not given. With both
            // dates given, the column must fall inside the interval. With only the start date
            // given, the column must be on or after it, and with only the end date given, on or
            // before it. With neither date given, no date condition is added.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) tbBillCalc.Where.Add(new QueryParam(productExtraCost.Collumns[filters.DateType], eCondition.IntervalValues, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) tbBillCalc.Where.Add(new QueryParam(productExtraCost.Collumns[filters.DateType], eCondition.GreaterThanEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) tbBillCalc.Where.Add(new QueryParam(productExtraCost.Collumns[filters.DateType], eCondition.LessThanEqual, filters.EndDate));
            // A ContractId of zero or less means no contract filter, so lines of every matching
            // contract are returned.
            if (filters.ContractId > decimal.Zero) tbBillCalc.Where.Add(new QueryParam(productExtraCost.Collumns[ProductExtraCost.FieldsName.ContractId], filters.ContractId));
            // The item-name condition is added only when search text is given, and the text is
            // passed to the Like comparison as received.
            if (!string.IsNullOrEmpty(filters.ItemDescriptionSearch)) tbBillCalc.Where.Add(new QueryParam(productExtraCost.Collumns[ProductExtraCost.FieldsName.ItemName], eCondition.Like, filters.ItemDescriptionSearch));

            // The caller runs the returned query. Building it never touches the database.
            return tbBillCalc;
        }

        /// <summary>
        /// Adds one Fixed field per remaining BillingCalculation column, so the query supplies
        /// every one of these columns as a constant. Most are zero. Three text fields are empty
        /// strings, and a few use fixed codes.
        /// </summary>
        private void AddCompletionFields(TableQuery tbQry, BillingCalculation billCalc)
        {
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ContractLineId]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SourceId]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            // BillingType and CalculationTypeId use the integer 0, unlike the neighbouring fields,
            // which use decimal.Zero.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.BillingType]) { FieldType = eFieldType.Fixed, Value = 0 });
            // MeasurementById is the first of the few nonzero codes in this list. RecurrenceType,
            // AllowBillType and CondominiumMeasurementLineSource further down are the others.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.MeasurementById]) { FieldType = eFieldType.Fixed, Value = 1 });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.CalculationTypeId]) { FieldType = eFieldType.Fixed, Value = 0 });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.RecurrenceType]) { FieldType = eFieldType.Fixed, Value = 1 });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Guaranteed]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedSeq]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ChargeNegativeBalance]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DisagreedStatusId]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleRepRangeType]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleReportValueSource]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleReportValueBase]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Sequence]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.TaxTotal]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DiscTotal]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            // Like the ReferenceDate expression above, the value is given as SQL text. The two
            // quote characters produce an empty string, and DbType marks the column as text rather
            // than a number.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Expression]) { DbType = DbType.String, FieldType = eFieldType.Fixed, Value = "''" });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ExpressionFinal]) { DbType = DbType.String, FieldType = eFieldType.Fixed, Value = "''" });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ProductExpressionDesc]) { DbType = DbType.String, FieldType = eFieldType.Fixed, Value = "''" });
            // The totals from here down are zero, so the only amount each row carries is DocTotal,
            // which comes from the line's LineTotal.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleReportTotal]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedTotal]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedOwnerTotal]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedMinimumTotal]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleRepValueAfterCalc]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DiscPercent]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DocTotalAfterDiscount]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.BaseValue]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.NegotiatedValue]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.NegotiationType]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedMinimumType]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.InstallmentDocTotal]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.CondominiumIndexTypeId]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GrossUpPercent]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GrossUpValue]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DocTotalToAllow]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.MonthlyLimit]) { FieldType = eFieldType.Fixed, Value = decimal.Zero });
            // AllowBillType is set to 4 and CondominiumMeasurementLineSource to 2 for every
            // extra-cost row. Any code that reads these fields sees the same values on all rows
            // from this query.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.AllowBillType]) { FieldType = eFieldType.Fixed, Value = 4 });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.CondominiumMeasurementLineSource]) { FieldType = eFieldType.Fixed, Value = 2 });
        }
    }
}
