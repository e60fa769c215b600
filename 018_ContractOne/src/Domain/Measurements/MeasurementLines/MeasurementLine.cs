/*
 * MeasurementLine maps one row of IV_C1_MeasurementLine through LinqToDB and carries the line's
 * measured value together with its child lists (taxes, expenses, items, sale reports and others)
 * and two child objects. The integer columns store enum codes, and the NotColumn enum properties
 * cast them both ways, so the stored ints and the enum views always agree. RefreshTotal turns
 * MeasurementValue into MeasurementTotal according to the measurement mode and then into a
 * quantity. RefreshGuarantee reads MeasurementTotal, so it gives current figures only after
 * RefreshTotal. Validate checks required codes and value ranges, and it uses IsMeasured and the
 * billing-type predicates to decide whether an installment link is required.
 */
namespace ContractOne.Domain.Measurements.MeasurementLines;

using Contracts.ContractLines;
using UserFieldsDoc;
using CustomerBilling.BillingCalculations;
using LinqToDB.Mapping;
using System.Text.Json.Serialization;
using ContractOne.Common.Extentions;
using MeasurementLineExpApps;
using MeasurementLineExpenses;
using MeasurementLineExpressionFields;
using MeasurementLineGuaranteeds;
using MeasurementLineNegotiations;
using MeasurementLineSaleReportRanges;
using MeasurementLineSaleReports;
using MeasurementLineTaxes;
using static ContractOne.Common.Localizations.LanguageExtension;

[Table(Name = "IV_C1_MeasurementLine")]
public class MeasurementLine
{

    /// <summary>
    /// Creates every list and both child objects, so callers can add to them or read them without
    /// null checks. This also replaces the null! initial value of UserFieldsTemp, because property
    /// initializers run before the constructor body.
    /// </summary>
    public MeasurementLine()
    {
        UserFieldsTemp = new List<UserFieldD>();
        Taxes = new List<MeasurementLineTax>();
        Expenses = new List<MeasurementLineExpense>();
        ExpressionFields = new List<MeasurementLineExpressionField>();
        SaleReports = new List<MeasurementLineSaleReport>();
        SaleRepRanges = new List<MeasurementLineSaleReportRange>();
        Guaranteeds = new List<MeasurementLineGuaranteed>();
        ExpApportionments = new List<MeasurementLineExpApp>();
        LineItem = new List<MeasurementLineItem>();
        MeasurementNegotiation = new MeasurementLineNegotiation();
        CalculationTypeScript = new MeasurementLineCalcTypeScript();
    }

    public List<MeasurementLineTax> Taxes { get; set; }
    public List<MeasurementLineExpense> Expenses { get; set; }
    public List<MeasurementLineExpressionField> ExpressionFields { get; set; }
    public List<MeasurementLineSaleReport> SaleReports { get; set; }
    public List<MeasurementLineSaleReportRange> SaleRepRanges { get; set; }
    public List<MeasurementLineGuaranteed> Guaranteeds { get; set; }
    public List<MeasurementLineExpApp> ExpApportionments { get; set; }
    /// <summary>
    /// The items of a line measured from the contract line's item list (the web API's measurement service saves them
    /// with the line).
    /// </summary>
    public List<MeasurementLineItem> LineItem { get; set; }
    public MeasurementLineNegotiation MeasurementNegotiation { get; set; }
    public MeasurementLineCalcTypeScript CalculationTypeScript { get; set; }

    /// <summary>
    /// Identity column: the database assigns the value on insert, so a new line keeps 0 until it is
    /// saved.
    /// </summary>
    [Column(IsPrimaryKey = true, IsIdentity = true)]    
    public int Id { get; set; }
    [Column]
    public int MeasurementId { get; set; }
    [Column]
    public int ContractLineId { get; set; }
    [Column]
    public int SourceId { get; set; }
    [Column]
    public string? ItemCode { get; set; }
    [Column]
    public string? ItemName { get; set; }
    [Column]
    public string? UnitMeasureId { get; set; }
    [Column]
    public decimal QuantityBalance { get; set; } = decimal.Zero;
    [Column]
    public decimal Quantity { get; set; }
    [Column]
    public decimal PriceUnit { get; set; }
    [Column]
    public decimal LineTotal { get; set; }
    [Column]
    public decimal LineTotalBalance { get; set; }
    [Column]
    public int MeasurementById { get; set; }
    [Column]
    public decimal MeasurementValue { get; set; } = decimal.Zero;
    [Column]
    public decimal MeasurementTotal { get; set; }
    [Column]
    public decimal Discount { get; set; }
    [Column]
    public decimal Guarantee { get; set; }
    [Column]
    public decimal GuaranteeTotal { get; set; }
    [Column]
    public int UsageId { get; set; }
    [Column]
    public decimal TaxCalcBase { get; set; }
    [Column]
    public decimal TaxRate { get; set; }
    [Column]
    public decimal TaxBase { get; set; }
    [Column]
    public decimal TaxTotal { get; set; }
    [Column]
    public string? Notes { get; set; }
    [Column]
    public string? OcrCode { get; set; }
    [Column]
    public string? OcrCode2 { get; set; }
    [Column]
    public string? OcrCode3 { get; set; }
    [Column]
    public string? OcrCode4 { get; set; }
    [Column]
    public string? OcrCode5 { get; set; }
    [Column]
    public int InstallmentId { get; set; }
    [Column]
    public string? WhsCode { get; set; }
    [Column]
    public int BillingType { get; set; }
    [Column]
    public DateTime DueDate { get; set; }
    [Column]
    public decimal ValueBeforeCorrection { get; set; }
    [Column]
    public bool Corrected { get; set; }
    [Column]
    public int LineProcessType { get; set; }
    [Column]
    public int LineNumSbo { get; set; }
    [Column]
    public bool IsListItemOrigin { get; set; }
    [Column]
    public int MeasurementLineItemSource { get; set; }
    [Column]
    public int ContractLineItemId { get; set; }
    [Column]
    public decimal ContractLineItemPrice { get; set; }
    [Column]
    public string? ContractLineItemDesc { get; set; }
    [Column]
    public bool UseDiscountLine { get; set; }
    [Column]
    public string? ProductExpression { get; set; }
    [Column]
    public string? ProductExpressionFinal { get; set; }
    [Column]
    public int GuaranteedStatusId { get; set; }
    [Column]
    public int CalculationTypeId { get; set; }
    [Column]
    public int SaleRepRangeType { get; set; }
    [Column]
    public int SaleReportValueSource { get; set; }
    [Column]
    public decimal SaleReportValueBase { get; set; }
    [Column]
    public decimal SaleRepValueAfterCalc { get; set; }
    [Column("PrjCode")]
    public string? PrjCode { get; set; } = null!;
    [Column]
    public int ProductUnitId { get; set; }
    [Column]
    public int ProductPriceSource { get; set; }
    [Column]
    public int GuaranteedMinimumType { get; set; }
    [Column]
    public int GuaranteedMinimumStatus { get; set; }
    [Column]
    public decimal InstallmentDocTotal { get; set; }
    [Column]
    public int MeasurementLineSource { get; set; }
    [Column]
    public decimal GuaranteedOwnerValue { get; set; }
    [Column]
    public decimal TotalAfterGuaranteedOwnerValue { get; set; }
    [Column]
    public decimal TotalBeforeGuaranteedOwnerValue { get; set; }
    [Column]
    public decimal GrossUpPercent { get; set; }
    [Column]
    public decimal GrossUpValue { get; set; }
    [Column]
    public bool UseGrossUp { get; set; }
    [Column]
    public decimal MsrValueBeforeGrossUp { get; set; }
    [Column]
    public DateTime? ReferenceDateInitial { get; set; }
    [Column]
    public DateTime? ReferenceDateFinal { get; set; }
    [Column]
    public decimal DiscProratedMsr { get; set; }
    [Column]
    public decimal TotalAfterDiscProratedMsr { get; set; }
    [Column]
    public decimal MeasurementQuantityTotal { get; set; }
    /// <summary>
    /// Each enum view is a plain cast of the stored int. An int with no named member still casts
    /// without error, and then none of the Is... predicates below match it.
    /// </summary>
    [NotColumn]
    public MeasurementByEnum MeasurementByEnum { get => (MeasurementByEnum)MeasurementById; set => MeasurementById = (int)value; }
    [NotColumn]
    public BillingTypeEnum BillingTypeEnum { get => (BillingTypeEnum)BillingType; set => BillingType = (int)value; }
    [NotColumn]
    public LineProcessTypeEnum LineProcessTypeEnum { get => (LineProcessTypeEnum)LineProcessType; set => LineProcessType = (int)value; }
    [NotColumn]
    public MeasurementLineItemSourceEnum MeasurementLineItemSourceEnum { get => (MeasurementLineItemSourceEnum)MeasurementLineItemSource; set => MeasurementLineItemSource = (int)value; }
    [NotColumn]
    public GuaranteedStatusEnum GuaranteedStatusEnum { get => (GuaranteedStatusEnum)GuaranteedStatusId; set => GuaranteedStatusId = (int)value; }
    [NotColumn]
    public CalculationTypeEnum CalculationTypeEnum { get => (CalculationTypeEnum)CalculationTypeId; set => CalculationTypeId = (int)value; }
    [NotColumn]
    public SaleRepRangeTypeEnum SaleRepRangeTypeEnum { get => (SaleRepRangeTypeEnum)SaleRepRangeType; set => SaleRepRangeType = (int)value; }
    [NotColumn]
    public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum { get => (GuaranteedMinimumTypeEnum)GuaranteedMinimumType; set => GuaranteedMinimumType = (int)value; }
    [NotColumn]
    public GuaranteedMinimumStatusEnum GuaranteedMinimumStatusEnum { get => (GuaranteedMinimumStatusEnum)GuaranteedMinimumStatus; set => GuaranteedMinimumStatus = (int)value; }
    [NotColumn]
    public MeasurementLineSourceEnum MeasurementLineSourceEnum { get => (MeasurementLineSourceEnum)MeasurementLineSource; set => MeasurementLineSource = (int)value; }
    /// <summary>
    /// NotColumn keeps this property and the ones below out of the table mapping, so values set on
    /// them are not persisted with the row.
    /// </summary>
    [NotColumn]
    public bool NotValiUserField { get; set; }
    [NotColumn]
    public decimal DiscPercentInstallment { get; set; }
    [NotColumn]
    public string? ProductExpressionDesc { get; set; }
    [NotColumn]
    public MeasurementLine? MeasurementLineRef { get; set; }
    [NotColumn]
    public bool ConsiderGuaranteedOwnerValueInOrder { get; set; }
    [NotColumn]
    public BillingCalculation? BillingCalculation { get; set; }
    [NotColumn]
    public decimal TotalAfterDiscProratedMsrTwoDecimalTemp { get; set; }
    [NotColumn]
    public List<UserFieldD> UserFieldsTemp { get; set; } = null!;

    [NotColumn]
    public bool UpdateOnlyUserFields;

    /// <summary>
    /// Checks run in this order, and the first failure throws a plain Exception with a localized
    /// message. A zero MeasurementValue passes here, and the percent range for ByPercent lines is
    /// decided by the extension method.
    /// </summary>
    public void Validate()
    {
        if (decimal.Zero == MeasurementId)
            throw new Exception(i18n("A linha de medição deve ter o código da medição."));
        if (decimal.Zero == MeasurementById)
            throw new Exception(i18n("A linha de medição deve ter um tipo de medição."));
        if (0 > TaxCalcBase)
            throw new Exception(i18n("Base de cálculo não pode ser negativa."));
        if (0 > MeasurementValue)
            throw new Exception(i18n("Valor da medição inválido"));

        // Runs before the percent check, so a line that is both unlinked and out of range reports
        // the missing installment first.
        CheckIfNeedInstallmentId();

        if (MeasurementByEnum == MeasurementByEnum.ByPercent)
            ValidationExtention.ThowExceptionIfNotPercentValue(MeasurementValue, "Valor medido não é um percentual válido");
    }

    /// <summary>
    /// Throws only when all three conditions hold: InstallmentId is 0, the line counts as measured,
    /// and the billing type is Installment, Recurrence or MeasuredInstallment.
    /// </summary>
    public void CheckIfNeedInstallmentId()
    {
        if (0 == InstallmentId && IsMeasured() && IsBillingWithInstallments())
            throw new Exception(i18n("A linha de medição deve ter uma parcela vinculada quando tipo de faturamento da linha do contrato for parcelado"));
    }

    /// <summary>
    /// Converts a measured figure into money according to MeasurementByEnum; any other mode returns
    /// 0. Example for ByPercent: with LineTotalBalance 2000 and value 25, the result is 2000 * 0.25
    /// = 500. Example for ByQuantity: with balance 1000 over QuantityBalance 40, the unit value is
    /// 25, so value 4 gives 100.
    /// </summary>
    public decimal GetMeasurementTotal(decimal value)
    {
        var result = decimal.Zero;
        switch (MeasurementByEnum)
        {
            case MeasurementByEnum.ByValue: result = value; break;
            case MeasurementByEnum.ByPercent: result = LineTotalBalance * (value / 100); break;
            case MeasurementByEnum.ByQuantity:
                // On price-guarantee lines this branch ignores the value argument and multiplies
                // MeasurementValue by PriceUnit without rounding. Otherwise a QuantityBalance of 0
                // or less makes the unit value 0, which avoids dividing by zero.
                result = IsPriceGuarantee() 
                    ? MeasurementValue * PriceUnit 
                    : Math.Round(value * (
                        QuantityBalance > 0 ? LineTotalBalance / QuantityBalance : 0
                    ), 6); 
                break;
        }
        return result;
    }
    /// <summary>
    /// Does the inverse of GetMeasurementTotal and returns a quantity rounded to 6 places. Example
    /// for ByValue: 500 measured against a balance of 2000 with QuantityBalance 40 gives 500 * 40 /
    /// 2000 = 10. ByPercent reads MeasurementTotal instead of MeasurementValue, so that field must
    /// already be current. A balance of 0 or less yields 0.
    /// </summary>
    public decimal GetMeasurementQuantityTotal()
    {
        var mValue = MeasurementValue;
        var lineTotalBalance = LineTotalBalance;
        var quantityBalance = QuantityBalance;

        var result = 0m;
        switch (MeasurementByEnum)
        {
            case MeasurementByEnum.ByValue: result = lineTotalBalance > 0 ? mValue * quantityBalance / lineTotalBalance : 0m; break;
            case MeasurementByEnum.ByPercent: result = lineTotalBalance > 0 ?MeasurementTotal * quantityBalance / lineTotalBalance : 0m; break;
            case MeasurementByEnum.ByQuantity: result = mValue; break;
        }
        return Math.Round(result, 6);
    }

    /// <summary>
    /// Checks in order of precedence. First, a nonzero stored MeasurementQuantityTotal wins. Next,
    /// installment billing with a positive price returns the value's share of QuantityBalance, and
    /// throws when LineTotalBalance is 0 or less. Otherwise ByQuantity returns MeasurementValue,
    /// and the other modes return MeasurementTotal / PriceUnit, or 1 when the price is not
    /// positive.
    /// </summary>
    public decimal GeMeasuredQuantity()
    {
        if (MeasurementQuantityTotal != decimal.Zero)
            return MeasurementQuantityTotal;
        else if (IsBillingInstallment() && PriceUnit > 0)
            return LineTotalBalance > decimal.Zero
                ? MeasurementValue * QuantityBalance / LineTotalBalance
                : throw new Exception(i18n("Não há saldo (quantidade) suficiente para o item [{0}-{1}]", ItemCode, ItemName));

        return MeasurementByEnum == MeasurementByEnum.ByQuantity
            ? MeasurementValue
            : PriceUnit > decimal.Zero ? MeasurementTotal/PriceUnit : 1;
    }

    /// <summary>
    /// The order matters: GetMeasurementQuantityTotal reads MeasurementTotal in ByPercent mode, so
    /// that total must be set first.
    /// </summary>
    public void RefreshTotal()
    {
        MeasurementTotal = Math.Round( GetMeasurementTotal(MeasurementValue),6);
        MeasurementQuantityTotal = GetMeasurementQuantityTotal();
    }

    /// <summary>
    /// Computes the guarantee as a percentage of MeasurementTotal, without rounding. Example:
    /// Guarantee 5 on a total of 2000 gives 100.
    /// </summary>
    public void RefreshGuarantee()
    {
        GuaranteeTotal = MeasurementTotal * (Guarantee / 100);
    }

    /// <summary>
    /// A zero TaxBase or TaxCalcBase on a tax is treated as unset and is filled from the line's own
    /// value, while nonzero values are kept. The total then sums TaxSum over the taxes for which
    /// IsPaymentCategory is false. An empty Taxes list gives a total of 0.
    /// </summary>
    public void RefreshTaxTotal()
    {
        foreach (var item in Taxes)
        {
            item.TaxBase = 0 == item.TaxBase ? TaxBase : item.TaxBase;
            item.TaxCalcBase = 0 == item.TaxCalcBase ? TaxCalcBase : item.TaxCalcBase;
        }

        TaxTotal = Taxes.Where(c=>!c.IsPaymentCategory()).Sum(c => c.TaxSum);
    }

    /// <summary>
    /// Clamps the value only when it exceeds LineTotalBalance by no more than the tolerance.
    /// Example: with balance 100, value 100.5 and tolerance 1, 101 &gt;= 100.5, so the value
    /// becomes 100, 100.5 is saved and Corrected is set. With a tolerance of 0.2 the value stays
    /// unchanged. MeasurementTotal is not recomputed here.
    /// </summary>
    public void CorrectMeasurementValue(decimal valueToConsiderLowOfBalance)
    {
        if (LineTotalBalance < MeasurementValue)
        {
            if (LineTotalBalance + valueToConsiderLowOfBalance >= MeasurementValue)
            {
                ValueBeforeCorrection = MeasurementValue;
                MeasurementValue = LineTotalBalance;
                Corrected = true;
            }
        }
    }

    /// <summary>
    /// A zero value counts as measured only on calculation-billed sale-report lines, and any
    /// nonzero value, including a negative one, counts as measured.
    /// </summary>
    public bool IsMeasured()
    {
        if (MeasurementValue == decimal.Zero && IsCalculationSaleReport()) 
            return true;
        return MeasurementValue != decimal.Zero;
    }

    //métodos para ajudar na hora de criar a lógica da medição

    //metodos pra facilitar o seteamento de campos, foi criado pra facilitar o processo
    public void SetMeasurementByValue() => MeasurementByEnum = MeasurementByEnum.ByValue;
    public bool IsMsrLineItemSourceNone() => MeasurementLineItemSourceEnum == MeasurementLineItemSourceEnum.None;
    public bool IsMsrLineItemSourceContractItemList() => MeasurementLineItemSourceEnum.ContractItemList == MeasurementLineItemSourceEnum;
    public bool IsMsrLineItemSourceNewItem() => MeasurementLineItemSourceEnum.NewItem == MeasurementLineItemSourceEnum;

    //metodos para utilizar nas validações simples
    public bool IsBillingInstallment() => BillingTypeEnum == BillingTypeEnum.Installment;
    public bool IsBillingRecurrence() => BillingTypeEnum == BillingTypeEnum.Recurrence;
    public bool IsBillingMeasurement() => BillingTypeEnum == BillingTypeEnum.Measurement;
    public bool IsBillingByCalculation() => BillingTypeEnum.Calculation.Equals(BillingTypeEnum);
    public bool IsBillingByMeasuredInstallment() => BillingTypeEnum.MeasuredInstallment == BillingTypeEnum;

    /// <summary>
    /// CheckIfNeedInstallmentId uses this predicate, so Measurement and Calculation billing never
    /// require an installment link.
    /// </summary>
    public bool IsBillingWithInstallments() => 
        IsBillingInstallment() || 
        IsBillingRecurrence() || 
        IsBillingByMeasuredInstallment();


    public bool IsMeasurementByValue() => MeasurementByEnum.ByValue == MeasurementByEnum;
    public bool IsMeasurementByQuantity() => MeasurementByEnum.ByQuantity == MeasurementByEnum;
    public bool IsMeasurementByPercent() => MeasurementByEnum.ByPercent == MeasurementByEnum;

    public bool IsCalculationTypeNone() => CalculationTypeEnum == CalculationTypeEnum.None;
    public bool IsCalculationTypeSpreadSheet() => CalculationTypeEnum.SpreadSheet == CalculationTypeEnum;
    public bool IsCalculationTypeExpression() => CalculationTypeEnum.Expression == CalculationTypeEnum;
    public bool IsCalculationTypeReport() => CalculationTypeEnum.Report == CalculationTypeEnum;
    public bool IsCalculationTypeExpApp() => CalculationTypeEnum.ExpenseApportionment == CalculationTypeEnum;
    public bool IsCalculationTypeMinimumValue() => CalculationTypeEnum.MinimumValue == CalculationTypeEnum;

    //metodos para utilizar nas validações que vão precisar validar com outras informações
    public bool IsCalculationNone() => IsBillingByCalculation() && IsCalculationTypeNone();
    public bool IsCalculationSpreadSheet() => IsBillingByCalculation() && IsCalculationTypeSpreadSheet();
    public bool IsCalculationExpression() => IsBillingByCalculation() && IsCalculationTypeExpression();
    public bool IsCalculationSaleReport() => IsBillingByCalculation() && IsCalculationTypeReport();
    public bool IsCalculationExpApp() => IsBillingByCalculation() && IsCalculationTypeExpApp();
    public bool IsGuaranteedStatus() => GuaranteedStatusEnum.Guaranteed == GuaranteedStatusEnum;
    /// <summary>
    /// True only for sale-report calculation lines whose value is 0 or negative.
    /// </summary>
    public bool NotCreateSalesOrder() => 0 >= MeasurementValue && IsCalculationSaleReport();

    /// <summary>
    /// Pairs Installment billing with the MinimumValue calculation type, unlike the
    /// Calculation-billing group above.
    /// </summary>
    public bool IsInstallmentMinValue() => IsBillingInstallment() && IsCalculationTypeMinimumValue();
    public bool IsLinkedAtCalculationMinimumValue() => GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue == GuaranteedMinimumStatusEnum;
    /// <summary>
    /// This predicate switches the ByQuantity branch of GetMeasurementTotal to MeasurementValue *
    /// PriceUnit.
    /// </summary>
    public bool IsPriceGuarantee() => LineProcessTypeEnum == LineProcessTypeEnum.PriceGuarantee;
    public bool IsMeasurementLineSourceContractLine() => MeasurementLineSourceEnum == MeasurementLineSourceEnum.ContractLine;
    public bool IsMeasurementLineSourceMeasurementLineLinked() => MeasurementLineSourceEnum.MeasurementLineLinked == MeasurementLineSourceEnum;
}
