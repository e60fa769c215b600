/*
 * Holds one contract line, stored as a LinqToDB row, together with its installments,
 * apportionments and negotiations, and keeps the line's total, tax figures, balances and
 * installment schedule consistent with each other. Integer columns are exposed through enum-typed
 * wrapper properties, and the many Is… predicates read those wrappers. When an editable field
 * changes, ContractLinePropertyChanged recomputes the total, the tax figures, the balances and the
 * initial measurement, then rebuilds the installments through RefreshInstallments. The Valid…
 * methods throw at the first broken rule for the billing, calculation, guarantee and negotiation
 * settings, while Validate collects its messages into a list; methods with a setNone flag reset
 * the offending field before throwing. SetInstallmentIdentifields copies the line's keys onto the
 * child rows, so it needs Id and ContractId to be known first.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.ContractLineNegotiations;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.Readjustments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.UserFieldsDoc;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Contracts.ContractLines;

/// <summary>
/// Members marked [Column] are the stored fields of this table; Id is an identity column, so the
/// database supplies its value on insert.
/// </summary>
[Table("IV_C1_ContractLine")]
public class ContractLine
{
    // Construtores
    public ContractLine()
    {
        // The lists start empty so that the ForEach and Any calls in this class work on a new line
        // without null checks; ItemToBillDTO is likewise set on every new instance.
        Installments = [];
        Apportionments = [];
        Negotiations = [];
        UserFieldsTemp = [];
        ItemToBillDTO = new ItemToBillDTO();
    }

    // Propriedades complexas
    public List<Installment> Installments { get; set; }
    public List<Apportionment> Apportionments { get; set; }
    public List<ContractLineNegotiation> Negotiations { get; set; }

    // Propriedades de persistência (Colunas do Banco de Dados)
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    /// <summary>
    /// SetInstallmentIdentifields copies this onto every installment and apportionment.
    /// </summary>
    [Column]
    public int ContractId { get; set; }

    /// <summary>
    /// Read as LineSourceNum through SourceEnum; IsSourceAdditive also treats a non-zero
    /// ContractAdditiveId as additive, whatever this holds.
    /// </summary>
    [Column]
    public int SourceId { get; set; }

    [Column]
    public int ContractAdditiveId { get; set; }

    [Column]
    public int ContractAdditiveLineId { get; set; }

    /// <summary>
    /// Copied onto each apportionment by SetInstallmentIdentifields.
    /// </summary>
    [Column]
    public int LineNum { get; set; }

    [Column]
    public string ItemCode { get; set; }

    [Column]
    public string ItemName { get; set; }

    [Column]
    public string MeasureUnitId { get; set; }

    /// <summary>
    /// Validate requires ByValue for recurrence billing, ValidBillingCalculation ties it to the
    /// calculation type, and SetFieldsByCalculationType overwrites it for some calculation types.
    /// </summary>
    [Column]
    public int MeasurementById { get; set; }

    /// <summary>
    /// Together with PriceUnit this gives LineTotal; it may never drop below
    /// InicialBalanceQuantity.
    /// </summary>
    [Column]
    public decimal Quantity { get; set; }

    [Column]
    public decimal PriceUnit { get; set; }

    /// <summary>
    /// Overwritten with Quantity × PriceUnit by ContractLinePropertyChanged, e.g. 4 × 25.50 =
    /// 102.00.
    /// </summary>
    [Column]
    public decimal LineTotal { get; set; }

    /// <summary>
    /// The initially measured units; ContractLinePropertyChanged derives it from InicialBalance and
    /// PriceUnit and then derives InicialBalance back from it.
    /// </summary>
    [Column]
    public decimal InicialBalanceQuantity { get; set; }

    [Column]
    public decimal InicialBalance { get; set; }

    /// <summary>
    /// Units still to bill; UpdateBalanceLine computes it and ChangeLineAfterDeduce replaces it.
    /// </summary>
    [Column]
    public decimal QuantityBalance { get; set; }

    /// <summary>
    /// Amount still to bill; HasBalance and IsValidLineToReadjust need it above zero, and
    /// VerifyTotalInstallments compares installment sums against it.
    /// </summary>
    [Column]
    public decimal LineTotalBalance { get; set; }

    /// <summary>
    /// Subtracted from LineTotal to give TaxCalcBase.
    /// </summary>
    [Column]
    public decimal Guarantee { get; set; }

    /// <summary>
    /// Default for any apportionment whose Usages is zero.
    /// </summary>
    [Column]
    public int UsageId { get; set; }

    [Column]
    public int BillingType { get; set; }

    [Column]
    public string ApportionmentEffectiveId { get; set; }

    [Column]
    public int SlpCode { get; set; }

    /// <summary>
    /// For line-value billing it multiplies the balances and the initial-measurement limits, and
    /// RefreshInstallments replaces it with the number of installments built; calculation billing
    /// requires it to be zero.
    /// </summary>
    [Column]
    public int InstallmentsTotal { get; set; }

    [Column]
    public int RecurrenceType { get; set; }

    /// <summary>
    /// Seeds the first installment's due date; ValidDueDateBase rejects DateTime.MinValue, and
    /// line-value installment generation stops without it.
    /// </summary>
    [Column]
    public DateTime DueDateBase { get; set; }

    /// <summary>
    /// For line-value billing, installments are generated only while their due date falls on or
    /// before this date.
    /// </summary>
    [Column]
    public DateTime? BirthdayDate { get; set; }

    /// <summary>
    /// Read through IsLibered and IsLiberated.
    /// </summary>
    [Column]
    public bool Liberated { get; set; }

    [Column]
    public string Notes { get; set; }

    /// <summary>
    /// A percentage: 12.5 means 12.5 %, and RefreshTaxBase divides it by 100.
    /// </summary>
    [Column]
    public decimal TaxRate { get; set; }

    [Column]
    public decimal TaxBase { get; set; }

    [Column]
    public decimal TaxCalcBase { get; set; }

    [Column]
    public decimal QuantityHired { get; set; }

    [Column]
    public string OcrCode { get; set; }

    [Column]
    public string OcrCode2 { get; set; }

    [Column]
    public string OcrCode3 { get; set; }

    [Column]
    public string OcrCode4 { get; set; }

    [Column]
    public string OcrCode5 { get; set; }

    [Column]
    public int TreeType { get; set; }

    [Column]
    public int QuotationLineNum { get; set; }

    [Column]
    public int GroupNum { get; set; }

    /// <summary>
    /// Default for apportionments that have no warehouse of their own.
    /// </summary>
    [Column]
    public string WhsCode { get; set; }

    [Column]
    public bool Delivered { get; set; }

    [Column]
    public string PrjCode { get; set; }

    [Column]
    public int FinancialIndexId { get; set; }

    [Column]
    public bool Readjusted { get; set; }

    [Column]
    public string Segment { get; set; }

    [Column]
    public decimal ParticipationPercent { get; set; }

    [Column]
    public bool ByParticipation { get; set; }

    [Column]
    public int ContractLineRefId { get; set; }

    [Column]
    public int DocumentLineSheetId { get; set; }

    [Column]
    public DateTime? DateBillingBase { get; set; }

    [Column]
    public int DisagreedStatusId { get; set; }

    [Column]
    public int LineProcessType { get; set; }

    [Column]
    public int ReadjustmentValueType { get; set; }

    [Column]
    public int UseListItems { get; set; }

    [Column]
    public int DueDateBaseDay { get; set; }

    [Column]
    public int DateBillingBaseDay { get; set; }

    /// <summary>
    /// Ids with no named member of CalculationTypeEnum count as user-defined calculation types
    /// (IsCalculationTypeManual).
    /// </summary>
    [Column]
    public int CalculationTypeId { get; set; }

    /// <summary>
    /// Must be informed when the line is billed by calculation (last check of
    /// ValidBillingCalculation).
    /// </summary>
    [Column]
    public DateTime? ReferenceDate { get; set; }

    /// <summary>
    /// Allowed only on customer contracts and not with the Report calculation type; it is required
    /// for MinimumValue with installment billing, for ChargeNegativeBalance and for the guaranteed
    /// minimum value.
    /// </summary>
    [Column]
    public bool Guaranteed { get; set; }

    [Column]
    public int GuaranteedSeq { get; set; }

    /// <summary>
    /// Allowed only on customer contracts for guaranteed lines that are not billed by measurement;
    /// when set, it also rules out expression parameters and negotiated limits.
    /// </summary>
    [Column]
    public bool ChargeNegativeBalance { get; set; }

    [Column]
    public bool Prorated { get; set; }

    [Column]
    public decimal ProratedBaseValue { get; set; }

    [Column]
    public int SaleRepRangeType { get; set; }

    [Column]
    public int SaleReportValueSource { get; set; }

    /// <summary>
    /// The cast is unchecked both ways, so a stored number with no named member comes back as an
    /// unnamed enum value and matches none of the Is… predicates.
    /// </summary>
    public SaleReportValueSourceEnum SaleReportValueSourceEnum
    {
        get => (SaleReportValueSourceEnum)SaleReportValueSource;
        set => SaleReportValueSource = (int)value;
    }

    [Column]
    public decimal SaleReportValueBase { get; set; }

    [Column]
    public int ProductPriceSource { get; set; }

    [Column]
    public int GuaranteedMinimumType { get; set; }

    [Column]
    public decimal DistributionPercent { get; set; }

    [Column]
    public int CondominiumIndexTypeId { get; set; }

    public CondominiumIndexTypeEnum CondominiumIndexTypeEnum
    {
        get => (CondominiumIndexTypeEnum)CondominiumIndexTypeId;
        set => CondominiumIndexTypeId = (int)value;
    }

    [Column]
    public decimal GrossUpPercent { get; set; }

    [Column]
    public decimal MonthlyLimit { get; set; }

    [Column]
    public bool HasParticipation { get; set; }

    // Propriedades NOT COLUMN (Lógica/Transiente)
    /// <summary>
    /// What the contract screens show beside the codes: the item (with its units), the names of
    /// the source, measurement type, usage, billing type, sales employee, project, financial
    /// index, recurrence, warehouse and cost centre.
    /// </summary>
    [NotColumn]
    public ContractOne.Domain.BusinessOne.Items.Item? Item { get; set; }
    [NotColumn]
    public string? Source { get; set; }
    [NotColumn]
    public string? SourceDesc { get; set; }
    [NotColumn]
    public string? MeasurementBy { get; set; }
    [NotColumn]
    public string? MeasurementByIdDesc { get; set; }
    [NotColumn]
    public string? UsageName { get; set; }
    [NotColumn]
    public string? BillingTypeDesc { get; set; }
    [NotColumn]
    public string? SlpNameDesc { get; set; }
    [NotColumn]
    public string? PrjCodeDesc { get; set; }
    [NotColumn]
    public string? FinancialIndexDesc { get; set; }
    [NotColumn]
    public string? RecurrenceTypeDesc { get; set; }
    [NotColumn]
    public string? WhsCodeDesc { get; set; }
    [NotColumn]
    public string? OcrCodeDesc { get; set; }

    /// <summary>
    /// These wrappers are not stored themselves; setting one writes the integer column underneath,
    /// and that column is what gets persisted.
    /// </summary>
    [NotColumn]
    public LineSourceNum SourceEnum
    {
        get => (LineSourceNum)SourceId;
        set => SourceId = (int)value;
    }

    [NotColumn]
    public MeasurementByEnum MeasurementByEnum
    {
        get => (MeasurementByEnum)MeasurementById;
        set => MeasurementById = (int)value;
    }

    [NotColumn]
    public BillingTypeEnum BillingTypeEnum
    {
        get => (BillingTypeEnum)BillingType;
        set => BillingType = (int)value;
    }

    [NotColumn]
    public RecurrenceTypeEnum RecurrenceTypeEnum
    {
        get => (RecurrenceTypeEnum)RecurrenceType;
        set => RecurrenceType = (int)value;
    }

    [NotColumn]
    public DisagreementContractTypeEnum DisagreedStatusEnum
    {
        get => (DisagreementContractTypeEnum)DisagreedStatusId;
        set => DisagreedStatusId = (int)value;
    }

    [NotColumn]
    public LineProcessTypeEnum LineProcessTypeEnum
    {
        get => (LineProcessTypeEnum)LineProcessType;
        set => LineProcessType = (int)value;
    }

    [NotColumn]
    public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
    {
        get => (ReadjustmentValueTypeEnum)ReadjustmentValueType;
        set => ReadjustmentValueType = (int)value;
    }

    [NotColumn]
    public CalculationTypeEnum CalculationTypeEnum
    {
        get => (CalculationTypeEnum)CalculationTypeId;
        set => CalculationTypeId = (int)value;
    }

    [NotColumn]
    public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
    {
        get => (SaleRepRangeTypeEnum)SaleRepRangeType;
        set => SaleRepRangeType = (int)value;
    }

    [NotColumn]
    public ProductPriceSourceEnum ProductPriceSourceEnum
    {
        get => (ProductPriceSourceEnum)ProductPriceSource;
        set => ProductPriceSource = (int)value;
    }

    [NotColumn]
    public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
    {
        get => (GuaranteedMinimumTypeEnum)GuaranteedMinimumType;
        set => GuaranteedMinimumType = (int)value;
    }

    [NotColumn]
    public List<UserFieldD> UserFieldsTemp { get; set; }

    /// <summary>
    /// The line's user fields and their values, items and sales-report ranges as the contract
    /// services fill them to save with the line (as the older ContractLine copy carries them).
    /// </summary>
    [NotColumn]
    public List<ContractOne.Domain.Sbo.UserDataDefinitions.UserFieldD> UserFields { get; set; } = [];
    [NotColumn]
    public Dictionary<string, object> UserFieldColumns { get; set; } = new Dictionary<string, object>();
    [NotColumn]
    public List<ContractOne.Domain.Services.Measurements.ContractLineItem> LineItems { get; set; } = [];
    [NotColumn]
    public List<ContractLineSaleRepRange> SaleRepRanges { get; set; } = [];

    [NotColumn]
    public ItemToBillDTO? ItemToBillDTO { get; set; }

    // Métodos de Validação

    /// <summary>
    /// Runs every check and gathers all messages instead of stopping at the first, so the caller
    /// sees every problem at once: the initial balance (quantity not negative, amount not negative
    /// and not above the line total) and, for recurrence lines, the birthday date and the
    /// measurement by value.
    /// </summary>
    public Exeptions.Exceptions Validate()
    {
        // Nothing is thrown here: an empty collection means every check passed, unlike the Valid…
        // methods, which stop at the first failure.
        var exceptions = new Exeptions.Exceptions();
        if (InicialBalanceQuantity < 0)
            exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.InitialBalancyQuantityIsNotEqualsZero)));
        if (InicialBalance < 0)
            exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.InicialBalanceIsNotNevativeNumber)));
        if (InicialBalance > LineTotal)
            exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.InitialBalanceIsNotBiggerThenLineTotal)));
        if (BillingTypeEnum == BillingTypeEnum.Recurrence)
        {
            if (BirthdayDate == DateTime.MinValue)
                exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.BirthdayLineNotInformed)));
            // Compares the raw id with the ByValue member cast to int, which is equivalent to
            // IsMeasurementByValue.
            if (MeasurementById != (int)Measurements.MeasurementByEnum.ByValue)
                exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(MessageSystem.ForRecurringBillingOnlyValueMeasurementTypeAllowed)));
        }
        return exceptions;
    }

    /// <summary>
    /// Gives the installments and apportionments the line's keys and the contract's partner;
    /// apportionment values left empty are filled from the line.
    /// </summary>
    public void SetInstallmentIdentifields(Contract contract)
    {
        // The contract argument is dereferenced for each installment, so it has to be non-null
        // whenever the list is not empty.
        Installments.ForEach(c =>
        {
            c.ContractId = ContractId;
            c.ContractLineId = Id;
            c.CardName = contract.CardName;
            c.CardCode = contract.CardCode;
        });

        // Keys and PriceUnit are always overwritten; the other fields are filled only when unset,
        // where zero or an empty string means unset. The defaults come from the balances rather
        // than the totals: an apportionment with Quantity 0 on a line with QuantityBalance 30 gets
        // 30, while Quantity 5 stays 5.
        Apportionments.ForEach(c =>
        {
            c.ContractLineId = Id;
            c.ContractId = ContractId;
            c.LineNum = LineNum;
            c.PriceUnit = PriceUnit;
            c.Usages = c.Usages == 0 ? UsageId : c.Usages;
            c.Quantity = c.Quantity == 0 ? QuantityBalance : c.Quantity;
            c.Value = c.Value == 0 ? LineTotalBalance : c.Value;
            c.WhsCode = string.IsNullOrEmpty(c.WhsCode) ? WhsCode : c.WhsCode;
            c.ItemCode = string.IsNullOrEmpty(c.ItemCode) ? ItemCode : c.ItemCode;
            c.ItemName = string.IsNullOrEmpty(c.ItemName) ? ItemName : c.ItemName;
        });
    }

    /// <summary>
    /// The line's balance after a balance movement: what the movement left.
    /// </summary>
    public void ChangeLineAfterDeduce(ContractLineBalances.ContractLineBalance contractLineBalance)
    {
        // Replaces the balances rather than subtracting from them: a balance with Quantity 7 and
        // Amount 350 leaves the line at exactly 7 and 350.
        QuantityBalance = contractLineBalance.Quantity;
        LineTotalBalance = contractLineBalance.Amount;
    }

    public void ValidDueDateBase()
    {
        // DateTime.MinValue is default(DateTime), so a DueDateBase that was never assigned fails
        // here.
        if (DueDateBase == DateTime.MinValue)
            throw new Exception(LanguageExtension.i18n("Vencimento base não informado"));
    }

    private void ValidBillingInstallment()
    {
        if (IsBillingByContract() || IsBillingByLineValue())
        {
            if (!Installments.Any())
                throw new Exception(LanguageExtension.i18n(
                    "Parcelas não definidas para tipo de faturamento selecionado no item {0}", new object[] { ItemName }));
        }
    }

    public void VerifyTotalInstallments(decimal totalInstallments)
    {
        // An exact decimal comparison against the balance rounded to six places, so the caller's
        // sum must match to the last digit: a balance of 1000.0000004 becomes 1000.000000, and
        // installments summing to 999.99 fail.
        if (totalInstallments != Math.Round(LineTotalBalance, 6))
            throw new Exception(LanguageExtension.i18n("Acumulado do total de parcelas é diferente do valor do item"));
    }

    public void ValidReadjustmentValueType(bool setNone)
    {
        // Every billing type other than recurrence and measured installment, including none, must
        // leave the readjustment value type at None. With setNone the field is reset before the
        // throw, so calling again with the same line passes.
        if (!IsBillingByLineValue() && !IsReadjustmentValueTypeNone())
        {
            if (setNone) ReadjustmentValueTypeEnum = ReadjustmentValueTypeEnum.None;
            throw new Exception(LanguageExtension.i18n(
                "Tipo do valor do reajuste não deve ser informado quando tipo de faturamento não for recorrente."));
        }
    }

    public void ValidInitialBalance(decimal initialBalance)
    {
        // The limit depends on the billing type; see GetBalanceToValidMsrInitial.
        var initialBalanceLimit = GetBalanceToValidMsrInitial();
        if (initialBalance > initialBalanceLimit)
            throw new Exception(
                LanguageExtension.i18n("Valor da medição inicial não pode ser superior ao saldo da linha"));
    }

    public void ValidInitialBalanceQuantity(decimal initialBalanceQuantity)
    {
        var initialBalanceQuantityLimit = GetQuantityBalanceToValidMsrInitial();
        if (initialBalanceQuantity > initialBalanceQuantityLimit)
            throw new Exception(
                LanguageExtension.i18n("Quantidade da medição inicial não pode ser superior ao saldo quantidade da linha"));
    }

    public decimal GetBalanceToValidMsrInitial()
    {
        // Measurement and Installment allow one LineTotal, while the line-value types allow the
        // total over all installments, e.g. 500 × 12 = 6000. Any other billing type yields zero,
        // so any positive initial value fails ValidInitialBalance.
        return BillingTypeEnum switch
        {
            BillingTypeEnum.Measurement => LineTotal,
            BillingTypeEnum.Installment => LineTotal,
            BillingTypeEnum.Recurrence => LineTotal * InstallmentsTotal,
            BillingTypeEnum.MeasuredInstallment => LineTotal * InstallmentsTotal,
            _ => decimal.Zero
        };
    }

    public decimal GetQuantityBalanceToValidMsrInitial()
    {
        // Mirrors GetBalanceToValidMsrInitial in units: 10 units over 12 installments allow 120,
        // and unlisted billing types allow nothing.
        return BillingTypeEnum switch
        {
            BillingTypeEnum.Measurement => Quantity,
            BillingTypeEnum.Installment => Quantity,
            BillingTypeEnum.Recurrence => Quantity * InstallmentsTotal,
            BillingTypeEnum.MeasuredInstallment => Quantity * InstallmentsTotal,
            _ => decimal.Zero
        };
    }

    public bool IsSourceAdditive()
    {
        // Either marker makes the line additive, so a line with an additive id counts even when
        // SourceId says otherwise.
        return SourceEnum == LineSourceNum.Additive || ContractAdditiveId != 0;
    }

    public bool IsLibered()
    {
        return Liberated;
    }

    /// <summary>
    /// The name the contract and measurement services use.
    /// </summary>
    public bool IsLiberated() => IsLibered();

    public bool HasBalance()
    {
        // Strictly above zero: a zero or negative balance counts as no balance.
        return LineTotalBalance > 0;
    }

    private bool IsFirstDateLessOrEqualThanLastDate(DateTime firstDate, DateTime lastDate)
    {
        return firstDate.Date <= lastDate.Date;
    }

    public bool IsDisagreementNone()
    {
        return DisagreedStatusEnum == DisagreementContractTypeEnum.None;
    }

    public bool IsDisagreementParcial()
    {
        return DisagreementContractTypeEnum.Parcial == DisagreedStatusEnum;
    }

    public bool IsDisagreementTotal()
    {
        return DisagreementContractTypeEnum.Total == DisagreedStatusEnum;
    }

    public bool IsDisagreementConclusion()
    {
        return DisagreementContractTypeEnum.Conclusion == DisagreedStatusEnum;
    }

    public bool IsDisagreementTotalOrConclusion()
    {
        var isTotal = IsDisagreementTotal();
        var isConclusion = IsDisagreementConclusion();
        return isTotal || isConclusion;
    }

    public bool IsDisagreementParcialOrNone()
    {
        var isParcial = IsDisagreementParcial();
        var isNone = IsDisagreementNone();
        return isParcial || isNone;
    }

    private bool InstallmentsIsGreaterOne()
    {
        return InstallmentsTotal > 1;
    }

    public bool IsNoRecurrence()
    {
        return RecurrenceTypeEnum == RecurrenceTypeEnum.NoRecurrence;
    }

    public bool IsToBilling()
    {
        // Compares against the zero value, so any other billing value, named or not, counts as
        // billed.
        return BillingTypeEnum != 0;
    }

    public bool IsBillingByMeasurement()
    {
        return BillingTypeEnum.Measurement == BillingTypeEnum;
    }

    public bool IsBillingByContract()
    {
        return BillingTypeEnum.Installment == BillingTypeEnum;
    }

    public bool IsBillingByCalculation()
    {
        return BillingTypeEnum.Calculation == BillingTypeEnum;
    }

    public bool IsBillingByRecurrence()
    {
        return BillingTypeEnum.Recurrence == BillingTypeEnum;
    }

    public bool IsBillingByMeasuredInstallment()
    {
        return BillingTypeEnum.MeasuredInstallment == BillingTypeEnum;
    }

    public bool IsBillingByLineValue()
    {
        // These two types bill per period from LineTotal: balances are multiplied by
        // InstallmentsTotal and installments are generated by date up to BirthdayDate.
        return IsBillingByRecurrence() || IsBillingByMeasuredInstallment();
    }

    public bool IsSaleRepRangeTypeNone()
    {
        return SaleRepRangeTypeEnum == SaleRepRangeTypeEnum.None;
    }

    public bool IsSaleRepRangeTypeOneValueRange()
    {
        return SaleRepRangeTypeEnum.OneValueRange == SaleRepRangeTypeEnum;
    }

    public bool IsSaleRepRangeTypeEachValueRange()
    {
        return SaleRepRangeTypeEnum.EachValueRange == SaleRepRangeTypeEnum;
    }

    public bool IsSaleRepValueSourceNone()
    {
        return SaleReportValueSourceEnum == SaleReportValueSourceEnum.None;
    }

    public bool IsSaleRepValueSourcePercAboutSaleReport()
    {
        return SaleReportValueSourceEnum.PercentageAboutSaleReport == SaleReportValueSourceEnum;
    }

    public bool IsSaleRepValueSourceFixedValue()
    {
        return SaleReportValueSourceEnum.FixedValue == SaleReportValueSourceEnum;
    }

    public bool IsSaleRepValueSourceHighestValue()
    {
        return SaleReportValueSourceEnum.HighestValue == SaleReportValueSourceEnum;
    }

    /// <summary>
    /// These overloads test the value passed in rather than the line's own SaleReportValueSource.
    /// </summary>
    public bool IsSaleRepValueSourceNone(SaleReportValueSourceEnum valueSource)
    {
        return valueSource == SaleReportValueSourceEnum.None;
    }

    public bool IsSaleRepValueSourcePercAboutSaleReport(SaleReportValueSourceEnum valueSource)
    {
        return SaleReportValueSourceEnum.PercentageAboutSaleReport == valueSource;
    }

    public bool IsSaleRepValueSourceFixedValue(SaleReportValueSourceEnum valueSource)
    {
        return SaleReportValueSourceEnum.FixedValue == valueSource;
    }

    public bool IsSaleRepValueSourceHighestValue(SaleReportValueSourceEnum valueSource)
    {
        return SaleReportValueSourceEnum.HighestValue == valueSource;
    }

    public bool IsNotMeasurementByQuantity()
    {
        return MeasurementByEnum != MeasurementByEnum.ByQuantity;
    }

    public bool IsMeasurementByValue()
    {
        return MeasurementByEnum.ByValue == MeasurementByEnum;
    }

    public bool IsMeasurementByQuantity()
    {
        return MeasurementByEnum.ByQuantity == MeasurementByEnum;
    }

    public bool IsPriceGuarantee()
    {
        return LineProcessTypeEnum == LineProcessTypeEnum.PriceGuarantee;
    }

    public bool IsPriceList()
    {
        return ReadjustmentValueTypeEnum == ReadjustmentValueTypeEnum.PriceList;
    }

    public bool IsReadjustmentValueTypeNone()
    {
        return ReadjustmentValueTypeEnum == ReadjustmentValueTypeEnum.None;
    }

    public bool IsValidLineToReadjust()
    {
        // Price-guarantee lines are never readjusted, and a line with nothing left to bill is
        // skipped.
        return !IsPriceGuarantee() && LineTotalBalance > 0;
    }

    public bool IsCondominiumIndexTypeNone()
    {
        return CondominiumIndexTypeEnum == CondominiumIndexTypeEnum.None;
    }

    public bool IsCondominiumIndexTypeCommonCharges()
    {
        return CondominiumIndexTypeEnum.CommonCharges == CondominiumIndexTypeEnum;
    }

    public bool IsCondominiumIndexTypeCondominiumFee()
    {
        return CondominiumIndexTypeEnum.CondominiumFee == CondominiumIndexTypeEnum;
    }

    public void SetInitialBalanceZero()
    {
        // Both initial fields end at zero; SetFieldsBillingByCalculation relies on this because
        // ValidBillingCalculation rejects any initial measurement.
        decimal zero;
        InicialBalanceQuantity = zero = 0;
        InicialBalance = zero;
    }

    public bool IsCalculationTypeNone()
    {
        return CalculationTypeEnum.None.Equals(CalculationTypeEnum);
    }

    public bool IsCalculationTypeSpreadSheet()
    {
        return CalculationTypeEnum.SpreadSheet.Equals(CalculationTypeEnum);
    }

    public bool IsCalculationTypeExpression()
    {
        return CalculationTypeEnum.Expression.Equals(CalculationTypeEnum);
    }

    public bool IsCalculationTypeReport()
    {
        return CalculationTypeEnum.Report.Equals(CalculationTypeEnum);
    }

    public bool IsCalculationTypeExpApportionment()
    {
        return CalculationTypeEnum.ExpenseApportionment.Equals(CalculationTypeEnum);
    }

    public bool IsCalculationTypeMinimumValue()
    {
        return CalculationTypeEnum.MinimumValue.Equals(CalculationTypeEnum);
    }

    public bool IsCalculationTypeDistributionInvestor()
    {
        return CalculationTypeEnum.DistributionInvestor.Equals(CalculationTypeEnum);
    }

    public bool IsProductPriceSourceNone()
    {
        return ProductPriceSourceEnum.None.Equals(ProductPriceSourceEnum);
    }

    public bool IsProductPriceSourceCalculationFactor()
    {
        return ProductPriceSourceEnum.CalculationFactor.Equals(ProductPriceSourceEnum);
    }

    public bool IsProductPriceSourceAreaTotal()
    {
        return ProductPriceSourceEnum.AreaTotal.Equals(ProductPriceSourceEnum);
    }

    public bool CanUseExpressionParam()
    {
        var isBillingByCalculation = IsBillingByCalculation();
        var isCalculationTypeExpression = IsCalculationTypeExpression();
        // All three conditions must hold; ValidNegotiatedLimit uses this as its gate as well.
        return isBillingByCalculation && isCalculationTypeExpression && !ChargeNegativeBalance;
    }

    public bool IsGuaranteedMinimumTypeNone()
    {
        return GuaranteedMinimumTypeEnum.None.Equals(GuaranteedMinimumTypeEnum);
    }

    public bool IsGuaranteedMinimumTypeMinimumValue()
    {
        return GuaranteedMinimumTypeEnum.MinimumValue.Equals(GuaranteedMinimumTypeEnum);
    }

    public void SetFieldsBillingByCalculation()
    {
        // Lines not billed by calculation are left untouched. The values set here are the ones
        // ValidBillingCalculation demands: no installment count, no initial measurement and a
        // recurrence other than NoRecurrence.
        if (!IsBillingByCalculation()) return;
        SetInitialBalanceZero();
        InstallmentsTotal = 0;
        RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
    }

    public void SetFieldsByCalculationType()
    {
        // Keeps MeasurementBy in line with what ValidBillingCalculation requires for these types:
        // SpreadSheet needs quantity, while Report and Expression need value. Any other type,
        // user-defined ids included, leaves it as it is.
        switch (CalculationTypeEnum)
        {
            case CalculationTypeEnum.None:
                break;
            case CalculationTypeEnum.SpreadSheet:
                MeasurementByEnum = MeasurementByEnum.ByQuantity;
                break;
            case CalculationTypeEnum.Report:
            case CalculationTypeEnum.Expression:
                MeasurementByEnum = MeasurementByEnum.ByValue;
                break;
        }
    }

    public void ValidCalculationType(bool setNone)
    {
        // Installment billing with MinimumValue is the one pairing of a calculation type with
        // non-calculation billing that can pass, and only on a guaranteed line; every other
        // combination goes to the else branch.
        if (IsBillingByContract() && IsCalculationTypeMinimumValue())
        {
            if (!Guaranteed)
            {
                if (setNone) CalculationTypeEnum = CalculationTypeEnum.None;
                throw new Exception(LanguageExtension.i18n(
                    "Tipo de cálculo \"Valor Mínimo\" disponível apenas para faturamento parcelado e garantido."));
            }
        }
        else
        {
            // The description is read before any reset, so the third message names the type that
            // was rejected.
            var calculationTypeDesc = GetCalculationTypeDesc();
            if (IsBillingByCalculation() && IsCalculationTypeMinimumValue())
            {
                if (setNone) CalculationTypeEnum = CalculationTypeEnum.None;
                throw new Exception(LanguageExtension.i18n(
                    "Tipo de cálculo \"Valor Mínimo\" disponível apenas para faturamento parcelado."));
            }

            // For example, installment billing with the Expression type reaches this check and
            // throws, and so does measurement billing with any type other than None.
            if (!IsBillingByCalculation() && !IsCalculationTypeNone())
            {
                if (setNone) CalculationTypeEnum = CalculationTypeEnum.None;
                throw new Exception(LanguageExtension.i18n(
                    "Tipo de cálculo {0} disponível apenas para faturamento calculado.", new object[] { calculationTypeDesc }));
            }
        }
    }

    public bool CanUseSaleRepRange()
    {
        // Report under calculation billing qualifies, and so does any user-defined calculation id,
        // whatever the billing type.
        if (IsBillingByCalculation() && IsCalculationTypeReport()) return true;
        return IsCalculationTypeManual();
    }

    public bool IsCalculationTypeManual()
    {
        // Any id with a named member, None included, counts as a system type; an undefined id
        // counts as manual.
        var isSystem = Enum.IsDefined(typeof(CalculationTypeEnum), CalculationTypeId);
        return !isSystem;
    }

    public void ValidSaleRepType()
    {
        // A line with no range type always passes.
        if (!IsSaleRepRangeTypeNone() && !CanUseSaleRepRange())
            throw new Exception(LanguageExtension.i18n(
                "Tipo de intervalo de valor disponível apenas para itens faturados por \"Cálculo\" e tipo de cálculo \"Informativo de Venda\" ou definido pelo usuário."));
    }

    public void ValidNegotiatedLimit(bool isCustomerContract)
    {
        // A null or empty negotiation list skips both checks; the customer-contract check runs
        // before the calculation check.
        if (Negotiations != null && Negotiations.Any())
        {
            if (!isCustomerContract)
                throw new Exception(
                    LanguageExtension.i18n("Definição de limite negociado disponível apenas para contratos de cliente."));

            if (!CanUseExpressionParam())
                throw new Exception(LanguageExtension.i18n(
                    "Definição de limite negociado permitido apenas para faturamento calculado, com tipo de cálculo expressão e que não cobre saldo negativo"));
        }
    }

    public void ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum guaranteedMinimumTypeEnum,
        bool isCustomerContract)
    {
        // Tests the value passed in rather than the line's GuaranteedMinimumType, so a caller can
        // check a choice before storing it.
        if (GuaranteedMinimumTypeEnum.MinimumValue.Equals(guaranteedMinimumTypeEnum))
        {
            if (!isCustomerContract)
                throw new Exception(LanguageExtension.i18n(
                    "Garantido mínimo (Valor mínimo) disponível apenas para contratos de cliente."));

            var isBillByCalc = IsBillingByCalculation();
            var isCalcTypeExpress = IsCalculationTypeExpression();
            if (!isBillByCalc || !isCalcTypeExpress || !Guaranteed)
                throw new Exception(LanguageExtension.i18n(
                    "Garantido mínimo (Valor mínimo) disponível apenas para faturamento calculado e tipo de cálculo expressão garantido."));
        }
    }

    public void ValidCalculationTypeFromSystem(bool isProviderContract)
    {
        // Only provider contracts are restricted; CalculationType.IsFromSystem decides which ids
        // count as system types.
        if (isProviderContract && !CalculationType.IsFromSystem(CalculationTypeId))
            throw new Exception(
                LanguageExtension.i18n("Tipo de cálculo criado pelo usuário disponível apenas para contratos de cliente."));
    }

    public void ValidBillingCalculation(bool isCustomerContract)
    {
        // Lines not billed by calculation pass at once; after this the checks run in order and
        // throw at the first failure.
        if (!IsBillingByCalculation()) return;
        // Both the count and the list must be empty, so clearing only one of them still fails.
        if (0.Equals(InstallmentsTotal) == false || Installments.Any())
            throw new Exception(LanguageExtension.i18n("Faturamento por cálculo não pode ter parcelas"));
        if (decimal.Zero.Equals(InicialBalance) == false || decimal.Zero.Equals(InicialBalanceQuantity) == false)
            throw new Exception(LanguageExtension.i18n("Faturamento por cálculo não pode ter medição inicial"));
        if (IsNoRecurrence()) throw new Exception(LanguageExtension.i18n("Faturamento por cálculo deve conter recorrência"));
        if (IsCalculationTypeNone())
            throw new Exception(
                LanguageExtension.i18n("É necessário informar tipo de cálculo quando faturamento for calculado."));
        // SpreadSheet needs quantity measurement and a non-zero price.
        if (IsCalculationTypeSpreadSheet())
        {
            if (!IsMeasurementByQuantity())
                throw new Exception(LanguageExtension.i18n(
                    "É necessário informar tipo de medição [Quantidade] quando tipo de cálculo for [Planilha]"));
            if (decimal.Zero.Equals(PriceUnit))
                throw new Exception(
                    LanguageExtension.i18n("É necessário informar preço quando tipo de cálculo for planilha."));
        }

        // Expression needs value measurement and a non-zero price.
        if (IsCalculationTypeExpression())
        {
            if (!IsMeasurementByValue())
                throw new Exception(LanguageExtension.i18n(
                    "É necessário informar tipo de medição [Valor] quando tipo de cálculo for [Expressão]"));
            if (decimal.Zero.Equals(PriceUnit))
                throw new Exception(
                    LanguageExtension.i18n("É necessário informar preço quando tipo de cálculo for expressão."));
        }

        // Report needs value measurement and a quantity above zero; its price is not checked.
        if (IsCalculationTypeReport())
        {
            if (!IsMeasurementByValue())
                throw new Exception(LanguageExtension.i18n(
                    "É necessário informar tipo de medição [Valor] quando tipo de cálculo for [Informativo de Venda]"));
            if (Quantity <= 0)
                throw new Exception(LanguageExtension.i18n(
                    "É necessário informar quantidade quando tipo de cálculo for informativo de venda."));
        }

        // Expense apportionment is allowed only on customer contracts and needs value measurement.
        if (IsCalculationTypeExpApportionment())
        {
            if (!isCustomerContract)
                throw new Exception(LanguageExtension.i18n(
                    "Tipo de cálculo [Rateio de Despesas] disponível apenas para contratos de cliente"));
            if (!IsMeasurementByValue())
                throw new Exception(LanguageExtension.i18n(
                    "É necessário informar tipo de medição [Valor] quando tipo de cálculo for [Rateio de Despesas]"));
        }

        if (DateTime.MinValue.Equals(ReferenceDate))
            throw new Exception(LanguageExtension.i18n(
                "É necessário informar vigência inicial quando o tipo de faturamento for cálculo"));
    }

    public void ValidGuaranteedFields(bool isCustomerContract)
    {
        if (Guaranteed)
        {
            // The customer-contract check comes first, so a provider contract reports that error
            // even when the calculation type is also disallowed.
            if (!isCustomerContract) throw new Exception(LanguageExtension.i18n("Linha garantida disponível apenas para contratos de cliente."));
            if (IsCalculationTypeReport())
                throw new Exception(LanguageExtension.i18n(
                    "Linha com tipo de cálculo \"Informativo de Venda\" não pode ser \"Garantida\""));
        }
    }

    public void ValidChargeNegativeBalance(bool isCustomerContract)
    {
        // All three conditions apply together: a customer contract, a guaranteed line and a
        // billing type other than measurement.
        if (ChargeNegativeBalance)
        {
            if (!isCustomerContract)
                throw new Exception(
                    LanguageExtension.i18n("Parâmetro \"Cobrar saldo negativo\" disponível apenas para contratos de cliente."));
            if (!Guaranteed)
                throw new Exception(LanguageExtension.i18n(
                    "Parâmetro \"Cobrar saldo negativo\" permitido apenas para itens garantidos"));
            if (IsBillingByMeasurement())
                throw new Exception(LanguageExtension.i18n(
                    "Parâmetro \"Cobrar saldo negativo\" não é permitido para itens faturados por medição"));
        }
    }

    /// <summary>
    /// Set from the settings where the line is edited; not stored.
    /// </summary>
    [NotColumn]
    public bool CalcDaysProratedFromLastInst { get; set; }

    public void ContractLinePropertyChanged()
    {
        // The order matters because each step reads what the earlier ones wrote: the quantity
        // check runs first, then LineTotal is recomputed before the tax, the balances and the
        // installment values use it.
        CheckQuantityLessInitialBalanceQuantity();
        LineTotal = Quantity * PriceUnit;

        RefreshTaxBase();
        // UpdateBalanceLine reads InicialBalance as it was on entry, before the initial
        // measurement is recomputed below.
        UpdateBalanceLine();
        UpdateInstallmentsValue();

        // A round trip from amount to units and back to amount: InicialBalance 100 with PriceUnit
        // 30 gives 3.333333 units and then an InicialBalance of 99.99999.
        CheckIfValueLessZero(InicialBalance);
        UpdateInicialBalanceQuantity();
        CheckIfValueLessZero(InicialBalanceQuantity);
        UpdateInicialBalance();

        // Rebuilds the schedule when enough fields are informed; the boolean result is ignored
        // here.
        RefreshInstallments();
    }

    private void UpdateInicialBalance()
    {
        // A positive initial quantity with no price cannot be turned into an amount.
        if (InicialBalanceQuantity > 0 && PriceUnit == 0)
            throw new Exception("Preço unitário não pode ser zero.");

        InicialBalance = InicialBalanceQuantity * PriceUnit;
    }

    private void UpdateInicialBalanceQuantity()
    {
        if (InicialBalance > 0 && PriceUnit == 0)
            throw new Exception("Preço unitário não pode ser zero.");

        // When the price is zero at this point, the earlier check has already forced
        // InicialBalance to be zero, so the quantity is zero too.
        InicialBalanceQuantity = PriceUnit > 0 ? Math.Round(InicialBalance / PriceUnit, 6) : 0;
    }

    private static void CheckIfValueLessZero(decimal decimalValue)
    {
        if (decimalValue < 0)
            throw new Exception("Valor Negativo não é permitido");
    }

    private void CheckQuantityLessInitialBalanceQuantity()
    {
        // Equal values pass; the quantity may fall only as far as what has already been measured.
        if (Quantity < InicialBalanceQuantity)
            throw new Exception("A quantidade não pode ser menor que quantidade inicial medida");
    }

    /// <summary>
    /// TaxBase is LineTotal × TaxRate / 100 rounded to cents: 1000 at 12.5 gives 125.00, and a
    /// Guarantee of 150 makes TaxCalcBase 850.00.
    /// </summary>
    private void RefreshTaxBase()
    {
        // The calculation base is the line total minus the guarantee.
        TaxBase = Math.Round(LineTotal * (TaxRate / 100), 2);
        TaxCalcBase = Math.Round(LineTotal - Guarantee, 2);
    }

    private void UpdateBalanceLine()
    {
        if (IsBillingByLineValue())
        {
            // Value-based billing multiplies by the installment count.
            QuantityBalance = Quantity * InstallmentsTotal;
            // For example, LineTotal 500 with 12 installments gives a LineTotalBalance of 6000;
            // the initial measurement is not subtracted on this path.
            LineTotalBalance = LineTotal * InstallmentsTotal;
            return;
        }
        if (IsBillingByCalculation())
        {
            // Calculation-billed lines carry no balance at all.
            LineTotalBalance = 0;
            QuantityBalance = 0;
            return;
        }
        // For example, LineTotal 1000, InicialBalance 200 and PriceUnit 50 give a LineTotalBalance
        // of 800 and a QuantityBalance of 16.
        LineTotalBalance = Math.Round(LineTotal - InicialBalance, 6);
        // A unit price of zero falls back to 1 to avoid dividing by zero.
        decimal priceUnit = PriceUnit > 0 ? PriceUnit : 1;
        decimal quantityBalance = Math.Round(LineTotalBalance / priceUnit, 6);
        // When the rounded quantity is zero, the balance falls back to units: Quantity 10 with 10
        // units initially measured gives 0 either way.
        QuantityBalance = decimal.Zero.Equals(quantityBalance) ? Quantity - InicialBalanceQuantity : quantityBalance;
    }

    private void UpdateInstallmentsValue()
    {
        if (Installments == null || Installments.Count == 0)
            return;

        // DocTotal and MinimumValue both receive the same value, which each installment computes
        // from this line.
        Installments.ForEach(c => c.DocTotal = c.MinimumValue = c.GetInstallmentValue(this));
    }

    public bool RefreshInstallments()
    {
        // Returns before the list is touched, so existing installments stay as they are when the
        // fields are incomplete or when prorating from the last installment applies.
        if (!WasInformedFieldsToRefreshInstallment() || (CalcDaysProratedFromLastInst && IsBillingByContract()))
            return false;

        // Resets the list to empty even when a caller had set it to null; from here on, every
        // false return leaves the line with no installments.
        Installments ??= [];
        Installments.Clear();

        // The first installment is seeded from the line, and each following one comes from
        // GetNextInstallment on the previous one.
        var installment = new Installment();
        installment.FillByContractLine(this);

        if (IsBillingByLineValue())
        {
            // Installments follow while the due date is still on or before BirthdayDate; the count
            // comes from the dates.
            if (DueDateBase == DateTime.MinValue || BirthdayDate == null || BirthdayDate == DateTime.MinValue)
                return false;
            // If the first due date is already after BirthdayDate, nothing is added,
            // InstallmentsTotal keeps its old value and the method returns false.
            while (installment.DueDate.Date <= BirthdayDate)
            {
                Installments.Add(installment);
                installment = installment.GetNextInstallment(this);
            }
            if (Installments.Count > 0)
                InstallmentsTotal = Installments.Count;
        }
        else
        {
            // Only the last installment gets its total from SetDocTotalOfLastInstallment.
            while (installment.Sequence <= InstallmentsTotal)
            {
                // The earlier installments keep the totals set by FillByContractLine or
                // GetNextInstallment.
                if (installment.Sequence == InstallmentsTotal)
                    installment.SetDocTotalOfLastInstallment(this);

                Installments.Add(installment);
                installment = installment.GetNextInstallment(this);
            }
        }

        // True only when at least one installment was built.
        return Installments.Count > 0;
    }

    private bool WasInformedFieldsToRefreshInstallment()
    {
        // All three fields must be set; line-value billing also needs a non-zero InstallmentsTotal
        // here, even though generation replaces that count afterwards.
        if (BillingTypeEnum == BillingTypeEnum.None || InstallmentsTotal == 0 || RecurrenceTypeEnum == RecurrenceTypeEnum.None)
            return false;

        if (IsBillingByLineValue() && (BirthdayDate == null || BirthdayDate == DateTime.MinValue))
            return false;

        // Measurement-billed lines never get generated installments.
        return !IsBillingByMeasurement();
    }

    public string GetCalculationTypeDesc()
    {
        // None, DistributionInvestor and user-defined ids all fall through to the default
        // description.
        return CalculationTypeEnum switch
        {
            CalculationTypeEnum.SpreadSheet => LanguageExtension.i18n("Planilha"),
            CalculationTypeEnum.Report => LanguageExtension.i18n("Informativo de Venda"),
            CalculationTypeEnum.Expression => LanguageExtension.i18n("Expressão"),
            CalculationTypeEnum.ExpenseApportionment => LanguageExtension.i18n("Rateio de Despesas"),
            CalculationTypeEnum.MinimumValue => LanguageExtension.i18n("Valor Mínimo"),
            _ => LanguageExtension.i18n("Não Definido")
        };
    }
}
