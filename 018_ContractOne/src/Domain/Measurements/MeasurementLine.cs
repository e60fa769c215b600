/*
 * Models one line of a contract measurement: its stored amounts, balances and accounting codes,
 * extra display and transfer fields, and the taxes and sub-items attached to it. Nullable int
 * columns are exposed again as enum properties, and the many Is... predicates read those enums so
 * callers can test billing, measurement and calculation modes. The arithmetic methods write their
 * results back into the line's own fields. CorrectMeasurementValue may clamp MeasurementValue to
 * the balance, and RefreshTotal then derives MeasurementTotal and MeasurementQuantityTotal from
 * it. RefreshGuarantee and the fallback branches of GeMeasuredQuantity read those totals, so they
 * depend on RefreshTotal having run.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Common.Verifications;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Measurements.MeasurementLineGuaranteeds;

namespace ContractOne.Domain.Measurements
{
    public class MeasurementLine
    {

        /// <summary>
        /// Both backing lists are created here because the Taxes and LineItem setters clear and
        /// refill them rather than replacing them, so they must exist before any assignment.
        /// </summary>
        public MeasurementLine()
        {
            _taxes = new List<MeasurementLineTax>();
            _lineItem = new List<MeasurementLineItem>();
        }

        public int Id { get; set; }
        public int? MeasurementId { get; set; }
        public int? ContractLineId { get; set; }
        public int? SourceId { get; set; }
        public string? ItemCode { get; set; }
        public string? ItemName { get; set; }
        public decimal? Quantity { get; set; }
        public string? UnitMeasureId { get; set; }
        public decimal? PriceUnit { get; set; }
        public decimal? QuantityBalance { get; set; }
        public decimal? LineTotalBalance { get; set; }
        public decimal? Guarantee { get; set; }
        public decimal? GuaranteeTotal { get; set; }
        public decimal? Discount { get; set; }
        public decimal? LineTotal { get; set; }
        public int? MeasurementById { get; set; }
        public decimal? MeasurementValue { get; set; }
        public decimal? MeasurementTotal { get; set; }
        public string? Notes { get; set; }
        public decimal? TaxTotal { get; set; }
        public decimal? TaxRate { get; set; }
        public decimal? TaxCalcBase { get; set; }
        public decimal? TaxBase { get; set; }
        public int? UsageId { get; set; }
        public string? OcrCode { get; set; }
        public string? OcrCode2 { get; set; }
        public string? OcrCode3 { get; set; }
        public string? OcrCode4 { get; set; }
        public string? OcrCode5 { get; set; }
        public string? PrjCode { get; set; }
        public string? WhsCode { get; set; }
        public int? BillingType { get; set; }
        public int? InstallmentId { get; set; }
        public DateTime? DueDate { get; set; }
        public decimal? ValueBeforeCorrection { get; set; }
        public int Corrected { get; set; }
        public int? LineProcessType { get; set; }
        public int? IsListItemOrigin { get; set; }
        public string? ContractLineItemDesc { get; set; }
        public int? UseDiscountLine { get; set; }
        public string? ProductExpression { get; set; }
        public string? ProductExpressionFinal { get; set; }
        public int? GuaranteedStatusId { get; set; }
        public int? CalculationTypeId { get; set; }
        public int? SaleRepRangeType { get; set; }
        public int? SaleReportValueSource { get; set; }
        public decimal? SaleReportValueBase { get; set; }
        public decimal? SaleRepValueAfterCalc { get; set; }
        public int? ProductUnitId { get; set; }
        public int? ProductPriceSource { get; set; }
        public int? GuaranteedMinimumType { get; set; }
        public int? GuaranteedMinimumStatus { get; set; }
        public decimal? InstallmentDocTotal { get; set; }
        public int? MeasurementLineSource { get; set; }
        public decimal? GuaranteedOwnerValue { get; set; }
        public decimal? TotalAfterGuaranteedOwnerValue { get; set; }
        public decimal? TotalBeforeGuaranteedOwnerValue { get; set; }
        public decimal? GrossUpPercent { get; set; }
        public decimal? GrossUpValue { get; set; }
        public int? UseGrossUp { get; set; }
        public decimal? MsrValueBeforeGrossUp { get; set; }
        public DateTime? ReferenceDateInitial { get; set; }
        public DateTime? ReferenceDateFinal { get; set; }
        public decimal? DiscProratedMsr { get; set; }
        public decimal? TotalAfterDiscProratedMsr { get; set; }
        public decimal? MeasurementQuantityTotal { get; set; }

        #region MODEL FOR VIEW

        /// <summary>
        /// Defaults to zero; MeasurementLineItemSourceEnum casts this value directly, so a new line
        /// reads as the enum value zero.
        /// </summary>
        public int MeasurementLineItemSource { get; set; } = 0;
        public int ContractLineItemId { get; set; } = 0;
        public decimal? ContractLineItemPrice { get; set; }
        public string Origin { get; set; }
        public string MeasurementType { get; set; }
        public string Currency { get; set; }
        public string OcrName { get; set; }
        public string OcrName2 { get; set; }
        public string WhsName { get; set; }
        public string BillingName { get; set; }
        public string LineProcessName { get; set; }
        public string CalculationName { get; set; }
        public string SaleRepRangeName { get; set; }
        public int UndertakingId { get; set; }
        public string ProductUnitName { get; set; }
        public string ProductPriceSourceDescription { get; set; }
        private List<MeasurementLineTax> _taxes { get; set; }
        private List<MeasurementLineItem> _lineItem { get; set; }

        #endregion

        #region DTO

        public ContractLine ContractLine { get; set; }

        public int NotValiUserField { get; set; }
        public decimal DiscPercentInstallment { get; set; }

        public bool ConsiderGuaranteedOwnerValueInOrder { get; set; } = false;

        #region GET SET ENUM TO STRING
        /// <summary>
        /// Each enum property below has no storage of its own: the getter casts the number returned
        /// through IsNullIntToZero and the setter writes the enum's number back, so the enum view
        /// and the underlying column always stay in step.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get
            {
                return (BillingTypeEnum)BillingType.IsNullIntToZero();
            }
            set
            {
                BillingType = (int)value;
            }
        }
        public CalculationTypeEnum CalculationTypeEnum
        {
            get { return (CalculationTypeEnum)CalculationTypeId.IsNullIntToZero(); }
            set { CalculationTypeId = (int)value; }
        }
        public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
        {
            get { return (GuaranteedMinimumTypeEnum)GuaranteedMinimumType.IsNullIntToZero(); }
            set { GuaranteedMinimumType = (int)value; }
        }
        public MeasurementByEnum MeasurementByEnum
        {
            get { return (MeasurementByEnum)MeasurementById.IsNullIntToZero(); }
            set { MeasurementById = value.To<int>(); }
        }
        public LineProcessTypeEnum LineProcessTypeEnum
        {
            get { return (LineProcessTypeEnum)LineProcessType.IsNullIntToZero(); }
            set { LineProcessType = (int)value; }
        }
        public MeasurementLineItemSourceEnum MeasurementLineItemSourceEnum
        {
            get { return (MeasurementLineItemSourceEnum)MeasurementLineItemSource; }
            set { MeasurementLineItemSource = (int)value; }
        }
        public GuaranteedStatusEnum GuaranteedStatusEnum
        {
            get
            {
                return (GuaranteedStatusEnum)GuaranteedStatusId.IsNullIntToZero();
            }
            set
            {
                GuaranteedStatusId = (int)value;
            }
        }
        public GuaranteedMinimumStatusEnum GuaranteedMinimumStatusEnum
        {
            get
            {
                return (GuaranteedMinimumStatusEnum)GuaranteedMinimumStatus.IsNullIntToZero();
            }
            set
            {
                GuaranteedMinimumStatus = (int)value;
            }
        }
        #endregion

        /// <summary>
        /// Assigning a list copies its elements into the existing backing list instead of swapping
        /// the reference, so a list obtained earlier from the getter sees the new contents.
        /// Assigning null fails in ToList.
        /// </summary>
        public List<MeasurementLineTax> Taxes
        {
            get
            {
                return _taxes;
            }
            set
            {
                _taxes.Clear();
                value.ToList().ForEach(c => _taxes.Add(c));
            }
        }

        public List<MeasurementLineItem> LineItem
        {
            get
            {
                return _lineItem;
            }
            set
            {
                _lineItem.Clear();
                value.ToList().ForEach(c => _lineItem.Add(c));
            }
        }

        public decimal? TotalAfterDiscProratedMsrTwoDecimalTemp { get; set; }
        #endregion

        /// <summary>
        /// Sets GuaranteeTotal as a percentage of MeasurementTotal, so RefreshTotal should run
        /// first. Example: MeasurementTotal 1000 and Guarantee 5 give 1000 × 0.05 = 50. Guarantee
        /// is decimal, so the division by 100 is not integer division, and a null on either side
        /// leaves GuaranteeTotal null.
        /// </summary>
        public void RefreshGuarantee()
        {
            int hundredPercent = 100;
            GuaranteeTotal = MeasurementTotal * (Guarantee / hundredPercent);
        }

        public void RefreshTaxTotal()
        {
            foreach (var tax in Taxes)
            {
                // A tax whose base is zero inherits the line's TaxBase and TaxCalcBase; a non-zero
                // base already set on the tax is kept.
                tax.TaxBase = decimal.Zero == tax.TaxBase ? TaxBase : tax.TaxBase;
                tax.TaxCalcBase = decimal.Zero == tax.TaxCalcBase ? TaxCalcBase : tax.TaxCalcBase;
            }

            // Taxes for which IsPaymentCategory is true are left out of TaxTotal; an empty list
            // gives zero.
            TaxTotal = Taxes.Where(c => !c.IsPaymentCategory()).Sum(c => c.TaxSum);
        }

        /// <summary>
        /// Absorbs a small overrun of the balance. When MeasurementValue exceeds LineTotalBalance
        /// by no more than the tolerance, the value is clamped to the balance, the original is kept
        /// in ValueBeforeCorrection, and Corrected is set. Example: balance 100, value 100.5 and
        /// tolerance 1 give 101 &gt;= 100.5, so MeasurementValue becomes 100; with value 102
        /// nothing changes. If either value is null the comparisons are false and nothing changes.
        /// </summary>
        public void CorrectMeasurementValue(decimal valueToConsiderLowOfBalance)
        {
            if (LineTotalBalance < MeasurementValue && (LineTotalBalance + valueToConsiderLowOfBalance) >= MeasurementValue)
            {
                ValueBeforeCorrection = MeasurementValue;
                MeasurementValue = LineTotalBalance;
                Corrected = true.To<int>();
            }
        }

        /// <summary>
        /// MeasurementTotal must be computed before the quantity total because the by-percent
        /// branch of GetMeasurementQuantityTotal reads it. MeasurementValue must not be null, since
        /// it is cast to decimal.
        /// </summary>
        public void RefreshTotal()
        {
            MeasurementTotal = Math.Round(GetMeasurementTotal((decimal)MeasurementValue), 6);
            MeasurementQuantityTotal = GetMeasurementQuantityTotal();
        }

        /// <summary>
        /// Converts a measured value into a money amount according to the measurement mode; a mode
        /// matching none of the cases returns zero.
        /// </summary>
        public decimal GetMeasurementTotal(decimal value)
        {
            decimal total = default;
            switch (MeasurementByEnum)
            {
                case MeasurementByEnum.ByValue:
                    total = value;
                    break;

                case MeasurementByEnum.ByPercent:
                    // The value is a percentage of the remaining line balance: a balance of 2000
                    // with a value of 25 gives 500.
                    total = (decimal)LineTotalBalance * (value / 100);
                    break;

                case MeasurementByEnum.ByQuantity:
                    // Price-guarantee lines multiply the stored MeasurementValue by the fixed
                    // PriceUnit.
                    if (IsPriceGuarantee())
                        total = (decimal)MeasurementValue * (decimal)PriceUnit;
                    else
                    {
                        // Otherwise the unit price is derived as remaining balance per remaining
                        // quantity, and a zero quantity gives a zero factor. Example: a balance of
                        // 1000 over 40 units gives 25, so a value of 3 yields 75.00, rounded to
                        // two places.
                        decimal factorQuantity = (QuantityBalance == decimal.Zero ? decimal.Zero : (decimal)LineTotalBalance / (decimal)QuantityBalance);
                        total = Math.Round(value * factorQuantity, 2);
                    }
                    break;
            }

            return total;
        }

        /// <summary>
        /// Converts the measurement into a quantity in proportion to the remaining balance. All
        /// three fields are cast up front, so each must be set even for a by-quantity line.
        /// </summary>
        private decimal GetMeasurementQuantityTotal()
        {
            decimal measurementValue = (decimal)MeasurementValue;
            decimal lineTotalBalance = (decimal)LineTotalBalance;
            decimal quantityBalance = (decimal)QuantityBalance;
            decimal total = default;

            switch (MeasurementByEnum)
            {
                case MeasurementByEnum.ByValue:
                    // Quantity scales with the share of the balance measured: value 500, quantity
                    // balance 40 and balance 1000 give 20. A zero or negative balance yields zero
                    // instead of dividing.
                    total = lineTotalBalance > decimal.Zero ? measurementValue * quantityBalance / lineTotalBalance : decimal.Zero;
                    break;

                case MeasurementByEnum.ByPercent:
                    // Uses the same proportion, but with the already computed MeasurementTotal,
                    // because the value here is a percentage rather than an amount.
                    total = lineTotalBalance > decimal.Zero ? ((decimal)MeasurementTotal) * quantityBalance / lineTotalBalance : decimal.Zero;
                    break;

                case MeasurementByEnum.ByQuantity:
                    total = measurementValue;
                    break;
            }

            // Math.Round without a mode rounds midpoints to even.
            return Math.Round(total, 6);
        }

        /// <summary>
        /// Picks the measured quantity by precedence. A stored non-zero MeasurementQuantityTotal
        /// wins. Next, installment billing with a positive price derives it from the balance. Then
        /// a by-quantity line returns its value. Otherwise MeasurementTotal is divided by
        /// PriceUnit.
        /// </summary>
        public decimal GeMeasuredQuantity()
        {
            int noDataFound = 1;

            if (MeasurementQuantityTotal.IsNullDecimalToZero() != decimal.Zero)
                return (decimal)MeasurementQuantityTotal;

            if (IsBillingInstallment() && PriceUnit.IsNullDecimalToZero() > decimal.Zero)
            {
                // Throws when the line has no positive balance, which also keeps the division
                // below from dividing by zero.
                if (LineTotalBalance.IsNullDecimalToZero() <= decimal.Zero)
                    throw new Exception($"Não há saldo (quan tidade) suficiente para o item [{ItemCode}-{ItemName}]");

                // Example: value 250, quantity balance 10 and balance 1000 give 2.5.
                return (decimal)(MeasurementValue * QuantityBalance) / (decimal)LineTotalBalance;
            }

            if (MeasurementByEnum == MeasurementByEnum.ByQuantity)
                return MeasurementValue.Value.IsNullDecimalToZero();

            // Example: a total of 300 at unit price 12 gives 25. When PriceUnit is null, zero or
            // negative, the method returns 1, not zero.
            return (PriceUnit > decimal.Zero) ? (decimal)MeasurementTotal / (decimal)PriceUnit : noDataFound;
        }

        /// <summary>
        /// Throws on the first failing rule. The two id checks compare the int? values with zero,
        /// so a null id does not throw; MeasurementValue is
        /// decimal? and is compared as decimal.
        /// </summary>
        public void Validate()
        {
            if (MeasurementId == 0)
                throw new Exception(MessageService.Message(MessageSystem.invalidMeasurementId));

            if (MeasurementById == 0)
                throw new Exception(MessageService.Message(MessageSystem.invalidMeasurementById));

            // A null TaxCalcBase compares false here and passes.
            if (TaxCalcBase < decimal.Zero)
                throw new Exception(MessageService.Message(MessageSystem.invalidCalcBase));

            // A null MeasurementValue boxes to null, so Equals is false and the line passes; only
            // an explicit zero throws. This rule throws ContractOneException rather than
            // Exception.
            if (decimal.Zero.Equals(MeasurementValue))
                throw new ContractOneException(MessageService.Message(MessageSystem.InvalidMeasureValue));
        }

        /// <summary>
        /// A zero value still counts as measured for a sale-report calculation line. Otherwise any
        /// non-zero value counts, and so does a null value, because a lifted != against zero is
        /// true for null.
        /// </summary>
        public bool IsMeasured()
        {
            if (decimal.Zero == MeasurementValue && IsCalculationSaleReport())
                return true;

            return (MeasurementValue != decimal.Zero);
        }

        /// <summary>
        /// Sets the same id, 1, on the line and on every tax it holds.
        /// </summary>
        public void SetMeasurementId()
        {
            MeasurementId = 1;
            foreach (var tax in Taxes)
                tax.MeasurementId = 1;
        }

        /// <summary>
        /// IsListItemOrigins and IsCorrected treat their stored int flags as set when IsNullOrZero
        /// is false.
        /// </summary>
        public bool IsListItemOrigins()
        {
            return !IsListItemOrigin.IsNullOrZero();
        }

        public bool IsCorrected()
        {
            return !Corrected.IsNullOrZero();
        }

        public bool IsMsrLineItemSourceNone()
        {
            return MeasurementLineItemSourceEnum == MeasurementLineItemSourceEnum.None;
        }

        public bool IsMsrLineItemSourceContractItemList()
        {
            return MeasurementLineItemSourceEnum.ContractItemList == MeasurementLineItemSourceEnum;
        }

        public bool IsMsrLineItemSourceNewItem()
        {
            return MeasurementLineItemSourceEnum.NewItem == MeasurementLineItemSourceEnum;
        }

        public bool IsBillingInstallment()
        {
            return BillingTypeEnum == BillingTypeEnum.Installment;
        }

        public bool IsBillingRecurrence()
        {
            return BillingTypeEnum == BillingTypeEnum.Recurrence;
        }

        public bool IsBillingMeasurement()
        {
            return BillingTypeEnum == BillingTypeEnum.Measurement;
        }

        public bool IsBillingByCalculation()
        {
            return BillingTypeEnum.Calculation.Equals(BillingTypeEnum);
        }

        public bool IsBillingByMeasuredInstallment()
        {
            return (BillingTypeEnum == BillingTypeEnum.MeasuredInstallment);
        }

        /// <summary>
        /// True for any of the three installment-style billing types: installment, recurrence and
        /// measured installment.
        /// </summary>
        public bool IsBillingWithInstallments()
        {
            return (IsBillingInstallment() || IsBillingRecurrence() || IsBillingByMeasuredInstallment());
        }

        public bool IsMeasurementByValue()
        {
            return MeasurementByEnum.ByValue == MeasurementByEnum;
        }

        public bool IsMeasurementByQuantity()
        {
            return MeasurementByEnum.ByQuantity == MeasurementByEnum;
        }

        public bool IsMeasurementByPercent()
        {
            return MeasurementByEnum.ByPercent == MeasurementByEnum;
        }

        public bool IsCalculationTypeNone()
        {
            return CalculationTypeEnum == CalculationTypeEnum.None;
        }

        public bool IsCalculationTypeSpreadSheet()
        {
            return CalculationTypeEnum.SpreadSheet == CalculationTypeEnum;
        }

        public bool IsCalculationTypeExpression()
        {
            return CalculationTypeEnum.Expression == CalculationTypeEnum;
        }

        public bool IsCalculationTypeReport()
        {
            return CalculationTypeEnum.Report == CalculationTypeEnum;
        }

        public bool IsCalculationTypeExpApp()
        {
            return CalculationTypeEnum.ExpenseApportionment == CalculationTypeEnum;
        }

        public bool IsCalculationTypeMinimumValue()
        {
            return CalculationTypeEnum.MinimumValue == CalculationTypeEnum;
        }

        /// <summary>
        /// Each IsCalculation... predicate below requires calculation billing in addition to the
        /// calculation type, unlike the IsCalculationType... checks above.
        /// </summary>
        public bool IsCalculationNone()
        {
            return IsBillingByCalculation() && IsCalculationTypeNone();
        }

        public bool IsCalculationSpreadSheet()
        {
            return IsBillingByCalculation() && IsCalculationTypeSpreadSheet();
        }

        public bool IsCalculationExpression()
        {
            return IsBillingByCalculation() && IsCalculationTypeExpression();
        }

        public bool IsCalculationSaleReport()
        {
            return IsBillingByCalculation() && IsCalculationTypeReport();
        }

        public bool IsCalculationExpApp()
        {
            return IsBillingByCalculation() && IsCalculationTypeExpApp();
        }

        public bool IsGuaranteedStatus()
        {
            return GuaranteedStatusEnum.Guaranteed == GuaranteedStatusEnum;
        }

        /// <summary>
        /// True for a sale-report calculation line whose value is zero or negative; a null value
        /// gives false.
        /// </summary>
        public bool NotCreateSalesOrder()
        {
            return (decimal.Zero >= MeasurementValue && IsCalculationSaleReport());
        }

        /// <summary>
        /// Combines installment billing with the minimum-value calculation type, without requiring
        /// calculation billing.
        /// </summary>
        public bool IsInstallmentMinValue()
        {
            return IsBillingInstallment() && IsCalculationTypeMinimumValue();
        }

        public bool IsLinkedAtCalculationMinimumValue()
        {
            return GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue == GuaranteedMinimumStatusEnum;
        }

        public bool IsPriceGuarantee()
        {
            return LineProcessTypeEnum == LineProcessTypeEnum.PriceGuarantee;
        }

        public void SetMeasurementByValue()
        {
            MeasurementByEnum = MeasurementByEnum.ByValue;
        }
    }
}
