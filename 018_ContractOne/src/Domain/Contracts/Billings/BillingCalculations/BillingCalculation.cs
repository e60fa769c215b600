/*
 * Holds one billing calculation row: contract, item, partner, dates, discounts, guaranteed and
 * sales-report figures, and the gross-up settings. SetDocTotalToAllow turns DocTotal into
 * DocTotalAfterDiscount, grosses that up into DocTotalToAllow, and stores the added amount as
 * GrossUpValue; GetDocTotalToAllow and GetMeasurementValueByBillCalc read that result. The
 * remaining methods return fixed expression labels describing how a value is calculated.
 */
using System;


namespace ContractOne.Domain.Contracts.Billings.BillingCalculations;

public class BillingCalculation
{
    public BillingCalculation()
    {
    }

    public bool Sel { get; set; }
    public bool IsNotValid { get; set; }
    public string ErrorMessage { get; set; }
    public decimal DocTotalTemp { get; set; }
    public bool SaleRepValueBaseIsGreater { get; set; }
    public int SeqToAllow { get; set; }
    public bool ShouldWaitingAllowSalesOrder { get; set; }
    public bool AllowSumOfOwnersValuesSmallerThanTotalToRelease { get; set; }

    public int DocId { get; set; }
    public int CompanyId { get; set; }
    public int ContractId { get; set; }
    public int ProductSaleReportType { get; set; }
    public int ClassificationId { get; set; }
    public int ClassificationType { get; set; }
    public int ClassificationProvisionType { get; set; }
    public int ContractLineId { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public int SourceId { get; set; }
    public int BillingType { get; set; }
    public int MeasurementById { get; set; }
    public decimal Quantity { get; set; }
    public decimal PriceUnit { get; set; }
    public int RecurrenceType { get; set; }
    public int Sequence { get; set; }
    public DateTime DueDate { get; set; }
    public DateTime DateBilling { get; set; }
    public decimal DiscPercent { get; set; }
    public decimal TaxTotal { get; set; }
    public decimal DiscTotal { get; set; }
    public decimal DocTotal { get; set; }
    public decimal InstallmentDocTotal { get; set; }
    
    public int AllowBillType { get; set; }
    /// <summary>
    /// Typed view over AllowBillType. Both directions are plain casts, so an int with no matching
    /// member still round-trips unchanged.
    /// </summary>
    public AllowBillTypeEnum AllowBillTypeEnum
    {
        get => (AllowBillTypeEnum)AllowBillType;
        set => AllowBillType = (int)value;
    }

    public int CalculationTypeId { get; set; }
    public DateTime ReferenceDate { get; set; }
    public DateTime ReferenceDateInitial { get; set; }
    public DateTime ReferenceDateFinal { get; set; }
    public int DisagreedStatusId { get; set; }
    public string Expression { get; set; }
    public string ExpressionFinal { get; set; }
    public string ProductExpressionDesc { get; set; }
    public decimal SaleReportTotal { get; set; }
    public decimal GuaranteedTotal { get; set; }
    public decimal GuaranteedOwnerTotal { get; set; }
    public decimal GuaranteedMinimumTotal { get; set; }
    public bool Guaranteed { get; set; }
    public int GuaranteedSeq { get; set; }
    public bool ChargeNegativeBalance { get; set; }
    public int RmvCalculationTypeId { get; set; }
    public int SaleRepRangeType { get; set; }
    public int SaleReportValueSource { get; set; }
    public decimal SaleReportValueBase { get; set; }
    public decimal SaleRepValueAfterCalc { get; set; }
    public decimal DocTotalAfterDiscount { get; set; }
    public decimal BaseValue { get; set; }
    public decimal NegotiatedValue { get; set; }
    public int NegotiationType { get; set; }
    public int GuaranteedMinimumType { get; set; }
    public int CondominiumIndexTypeId { get; set; }
    public int CondominiumMeasurementLineSource { get; set; }
    public int ExtraCostType { get; set; }
    public decimal GrossUpPercent { get; set; }
    public decimal GrossUpValue { get; set; }
    public decimal DocTotalToAllow { get; set; }
    public decimal MonthlyLimit { get; set; }

    /// <summary>
    /// True only when both the percent and the stored GrossUpValue are positive. GrossUpValue is
    /// set by SetDocTotalToAllow or its public setter, so a fresh object returns false.
    /// </summary>
    public bool UseGrossUp()
    {
        return GrossUpPercent > 0 && GrossUpValue > 0;
    }
    /// <summary>
    /// Returns DocTotal before discount and gross-up, unlike GetDocTotalToAllow.
    /// </summary>
    public decimal GetDocumentTotal()
    {
        return DocTotal;        
    }
   
    /// <summary>
    /// Returns the stored value without recomputing; call SetDocTotalToAllow first for it to
    /// reflect DocTotal.
    /// </summary>
    public decimal GetDocTotalToAllow()
    {
        return DocTotalToAllow;
    }
    /// <summary>
    /// Negative totals skip the discount; otherwise DocTotal 1000 with DiscPercent 10 gives 900.00.
    /// Math.Round uses banker's rounding, so 2.345 becomes 2.34.
    /// </summary>
    private void SetDocTotalAfterDiscount()
    {
        decimal value = DocTotal < 0 ? DocTotal: DocTotal * (1 - DiscPercent / 100);        
        DocTotalAfterDiscount = Math.Round(value, 2);
    }
    /// <summary>
    /// The added amount is clamped at zero. A negative DocTotal grosses up to a larger negative
    /// (-500 to -555.56), so its difference of -55.56 is stored as 0.
    /// </summary>
    private void SetGrossUpValue()
    {
        decimal value = DocTotalToAllow - DocTotalAfterDiscount;
        GrossUpValue = value > 0 ? value:0;
    }
    /// <summary>
    /// Order matters: the discount step fills DocTotalAfterDiscount before the division reads it,
    /// and the gross-up value needs both results. Example: 900 after discount with GrossUpPercent
    /// 10 gives 900 / 0.9 = 1000.00 and GrossUpValue 100. A percent of 0 leaves the amount
    /// unchanged, while 100 makes the divisor zero and throws DivideByZeroException.
    /// </summary>
    public void SetDocTotalToAllow()
    {       
        SetDocTotalAfterDiscount();
        DocTotalToAllow = Math.Round(DocTotalAfterDiscount / (1- GrossUpPercent / 100), 2);
        SetGrossUpValue();
    }

    /// <summary>
    /// Returns the same stored value as GetDocTotalToAllow; BillingCalculationProcess reads it
    /// through this method.
    /// </summary>
    public decimal GetMeasurementValueByBillCalc()
    {
        return DocTotalToAllow;
    }

    /// <summary>
    /// Fixed label, not built from any field.
    /// </summary>
    public string GetExpressionInstallment()
    {
        return "Faturamento Parcelado/Recorrente: VALOR DA PARCELA";
    }

    public string GetExpressionTextExpense()
    {
        return "[ACUMULADO DA DESPESA] * [PREÇO UNITÁRIO DO ITEM]";
    }

    /// <summary>
    /// The only label built from fields: ProductExpressionDesc and Expression joined by a colon,
    /// for example "Base: A*B".
    /// </summary>
    public string GetExpressionTextExpression()
    {
        return $"{ProductExpressionDesc}: { Expression}";
    }

    public string GetExpressionTextExpApportionment()
    {
        return "[ACUMULADO DO RATEIO DE DESPESAS]";
    }

    public string GetExpressiontTextBySaleRepValueSourceFixedValue()
    {
        return "VALOR FIXO (VALOR BASE)";
    }

    /// <summary>
    /// Returns the same text as GetExpressionTextByEachValueRange.
    /// </summary>
    public string GetExpressionTextByOneValueRange()
    {
        return "[ACUMULADO DO CÁLC. DA DEF. DE INTER. DE VALORES POR TIPO DE RECEITA] - [ACUMULADO DO VALOR LIBERADO/FATURADO DE ITENS GARANTIDOS]";
    }

    public string GetExpressionTextByEachValueRange()
    {
        return "[ACUMULADO DO CÁLC. DA DEF. DE INTER. DE VALORES POR TIPO DE RECEITA] - [ACUMULADO DO VALOR LIBERADO/FATURADO DE ITENS GARANTIDOS]";
    }


    public string GetExpressionTextByInstallmentOrRecurrent()
    {
        return "[VALOR DA PARCELA]";
    }

    public string GetExpressionTextByInstallmentCalcTypeValueMinimum()
    {
        return "[VALOR DA PARCELA] - [ACUMULADO DO GARANTIDO MÍNIMO (VALOR MÍNIMO)]";
    }
}
