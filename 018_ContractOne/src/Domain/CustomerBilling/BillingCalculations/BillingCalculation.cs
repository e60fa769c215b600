/*
 * Holds one calculation row: values loaded from the database, selection and validation flags, a
 * gross-up computation and localized texts that show how a value was reached. SetDocTotalToAllow
 * chains three private steps: apply the discount percentage, gross the result up by
 * GrossUpPercent, then store the added amount as GrossUpValue. GetDocTotalToAllow and
 * GetMeasurementValueByBillCalc both return the grossed-up DocTotalToAllow, while GetDocumentTotal
 * returns the raw DocTotal.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.CustomerBilling.BillingCalculations;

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
    
    #region DataFromDB

    public int DocId { get; set; }
    public int CompanyId { get; set; }
    public int ContractId { get; set; }
    
    public int ProductSaleReportType { get; set; }
    public int ClassificationId { get; set; }
    public int ClassificationType { get; set; }

    public int ClassificationProvisionType { get; set; }

    public int ContractLineId { get; set; }
    public string? ItemCode { get; set; }
    public string? ItemName { get; set; }
    public string? CardCode { get; set; }
    public string? CardName { get; set; }

    public int SourceId { get; set; }
    public int BillingType { get; set; }
    public int MeasurementById { get; set; }
    public decimal Quantity { get; set; }
    public decimal PriceUnit { get; set; }
    public int RecurrenceType { get; set; }
    public int Sequence { get; set; }
    public System.DateTime DueDate { get; set; }
    public System.DateTime DateBilling { get; set; }
    public decimal DiscPercent { get; set; }
    public decimal TaxTotal { get; set; }
    public decimal DiscTotal { get; set; }
    public decimal DocTotal { get; set; }
    public decimal InstallmentDocTotal { get; set; }
    public int AllowBillType { get; set; }
    /// <summary>
    /// Reads and writes AllowBillType directly, so the enum and the integer never differ.
    /// </summary>
    public AllowBillTypeEnum AllowBillTypeEnum
    {
        get => (AllowBillTypeEnum)AllowBillType;
        set => AllowBillType = (int)value;
    }

    public int CalculationTypeId { get; set; }
    public System.DateTime ReferenceDate { get; set; }
    public System.DateTime ReferenceDateInitial { get; set; }
    public System.DateTime ReferenceDateFinal { get; set; }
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

    #region Definicao Intervalos de Valores

    public decimal NegotiatedValue { get; set; }

    #endregion

    #region GuaranteedMinimum properties

    public int NegotiationType { get; set; }
    public int GuaranteedMinimumType { get; set; }
    
    #endregion

    #region Idices de condomnio

    public int CondominiumIndexTypeId { get; set; }
    public int CondominiumMeasurementLineSource { get; set; }

    #endregion

    #region Despesa adicional

    public int ExtraCostType { get; set; }

    #endregion

    #region Gross-Up

    public decimal GrossUpPercent { get; set; }
    public decimal GrossUpValue { get; set; }

    #endregion

    public decimal DocTotalToAllow { get; set; }
    public decimal MonthlyLimit { get; set; }

    /// <summary>
    /// Both the percentage and the computed value must be positive. GrossUpValue is set by
    /// SetDocTotalToAllow, so before that call this reflects whatever value was loaded.
    /// </summary>
    public bool UseGrossUp()
    {
        return GrossUpPercent > 0 && GrossUpValue > 0;
    }
    
    public decimal GetDocumentTotal()
    {
        return DocTotal;
    }
    
    public decimal GetDocTotalToAllow()
    {
        return DocTotalToAllow;
    }
        
    /// <summary>
    /// A negative DocTotal passes through without discount. Example: DocTotal 1000 with DiscPercent
    /// 10 gives 900.00, rounded to two places.
    /// </summary>
    private void SetDocTotalAfterDiscount()
    {
        var totalAfterDiscount = DocTotal < 0 ? DocTotal :
            DocTotal * (1 - DiscPercent / 100);

        DocTotalAfterDiscount = Math.Round(totalAfterDiscount, 2);
    }

    /// <summary>
    /// Stores the amount added by the gross-up and clamps a negative difference to 0.
    /// </summary>
    private void SetGrossUpValue()
    {
        var value = DocTotalToAllow - DocTotalAfterDiscount;
        GrossUpValue = value > 0 ? value : 0;
    }

    /// <summary>
    /// The order matters, because each step reads the result of the one before. Example: 900 after
    /// discount with GrossUpPercent 10 gives 900 / 0.9 = 1000.00 and a GrossUpValue of 100. With
    /// GrossUpPercent 0, the total is unchanged and GrossUpValue is 0. A GrossUpPercent of 100
    /// makes the decimal division throw.
    /// </summary>
    public void SetDocTotalToAllow()
    {
        SetDocTotalAfterDiscount();
        // For a negative total, dividing makes it more negative, so the difference in
        // SetGrossUpValue is negative and clamps to 0. Example: -50 at 10 percent gives -55.56.
        DocTotalToAllow = Math.Round(DocTotalAfterDiscount / (1 - GrossUpPercent / 100), 2);
        SetGrossUpValue();
    }
    
    public decimal GetMeasurementValueByBillCalc()
    {
        return DocTotalToAllow;
   }

   /// <summary>
   /// The texts below are fixed descriptions of how a value was computed, each passed through i18n
   /// for localization.
   /// </summary>
   public string GetExpressionInstallment()
   {
       return "Faturamento Parcelado/Recorrente: VALOR DA PARCELA".i18n();
   }

   public string GetExpressionTextExpense()
   {
       return "[ACUMULADO DA DESPESA] * [PREÇO UNITÁRIO DO ITEM]".i18n();
   }

   /// <summary>
   /// Built from the item's stored description and expression and not localized.
   /// </summary>
   public string GetExpressionTextExpression()
   {
       var expression = ProductExpressionDesc + ": " + Expression;
       return expression; // apenas para ficar igual a digitao na tela de cadastro dos itens.
   }

   public string GetExpressionTextExpApportionment()
   {
       return "[ACUMULADO DO RATEIO DE DESPESAS]".i18n();
   }

   public string GetExpressiontTextBySaleRepValueSourceFixedValue()
   {
       return "VALOR FIXO (VALOR BASE)".i18n();
   }

   public string GetExpressionTextByOneValueRange()
   {
       return ("[ACUMULADO DO CÁLC. DA DEF. DE INTER. DE VALORES POR TIPO DE RECEITA] - " +
              "[ACUMULADO DO VALOR LIBERADO/FATURADO DE ITENS GARANTIDOS]").i18n();
   }

   /// <summary>
   /// Returns the same text as GetExpressionTextByOneValueRange.
   /// </summary>
   public string GetExpressionTextByEachValueRange()
   {
       return ("[ACUMULADO DO CÁLC. DA DEF. DE INTER. DE VALORES POR TIPO DE RECEITA] - " +
              "[ACUMULADO DO VALOR LIBERADO/FATURADO DE ITENS GARANTIDOS]").i18n();
   }

   public string GetExpressionTextByInstallmentOrRecurrent()
   {
       return "[VALOR DA PARCELA]".i18n();
   }

   /// <summary>
   /// Describes the installment value minus the accumulated guaranteed minimum.
   /// </summary>
   public string GetExpressionTextByInstallmentCalcTypeValueMinimum()
   {
       return "[VALOR DA PARCELA] - [ACUMULADO DO GARANTIDO MÍNIMO (VALOR MÍNIMO)]".i18n();
   }

    #endregion
} 
