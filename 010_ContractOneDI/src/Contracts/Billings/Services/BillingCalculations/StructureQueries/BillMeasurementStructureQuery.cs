/*
 * Builds and runs a database query that turns approved measurements of active contracts into
 * BillingCalculation rows. GetBillCalculationViewModel gets a TableQuery from
 * GetBillCalculationViewModelQuery and fills a BillingCalculation collection from it. The query
 * reads measurements (alias T0), joined to their contract (T1) and to that contract's
 * classification (T2). It renames some columns to BillingCalculation field names and adds
 * calculated columns: billing and reference dates copied from measurement columns, plus fixed
 * constants for every field a measurement has no source for. Company, card code, contract and an
 * optional due-date range narrow the rows.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations.StructureQueries
{
    using BillingCalculation = ContractOne.DI.Contracts.Billings.Domain.BillingCalculations.BillingCalculation;
    using Interfaces.BillingCalculations;
    /// <summary>
    /// Each returned row stands for one measurement, not a contract line, which is why
    /// ContractLineId, ItemCode and similar fields come back as constants.
    /// </summary>
    public class BillMeasurementStructureQuery : IBillCalcStructureQuery, IBillCalcStructureGuaranteedQuery
    {
        /// <summary>
        /// Throws the query builder's exception when filters.ContractId is zero; otherwise it
        /// returns whatever rows FillCollection reads, which may be none.
        /// </summary>
        public List<BillingCalculation> GetBillCalculationViewModel(BillingFilters filters, List<BillingCalculationExpression> expressions = null, bool onlyGuaranteed = false)
        {
            // objBill supplies the BillingCalculation shape that FillCollection maps each result
            // row onto.
            var objBill = DBContractOne.CreateObject<BillingCalculation>();
            var query = GetBillCalculationViewModelQuery(filters, onlyGuaranteed);

            return objBill.FillCollection(query);            
        }

        /// <summary>
        /// Builds the query without running it, so the returned TableQuery can be executed here by
        /// GetBillCalculationViewModel or by another caller.
        /// </summary>
        public TableQuery GetBillCalculationViewModelQuery(BillingFilters filters, bool onlyGuaranteed = false)
        {
            // A zero contract id stops the build with a plain Exception, so the contract id is the
            // one filter a caller must always supply.
            if (decimal.Zero.Equals(filters.ContractId)) throw new Exception("Contrato não informado.");

            var objBill = DBContractOne.CreateObject<BillingCalculation>();
            var objMeasurement = DBContractOne.CreateObject<Measurement>();
            var objContract = DBContractOne.CreateObject<ContractOne.DI.Contracts.Contract>();
            var objClassification = DBContractOne.CreateObject<ContractOne.DI.Contracts.Classification>();

            // Aliases T0, T1 and T2 name measurement, contract and classification in the generated
            // query; the calculated date expressions below refer to T0 through tbQry.Alias.
            var tbQry = new TableQuery(objMeasurement, false, "T0");
            var tbQryContract = new TableQuery(objContract, false, "T1");
            var tbQryClassification = new TableQuery(objClassification, false, "T2");

            // These aliases give the selected columns BillingCalculation field names: measurement
            // Id becomes DocId, classification TypeId becomes ClassificationType and DiscPrcnt
            // becomes DiscPercent, so the values line up with BillingCalculation fields when rows
            // are filled.
            objMeasurement.Collumns[Measurement.FieldsName.Id].Alias = BillingCalculation.FieldsName.DocId;
            objClassification.Collumns[ContractOne.DI.Contracts.Classification.FieldsName.TypeId].Alias = BillingCalculation.FieldsName.ClassificationType;
            objMeasurement.Collumns[Measurement.FieldsName.DiscPrcnt].Alias = BillingCalculation.FieldsName.DiscPercent;

            // Selected columns come from all three tables: ids, customer data, totals and dates
            // from the measurement, ClassificationId and ProductSaleReportType from the contract,
            // and the type fields from the classification.
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.Id]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.CompanyId]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.ContractId]);
            tbQry.Fields.Add(objContract.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ClassificationId]);
            tbQry.Fields.Add(objContract.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ProductSaleReportType]);
            tbQry.Fields.Add(objClassification.Collumns[ContractOne.DI.Contracts.Classification.FieldsName.TypeId]);
            tbQry.Fields.Add(objClassification.Collumns[ContractOne.DI.Contracts.Classification.FieldsName.ClassificationProvisionType]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.CardCode]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.CardName]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.TaxTotal]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.DiscTotal]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.DueDate]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.DocTotal]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.DiscPrcnt]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.ReferenceDateInitial]);
            tbQry.Fields.Add(objMeasurement.Collumns[Measurement.FieldsName.ReferenceDateFinal]);
            // DateBilling is a calculated expression, a quoted column reference built from the
            // alias: with alias T0 it reads T0."<DueDate field name>", so the billing date equals
            // the measurement due date.
            tbQry.Fields.Add(new TableAdapterField(objBill.Collumns[BillingCalculation.FieldsName.DateBilling])
            {
                FieldType = eFieldType.Calculated,
                Value = string.Concat(tbQry.Alias, ".\"", Measurement.FieldsName.DueDate, "\"")
            });
            // ReferenceDate is filled the same way from ReferenceDateInitial, while
            // ReferenceDateFinal is still selected as its own column above.
            tbQry.Fields.Add(new TableAdapterField(objBill.Collumns[BillingCalculation.FieldsName.ReferenceDate])
            {
                FieldType = eFieldType.Calculated,
                Value = string.Concat(tbQry.Alias, ".\"", Measurement.FieldsName.ReferenceDateInitial, "\"")
            });
            // Constant columns are appended after the real ones so each row also carries the
            // BillingCalculation fields a measurement has no source for.
            AddMeasurementCompletionFields(tbQry, objBill);


            // Joins the contract where its Id equals the measurement's ContractId; Value1Column
            // makes the right-hand side a column rather than a literal value.
            var qryWhereContract = new QueryParam(objContract.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.Id]);
            qryWhereContract.Value1Column = new QueryParam(objMeasurement.Collumns[Measurement.FieldsName.ContractId]);
            tbQry.Joins.Add(new Join(tbQryContract, new WhereCollection(qryWhereContract)));
            // Classification is reached through the contract, matching contract ClassificationId
            // to classification Id, so this join refers to the table the previous join brings in.
            tbQry.Joins.Add(new Join(tbQryClassification, new WhereCollection(new QueryParam(objContract.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ClassificationId])
            {
                Value1Column = new QueryParam(objClassification.Collumns[ContractOne.DI.Contracts.Classification.FieldsName.Id])
            })));

            // These three conditions always apply: only approved measurements whose source is
            // Medicao, on contracts whose status is Active.
            tbQry.Where.Add(new QueryParam(objMeasurement.Collumns[Measurement.FieldsName.StatusId], eCondition.Equal, MeasurementStatusEnum.Approved));
            tbQry.Where.Add(new QueryParam(objMeasurement.Collumns[Measurement.FieldsName.SourceId], eCondition.Equal, MeasurementSourceEnum.Medicao));
            tbQry.Where.Add(new QueryParam(objContract.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ContractStatusId], eCondition.Equal, ContractStatusEnum.Active));

            // Optional filters: a company id of zero or less, or a null or empty card code, adds
            // no condition.
            if (filters.CompanyId > decimal.Zero) tbQry.Where.Add(new QueryParam(objMeasurement.Collumns[Measurement.FieldsName.CompanyId], eCondition.Equal, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) tbQry.Where.Add(new QueryParam(objMeasurement.Collumns[Measurement.FieldsName.CardCode], eCondition.Equal, filters.CardCode));
            // Since a zero id has already thrown, this condition is added for any positive id; it
            // uses the QueryParam constructor without an explicit condition.
            if (filters.ContractId > decimal.Zero) tbQry.Where.Add(new QueryParam(objMeasurement.Collumns[Measurement.FieldsName.ContractId], filters.ContractId));

            // Date filtering happens only when DateType is exactly "DueDate"; any other value
            // leaves dates unfiltered, and the filtered column is looked up by the DateType string
            // itself.
            if (IsDateTypeDueDate(filters.DateType))
            {
                // DateTime.MinValue marks an unset bound: both set gives Between, only start gives
                // greater-or-equal, only end gives less-or-equal, and neither adds no condition.
                // Start goes through FirstHour and end through LastHour.
                if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                    tbQry.Where.Add(new QueryParam(objMeasurement.Collumns[filters.DateType], eCondition.Between, filters.StartDate.FirstHour(), filters.EndDate.LastHour()));

                if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                    tbQry.Where.Add(new QueryParam(objMeasurement.Collumns[filters.DateType], eCondition.GreaterEqualThan, filters.StartDate.FirstHour()));

                if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                    tbQry.Where.Add(new QueryParam(objMeasurement.Collumns[filters.DateType], eCondition.LessEqualThan, filters.EndDate.LastHour()));
            }
            return tbQry;
        }       

        /// <summary>
        /// Every value here is a Calculated constant, so no table column is read: zero fills
        /// numeric fields, a quoted empty literal fills text fields, and 1 fills BillingType,
        /// RecurrenceType, AllowBillType and CondominiumMeasurementLineSource.
        /// </summary>
        private void AddMeasurementCompletionFields(TableQuery tbQry, BillingCalculation billCalc)
        {
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ContractLineId])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            // DbType.String marks this column as text; the value "''" is two single quotes, an
            // empty string literal in the query, unlike the bare zeros used for numbers.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ItemCode])
            {
                DbType = DbType.String,
                FieldType = eFieldType.Calculated,
                Value = "''"
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ItemName])
            {
                DbType = DbType.String,
                FieldType = eFieldType.Calculated,
                Value = "''"
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SourceId])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            // BillingType is 1 rather than zero on every measurement row, as RecurrenceType is
            // further down.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.BillingType])
            {
                FieldType = eFieldType.Calculated,
                Value = 1
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.MeasurementById])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Quantity])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.PriceUnit])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.CalculationTypeId])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.RecurrenceType])
            {
                FieldType = eFieldType.Calculated,
                Value = 1
            });
            // All guaranteed-minimum fields in this run, Guaranteed, GuaranteedSeq and the
            // guaranteed totals further down, are zero on every measurement row.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Guaranteed])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedSeq])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ChargeNegativeBalance])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DisagreedStatusId])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleRepRangeType])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleReportValueSource])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleReportValueBase])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Sequence])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            // Expression, ExpressionFinal and ProductExpressionDesc are empty text, so no
            // calculation expression travels with a measurement row.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Expression])
            {
                DbType = DbType.String,
                FieldType = eFieldType.Calculated,
                Value = "''"
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ExpressionFinal])
            {
                DbType = DbType.String,
                FieldType = eFieldType.Calculated,
                Value = "''"
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ProductExpressionDesc])
            {
                DbType = DbType.String,
                FieldType = eFieldType.Calculated,
                Value = "''"
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleReportTotal])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedTotal])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedOwnerTotal])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedMinimumTotal])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.RmvCalculationTypeId])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleRepValueAfterCalc])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DocTotalAfterDiscount])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.BaseValue])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.NegotiatedValue])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.NegotiationType])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedMinimumType])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.InstallmentDocTotal])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.CondominiumIndexTypeId])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GrossUpPercent])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GrossUpValue])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DocTotalToAllow])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.MonthlyLimit])
            {
                FieldType = eFieldType.Calculated,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.AllowBillType])
            {
                FieldType = eFieldType.Calculated,
                Value = 1
            });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.CondominiumMeasurementLineSource])
            {
                FieldType = eFieldType.Calculated,
                Value = 1
            });
            // ExtraCostType takes the integer literal 0, unlike the decimal.Zero used by the other
            // numeric constants.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ExtraCostType])
            {
                FieldType = eFieldType.Calculated,
                Value = 0
            });
        }

        /// <summary>
        /// Uses string.Equals(string), an ordinal, case-sensitive comparison that returns false for
        /// null, so "duedate" or a null DateType turns the date filter off.
        /// </summary>
        private bool IsDateTypeDueDate(string dateType) { return ("DueDate").Equals(dateType); }
    }
}
