/*
 * Loads open installments as BillingCalculation rows, ready for a later billing calculation to
 * work on. Each installment (T0) is joined to its contract line (T1), that line's contract (T2)
 * and the contract's classification (T3). Installments billed by measurement or by calculation are
 * excluded, as are lines billed by participation. The results can also be narrowed by a date
 * column the caller names, by contract, by guaranteed lines and by item text. Columns the
 * calculation fills in later are given fixed zero or empty values, so every row arrives with the
 * full BillingCalculation shape. GetBillCalculationViewModel builds the query and runs it, while
 * GetBillCalculationViewModelQuery only builds it and hands it back.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations.StructureQueries
{
    public class BillInstallmentStructureQuery : IBillCalcStructureQuery, IBillCalcStructureGuaranteedQuery
    {
        /// <summary>
        /// Builds the query through GetBillCalculationViewModelQuery and maps each returned row
        /// into a BillingCalculation by calling FillCollection on a freshly created instance. The
        /// expressions argument takes no part in building the query.
        /// </summary>
        public List<BillingCalculation> GetBillCalculationViewModel(BillingFilters filters, List<BillingCalculationExpression> expressions = null, bool onlyGuaranteed = false)
        {
            var billCalc = DBContractOne.CreateObject<BillingCalculation>();
            var tbQry = GetBillCalculationViewModelQuery(filters, onlyGuaranteed);
            return billCalc.FillCollection<BillingCalculation>(tbQry);
        }

        /// <summary>
        /// Returns the query without running it. Each call creates new table objects, so the column
        /// aliases set below only change that call's own copies.
        /// </summary>
        public TableQuery GetBillCalculationViewModelQuery(BillingFilters filters, bool onlyGuaranteed = false)
        {
            // billCalc is used only to supply the BillingCalculation column definitions for the
            // fixed-value fields; it is never queried as a table.
            var billCalc = DBContractOne.CreateObject<BillingCalculation>();
            var tblInstallment = DBContractOne.CreateObject<Domain.Installment>();
            var tblContractLine = DBContractOne.CreateObject<ContractLine>();
            var tblContract = DBContractOne.CreateObject<Contract>();
            var tblClassification = DBContractOne.CreateObject<Classification>();
            // The T0 to T3 aliases identify the tables in the generated SQL. The literal
            // expression added for InstallmentDocTotal names "T0" directly, so renaming this alias
            // would break that field.
            var tbQry = new TableQuery(tblInstallment, false, "T0");
            var tbQry_ContractLine = new TableQuery(tblContractLine, false, "T1");
            var tbQry_Contract = new TableQuery(tblContract, false, "T2");
            var tbQry_Classificaiton = new TableQuery(tblClassification, false, "T3");

            // These aliases give the selected columns the names of BillingCalculation fields.
            // Installment Id is read as DocId, BillingTypeId as BillingType, and the
            // classification TypeId as ClassificationType.
            tblInstallment.Collumns[Domain.Installment.FieldsName.Id].Alias = BillingCalculation.FieldsName.DocId;
            tblInstallment.Collumns[Domain.Installment.FieldsName.BillingTypeId].Alias = BillingCalculation.FieldsName.BillingType;
            tblClassification.Collumns[Classification.FieldsName.TypeId].Alias = BillingCalculation.FieldsName.ClassificationType;

            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.Id]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.ContractId]);
            tbQry.Fields.Add(tblContract.Collumns[Contract.FieldsName.ClassificationId]);
            tbQry.Fields.Add(tblContract.Collumns[Contract.FieldsName.ProductSaleReportType]);
            tbQry.Fields.Add(tblClassification.Collumns[Classification.FieldsName.TypeId]);
            tbQry.Fields.Add(tblClassification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.ContractLineId]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.CardCode]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.CardName]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.ItemCode]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.ItemName]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.SourceId]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.BillingTypeId]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.RecurrenceType]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.DocTotal]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.DiscPercent]);
            // A raw expression that reads the installment's DocTotal a second time. The row
            // carries the same value both under DocTotal and under InstallmentDocTotal, so one
            // copy keeps the original amount if later steps change the other.
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.InstallmentDocTotal]) { FieldType = eFieldType.FixedValue, Value = $"T0.\"{Domain.Installment.FieldsName.DocTotal}\"" });
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.MeasurementById]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.Quantity]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.PriceUnit]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.CalculationTypeId]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.Guaranteed]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.GuaranteedSeq]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.ChargeNegativeBalance]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.DisagreedStatusId]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.SaleRepRangeType]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.SaleReportValueSource]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.SaleReportValueBase]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.ReferenceDate]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.GuaranteedMinimumType]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.CondominiumIndexTypeId]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.GrossUpPercent]);
            tbQry.Fields.Add(tblContractLine.Collumns[ContractLine.FieldsName.MonthlyLimit]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.Sequence]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.DueDate]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.DateBilling]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.ReferenceDateInitial]);
            tbQry.Fields.Add(tblInstallment.Collumns[Domain.Installment.FieldsName.ReferenceDateFinal]);
            // Appends the placeholder columns after the real ones, so every BillingCalculation
            // field the calculation uses is present in the result.
            AddInstallmentCompletionFields(tbQry, billCalc);
            // Chain of joins: installment ContractLineId to contract line Id, contract line
            // ContractId to contract Id, then contract ClassificationId to classification Id. The
            // Contract and Classification fields selected above depend on these joins.
            tbQry.Joins.Add(new Join(tbQry_ContractLine,
                new WhereCollection(new QueryParam(tblInstallment.Collumns[Domain.Installment.FieldsName.ContractLineId]) 
                { 
                    Value1Column = new QueryParam(tblContractLine.Collumns[ContractLine.FieldsName.Id]) 
                })));
            tbQry.Joins.Add(new Join(tbQry_Contract,
                new WhereCollection(new QueryParam(tblContractLine.Collumns[ContractLine.FieldsName.ContractId])
                {
                    Value1Column = new QueryParam(tblContract.Collumns[Contract.FieldsName.Id])
                })));
            tbQry.Joins.Add(new Join(tbQry_Classificaiton,
                new WhereCollection(new QueryParam(tblContract.Collumns[Contract.FieldsName.ClassificationId])
                {
                    Value1Column = new QueryParam(tblClassification.Collumns[Classification.FieldsName.Id])
                })));
            // Keeps only open installments whose billing type is neither Measurement nor
            // Calculation. Both type conditions must hold together.
            tbQry.Where.Add(new(tblInstallment.Collumns[Domain.Installment.FieldsName.BillingTypeId], eCondition.Different, BillingTypeEnum.Measurement));
            tbQry.Where.Add(new(tblInstallment.Collumns[Domain.Installment.FieldsName.BillingTypeId], eCondition.Different, BillingTypeEnum.Calculation));
            tbQry.Where.Add(new(tblInstallment.Collumns[Domain.Installment.FieldsName.InstallmentStatusId], eCondition.Equals, InstallmentStatusEnum.Open));
            // Apenas parcelas que o faturamento é realizado pela quantidade do item caso a parcela seja por participação
            var whereValor = new WhereCollection();
            // These two conditions go into their own group in Wheres and are joined by Or. A line
            // therefore passes when ByParticipation is false or null, and the Or does not spill
            // into the conditions of the main Where list.
            whereValor.Add(new(tblContractLine.Collumns[ContractLine.FieldsName.ByParticipation], eCondition.Equals, false));
            whereValor.Add(new(tblContractLine.Collumns[ContractLine.FieldsName.ByParticipation], eCondition.IsNull));
            whereValor.Last().Relationship = eRelationship.Or;
            tbQry.Wheres.Add(whereValor);

            // DateType is required even if no dates are given. It is used as the key into the
            // installment's columns, so it must name an Installment field.
            if (string.IsNullOrEmpty(filters.DateType))
                throw new Exception("Tipo de data não informado");
            // Three cases, depending on which dates differ from DateTime.MinValue. With both dates
            // set, the filter is Between. With only StartDate set (EndDate left at MinValue), it
            // is greater-or-equal. With only EndDate set, it is less-or-equal. When both are
            // MinValue, no date condition is added.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbQry.Where.Add(new(tblInstallment.Collumns[filters.DateType], eCondition.Between, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                tbQry.Where.Add(new(tblInstallment.Collumns[filters.DateType], eCondition.BiggerOrEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbQry.Where.Add(new(tblInstallment.Collumns[filters.DateType], eCondition.LessOrEqual, filters.EndDate));
            // A ContractId of zero or below means no contract filter, so installments from every
            // contract are returned.
            if (filters.ContractId > 0)
                tbQry.Where.Add(new(tblInstallment.Collumns[Domain.Installment.FieldsName.ContractId], filters.ContractId));
            // When onlyGuaranteed is false, guaranteed lines are still included; the flag only
            // narrows the results.
            if (onlyGuaranteed)
                tbQry.Where.Add(new(tblContractLine.Collumns[ContractLine.FieldsName.Guaranteed], true));
            // The text search checks the contract line's ItemName, not the ItemName selected from
            // the installment.
            if(!string.IsNullOrEmpty(filters.ItemDescriptionSearch))
                tbQry.Where.Add(new(tblContractLine.Collumns[ContractLine.FieldsName.ItemName], eCondition.Contains, filters.ItemDescriptionSearch));
            // Newest installment Id comes first, and within the same Id the highest Sequence comes
            // first.
            tbQry.OrderBy.Add(new(new(tblInstallment.Collumns[Domain.Installment.FieldsName.Id]), eOrder.Desc));
            tbQry.OrderBy.Add(new(new(tblInstallment.Collumns[Domain.Installment.FieldsName.Sequence]), eOrder.Desc));

            return tbQry;
        }

        /// <summary>
        /// Adds constant-valued columns under BillingCalculation field names, so each loaded row
        /// has every field the calculation sets later. Monetary and type fields start at decimal
        /// zero. The three expression fields are typed as strings and set to an empty SQL literal,
        /// so their column types are strings rather than numbers. AllowBillType,
        /// CondominiumMeasurementLineSource and ExtraCostType get the integer constants shown below
        /// instead of zero.
        /// </summary>
        private void AddInstallmentCompletionFields(TableQuery tbQry, BillingCalculation billCalc)
        {
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.CompanyId]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.TaxTotal]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DiscTotal]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.Expression]) { DbType = DbType.String, FieldType = eFieldType.FixedValue, Value = $"''" });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ExpressionFinal]) { DbType = DbType.String, FieldType = eFieldType.FixedValue, Value = $"''" });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ProductExpressionDesc]) { DbType = DbType.String, FieldType = eFieldType.FixedValue, Value = $"''" });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleReportTotal]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedTotal]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedOwnerTotal]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GuaranteedMinimumTotal]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.RmvCalculationTypeId]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.SaleRepValueAfterCalc]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DocTotalAfterDiscount]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.BaseValue]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.NegotiatedValue]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.NegotiationType]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.GrossUpValue]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.DocTotalToAllow]) { FieldType = eFieldType.FixedValue, Value = decimal.Zero });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.AllowBillType]) { FieldType = eFieldType.FixedValue, Value = 2 });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.CondominiumMeasurementLineSource]) { FieldType = eFieldType.FixedValue, Value = 1 });
            tbQry.Fields.Add(new TableAdapterField(billCalc.Collumns[BillingCalculation.FieldsName.ExtraCostType]) { FieldType = eFieldType.FixedValue, Value = 0 });
        }
    }
}
