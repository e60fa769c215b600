/*
 * Models a measurement record mapped by LinqToDB to the IV_C1_Measurement table, with its lines,
 * discounts, taxes, documents, down payments, products and extra costs held in lists. RefreshTotal
 * recomputes the header from the lines. It sums line totals, spreads the header discount over the
 * lines, derives each line's tax bases, rolls line taxes up into header taxes by WtCode, and last
 * derives PayTotal. Validate reads the stored header fields as they are, so its PayTotal check
 * sees whatever the last RefreshTotal produced. Integer columns such as StatusId hold enum values,
 * and the enum properties and Set/Is helpers read and write those same integers.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.Exceptions;
using ContractOne.Domain.Measurements.Exceptions;
using ContractOne.Domain.Measurements.MeasurementDiscounts;
using ContractOne.Domain.Measurements.MeasurementDocuments;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using ContractOne.Domain.Measurements.MeasurementExtraCosts;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Measurements.MeasurementLines.Exceptions;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Domain.Measurements.MeasurementProducts;
using ContractOne.Domain.Measurements.MeasurementTaxes;
using ContractOne.Domain.UserFieldsDoc;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements;

[Table(Name = "IV_C1_Measurement")]
public class Measurement
{
    /// <summary>
    /// Every list starts empty rather than null, so Validate, RefreshTotal and the Any/All helpers
    /// can enumerate them on a fresh instance. A new measurement starts as a Measurement document,
    /// pending approval, created by ContractPlus; each of these is written through its enum
    /// property into the matching int column.
    /// </summary>
    public Measurement()
    {
        UserFieldsTemp = new List<UserFieldD>();
        Lines = new List<MeasurementLine>();
        Discounts = new List<MeasurementDiscount>();
        Documents = new List<MeasurementDocument>();
        Taxes = new List<MeasurementTax>();
        MsrDownPayments = new List<MeasurementDownPayment>();
        Products = new List<MeasurementProduct>();
        ExtraCosts = new List<MeasurementExtraCost>();
        ObjetcTypeDocumentEnum = ObjectTypeDocumentEnum.Measurement;
        SetPending();
        SetCreateByContractPlus();
    }
    public List<MeasurementLine> Lines { get; set; }
    public List<MeasurementDiscount> Discounts { get; set; }
    public List<MeasurementDocument> Documents { get; set; }
    public List<MeasurementTax> Taxes { get; set; }
    public List<MeasurementDownPayment> MsrDownPayments { get; set; }
    public List<MeasurementProduct> Products { get; set; }
    public List<MeasurementExtraCost> ExtraCosts { get; set; }


    #region NotColumns

    /// <summary>
    /// Each enum property here is a cast view over an int column with no storage of its own.
    /// Setting it rewrites the column, and reading casts back without a range check, so a stored
    /// int with no matching member comes back as that bare number.
    /// </summary>
    [NotColumnAttribute] public MeasurementStatusEnum StatusEnum { get => (MeasurementStatusEnum)StatusId; set => StatusId = (int)value; }
    [NotColumnAttribute] public MeasurementSourceEnum SourceEnum { get => (MeasurementSourceEnum)SourceId; set => SourceId = (int)value; }
    [NotColumnAttribute] public MeasurementStatusInvoiceEnum StatusPurchaseOrderEnum { get => (MeasurementStatusInvoiceEnum)StatusPurchaseOrderId; set => StatusPurchaseOrderId = (int)value; }
    [NotColumnAttribute] public GuaranteedTypeEnum GuaranteedTypeEnum { get => (GuaranteedTypeEnum)GuaranteedType; set => GuaranteedType = (int)value; }
    [NotColumnAttribute] public PartnerSourceEnum PartnerSourceEnum { get => (PartnerSourceEnum)PartnerSource; set => PartnerSource = (int)value; }
    [NotColumnAttribute] public GuaranteedNegativeStatusEnum GuaranteedNegativeStatusEnum { get => (GuaranteedNegativeStatusEnum)GuaranteedNegativeStatus; set => GuaranteedNegativeStatus = (int)value; }
    [NotColumnAttribute] public SourceApplicationEnum CreatedByEnum { get => (SourceApplicationEnum)CreatedBy; set => CreatedBy = (int)value; }
    [NotColumnAttribute] public SourceApplicationEnum ApprovalByEnum { get => (SourceApplicationEnum)ApprovalBy; set => ApprovalBy = (int)value; }
    [NotColumnAttribute] public ContractTypeEnum ContractTypeEnum { get => (ContractTypeEnum)ContractTypeId; set => ContractTypeId = (int)value; }
    /// <summary>
    /// The setter is private, so outside code can change the document type only by writing
    /// TypeDocumentId directly.
    /// </summary>
    [NotColumnAttribute] public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum { get => (ObjectTypeDocumentEnum)TypeDocumentId; private set => TypeDocumentId = (int)value; }

    [NotColumnAttribute] public bool UseDiscountLine { get; set; }

    [NotColumnAttribute] public bool AvailableProduct { get; set; }

    [NotColumnAttribute] public string U_TX_Just { get; set; }
    [NotColumnAttribute] public int DefaultReasonIdToCancelInMemory { get; set; }

    [NotColumnAttribute] public bool SetUserFieldsByMeasurement { get; set; } = false;

    [NotColumnAttribute] public bool UsePartnerFromMeasurement { get; set; } = false;

    [NotColumnAttribute] public decimal TotalAfterDiscMsrTwoDecimalTemp { get; set; } = 0.0M;

    [NotColumnAttribute] public bool NotGenerateApprovalSequence { get; set; } = false;
    public bool IsNotGenerateApprovalSequence() => NotGenerateApprovalSequence;

    [NotColumnAttribute] public bool NotDeduceValue { get; set; } = false;

    [NotColumnAttribute] public bool NotValiUserField { get; set; } = false;

    [NotColumnAttribute] public bool ForceCancelatioByMeasurementAdjustment { get; set; } = false;

    [NotColumnAttribute] public List<UserFieldD> UserFieldsTemp { get; set; }
    #endregion

    #region Columns
    /// <summary>
    /// Marked as an identity primary key, so the database assigns the value when the row is
    /// inserted.
    /// </summary>
    [Column(IsPrimaryKey = true, IsIdentity = true)] public int Id { get; set; }
    [Column] public int StatusId { get; set; }
    [Column] public int ContractId { get; set; }
    [Column] public int CompanyId { get; set; }
    [Column] public string CardCode { get; set; }
    [Column] public string CardName { get; set; }

    [Column] public int SequenceNumber { get; set; }
    [Column] public int DocEntry { get; set; }
    [Column] public DateTime DateAdd { get; set; }
    [Column] public string UserName { get; set; }
    [Column] public string Comments { get; set; }
    [Column] public decimal DocTotal { get; set; }
    [Column] public decimal ValueProvision { get; set; }
    [Column] public decimal DiscTotal { get; set; }
    [Column] public decimal DiscPrcnt { get; set; }
    [Column] public decimal DiscTotalNotDeduced { get; set; }
    [Column] public decimal TaxTotal { get; set; }
    [Column] public decimal GuaranteeTotal { get; set; }
    [Column] public decimal PayTotal { get; set; }
    [Column] public decimal DownPaymentTotal { get; set; }
    [Column] public int Incoterms { get; set; }
    [Column] public DateTime DueDate { get; set; }
    [Column] public int InstallmetId { get; set; }
    [Column] public string RepresentativeCode { get; set; }
    [Column] public string RepresentativeName { get; set; }
    [Column] public int SourceId { get; set; }
    [Column] public int StatusInvoiceId { get; set; }
    /// <summary>
    /// Same cast view as the others, over StatusInvoiceId; InvoiceIsPending, InvoiceIsApproved and
    /// SetStatusInvoiceCanceled go through it.
    /// </summary>
    [NotColumnAttribute] public MeasurementStatusInvoiceEnum StatusInvoiceEnum { get => (MeasurementStatusInvoiceEnum)StatusInvoiceId; set => StatusInvoiceId = (int)value; }
    [Column] public string Currency { get; set; }
    [Column] public int TypeDocumentId { get; set; }
    [Column] public int PurchaseOrderId { get; set; }
    [Column] public int StatusPurchaseOrderId { get; set; }
    [Column] public int GroupNum { get; set; }

    [Column] public DateTime? ReferenceDateInitial { get; set; }
    [Column] public DateTime? ReferenceDateFinal { get; set; }
    [Column] public int RmvCalculationTypeId { get; set; }
    [Column] public int GuaranteedType { get; set; }
    [Column] public int PartnerSource { get; set; }
    [Column] public int UndertakingId { get; set; }
    [Column] public int GuaranteedNegativeStatus { get; set; }
    [Column] public bool Adjusted { get; set; }
    [Column] public int TransId { get; set; }
    [Column] public string Account { get; set; }
    [Column] public string PaymentMethod { get; set; }

    [Column] public int CreatedBy { get; set; }
    [Column] public int ApprovalBy { get; set; }
    [Column] public string TX_CodCei { get; set; }
    [Column] public DateTime CreateDate { get; set; }

    [Column] public int DefaultReasonToCancel { get; set; }
    [Column] public int ContractTypeId { get; set; }
    [Column] public int EmpId { get; set; }
    #endregion

    /// <summary>
    /// Checks run in a fixed order and the first failure throws, so a caller sees only one problem
    /// per call. Messages go through LanguageExtension.i18n for translation.
    /// </summary>
    public void Validate()
    {
        // Comments must be non-null because its Length is read directly. The current length fills
        // the {0} placeholder, so a 250-character text reports 250.
        if (Comments.Length > 200)
            throw new Exception(
                LanguageExtension.i18n("Campo Observações não pode conter mais que 200 caracteres. Total atual: [{0}]",
                    Comments.Length));

        ValidIfHasLines();

        if (DateAdd == DateTime.MinValue)
            throw new Exception(LanguageExtension.i18n("Data de adição/lançamento não informada"));

        if (CreateDate == DateTime.MinValue)
            throw new Exception(LanguageExtension.i18n("Data de criação não informada"));

        // A negative PayTotal fails here. For example, DocTotal 100 with taxes 120 gives −20 after
        // RefreshTotal and is rejected.
        if (PayTotal < 0)
            throw new Exception(LanguageExtension.i18n("Total do pagamento não pode ser negativo."));

        if (DateAdd == DateTime.MinValue)
            throw new Exception(LanguageExtension.i18n("Data de adição/lançamento não informada"));

        if (CreateDate == DateTime.MinValue)
            throw new Exception(LanguageExtension.i18n("Data de criação não informada"));

        if (PayTotal < 0)
            throw new Exception(LanguageExtension.i18n("Total do pagamento não pode ser negativo."));

        // A contract type left at None is rejected before the document check, which depends on the
        // type being Provider.
        if (IsContractTypeNone())
            throw new NotContractTypeException();

        CheckIfNeedDocument();
    }

    /// <summary>
    /// Public so callers can require at least one line without running the full Validate.
    /// </summary>
    public void ValidIfHasLines()
    {
        if (!Lines.Any())
            throw new Exception(LanguageExtension.i18n("É necessário que seja informado ao menos um item (linha) na medição"));
    }

    /// <summary>
    /// Both checks apply only to Provider contracts. Customer contracts pass even when required
    /// documents are still missing.
    /// </summary>
    public void CheckIfNeedDocument()
    {
        if (IsRequiredDocuments() && IsContractTypeProvider())
            throw new MeasurementMissingDocumentExcepition();

        if (IsNeedAttachInTheLastMeasurement() && IsContractTypeProvider())
            throw new MeasurementMissingDocumentExcepition();
    }

    /// <summary>
    /// Order matters: DocTotal must be summed first because the discount spread uses it as the
    /// denominator. Line discounts must be final before the tax bases subtract them. Line tax bases
    /// must exist before line taxes are rolled up into header taxes. DownPaymentTotal is not
    /// recalculated here; its stored value is used as is.
    /// </summary>
    public void RefreshTotal()
    {
        var taxBase = 0m;
        // Resetting to zero makes every call start fresh. Without it, repeated refreshes would
        // keep adding to the previous totals.
        GuaranteeTotal = TaxTotal = DiscTotal = DiscTotalNotDeduced = DocTotal = 0;

        var validLines = Lines.ToList();
        if (!validLines.IsEmpty())
        {
            foreach (var line in validLines)
            {
                // A line with its own discount adds its net amount to DocTotal, using the Discount
                // it already carries. The apportionment below leaves such lines untouched.
                if (line.UseDiscountLine)
                    DocTotal += line.MeasurementTotal - line.Discount;
                else
                    DocTotal += line.MeasurementTotal;

                GuaranteeTotal += line.GuaranteeTotal;
                taxBase += line.TaxBase;
            }
        }

        RefreshDiscTotal();

        RefreshApportionmentDiscountLine(validLines);

        RefreshBaseCalcLine(validLines);

        RefreshValueProvision(validLines);

        RefreshTaxBase(validLines);

        // Only lines whose IsMeasured() is true add their taxes to the header roll-up, but every
        // line still gets its tax base refreshed above.
        var linesTaxes = GetTaxLine(validLines.Where(c => c.IsMeasured()).ToList());

        SetTaxAmount(linesTaxes);

        // Taxes whose IsPaymentCategory() is true keep the TaxBase that SetTaxAmount gave them.
        // They are also left out of TaxTotal.
        var taxes = Taxes.Where(tax => !tax.IsPaymentCategory()).ToList();

        foreach (var tax in taxes)
        {
            // This overwrites the per-code base from SetTaxAmount with the sum of TaxBase over all
            // lines, measured or not, rounded to 6 places. Every non-payment tax ends up with the
            // same base.
            var taxBaseFinal = Math.Round(Lines.Sum(c => c.TaxBase), 6);
            tax.TaxBase = taxBaseFinal;
        }

        // With no qualifying taxes, TaxTotal stays at the zero set at the start.
        if (!taxes.IsEmpty())
            TaxTotal = taxes.Sum(c => c.TaxSum);

        // Example: DocTotal 300, DiscTotal 10, TaxTotal 15, GuaranteeTotal 5, DownPaymentTotal 20
        // gives 250.00. Rounding is away from zero, so 0.005 becomes 0.01.
        PayTotal = decimal.Round(DocTotal - DiscTotal - TaxTotal - GuaranteeTotal - DownPaymentTotal, 2, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Flattens the tax entries of the given lines into one list, keeping duplicates, so
    /// SetTaxAmount can group them by code.
    /// </summary>
    private static List<MeasurementLineTax> GetTaxLine(List<MeasurementLine> validLines)
    {
        var allLinesTax = new List<MeasurementLineTax>();
        foreach (var measurementLine in validLines)
        {
            allLinesTax.AddRange(measurementLine.Taxes);
        }

        return allLinesTax;
    }

    /// <summary>
    /// Spreads the deducted part of the header discount over lines without their own discount, in
    /// proportion to each line's MeasurementTotal.
    /// </summary>
    private void RefreshApportionmentDiscountLine(List<MeasurementLine> validLines)
    {
        // Measurements sourced from Faturamento keep their line discounts exactly as they arrived.
        if (IsSourceFaturamento())
            return;

        foreach (var measurementLine in validLines)
        {
            if (measurementLine.UseDiscountLine)
                continue;

            // Discounts flagged NotDeduce are excluded. With DiscTotal 30 and 10 of it not
            // deduced, 20 is spread.
            var totalProportion = DiscTotal - DiscTotalNotDeduced;

            // A zero DocTotal is replaced by one only to avoid dividing by zero. Example: 20 / 300
            // × 100 = 6.666…, which rounds to 6.67.
            var discount = totalProportion / (DocTotal == decimal.Zero ? decimal.One : DocTotal) * measurementLine.MeasurementTotal;

            // Math.Round here uses its default to-even midpoint rule, unlike the away-from-zero
            // rule used for PayTotal.
            measurementLine.Discount = Math.Round(discount, 2);
        }

        AssertDiscountInLine(validLines);
    }

    private void AssertDiscountInLine(List<MeasurementLine> validLines)
    {
        // A line's own discount is no share of the header discount, so there is no residue to settle.
        if (validLines.Any(c => c.UseDiscountLine))
            return;

        var allDiscount = validLines.Sum(c => c.Discount);

        var totalProportion = DiscTotal - DiscTotalNotDeduced;

        // Per-line rounding can leave a residue. Three lines of 100 sharing 10 each get 3.33,
        // totalling 9.99, so the difference is −0.01 and the last line's discount becomes 3.34.
        if (allDiscount != totalProportion)
            if (Lines.Any())
            {
                var totalDiff = allDiscount - totalProportion;
                var lastLine = Lines.LastOrDefault();
                lastLine.Discount -= totalDiff;
            }
    }

    private void RefreshBaseCalcLine(List<MeasurementLine> validLines)
    {
        // The tax calculation base is the line amount after its discount and guarantee. Example:
        // 100 − 10 − 5 = 85, kept to 6 decimals.
        foreach (var measurementLine in validLines)
            measurementLine.TaxCalcBase = Math.Round(measurementLine.MeasurementTotal - measurementLine.Discount - measurementLine.GuaranteeTotal, 6);
    }

    private void RefreshTaxBase(List<MeasurementLine> validLines)
    {
        foreach (var measurementLine in validLines)
        {
            // TaxRate is a percentage of the calculation base. With base 85 and rate 40, TaxBase
            // is 34. The line then recomputes its own tax totals from the new base.
            measurementLine.TaxBase = Math.Round(measurementLine.TaxCalcBase * (measurementLine.TaxRate / 100), 6);
            measurementLine.RefreshTaxTotal();
        }
    }

    /// <summary>
    /// Each distinct WtCode among the line taxes maps to one header tax. A code without a header
    /// entry gets a new MeasurementTax, seeded from the first line tax of that group. Header taxes
    /// with no matching line tax are left unchanged.
    /// </summary>
    private void SetTaxAmount(IEnumerable<MeasurementLineTax> linesTaxes)
    {
        foreach (var lineTaxGrouped in linesTaxes.GroupBy(c => c.WtCode))
        {
            var taxToUpdate = Taxes.FirstOrDefault(c => c.WtCode == lineTaxGrouped.Key);

            if (taxToUpdate == null)
            {
                taxToUpdate = new MeasurementTax();
                taxToUpdate.FillByMeasurementLineTax(lineTaxGrouped.First());
                Taxes.Add(taxToUpdate);
            }

            // The header values are plain sums over the group, so two lines taxed 4.50 and 3.20
            // under the same code give a TaxSum of 7.70.
            var msrTaxBase = lineTaxGrouped.Sum(c => c.TaxBase);
            var msrTaxAmt = lineTaxGrouped.Sum(c => c.TaxSum);

            taxToUpdate.TaxBase = msrTaxBase;
            taxToUpdate.TaxSum = msrTaxAmt;
        }
    }

    private void RefreshDiscTotal()
    {
        var discounts = Discounts.ToList();

        // Each discount receives the freshly summed DocTotal before its DiscTotal is read, so
        // percentage-based discounts are read against the current total.
        discounts.ForEach(c => c.DocTotal = DocTotal);

        // With no discounts, DiscTotal and DiscTotalNotDeduced stay at the zero set by
        // RefreshTotal, and DiscPrcnt is not recomputed.
        if (discounts.IsEmpty())
            return;

        DiscTotal = discounts.Sum(c => c.DiscTotal);
        // This holds the not-deduced part only. DiscTotal above already includes it.
        DiscTotalNotDeduced = discounts.Where(c => c.NotDeduce).Sum(c => c.DiscTotal);

        RefreshDiscPrcnt();
    }

    public void RefreshDiscPrcnt()
    {
        // Gives a percentage, not a fraction: DiscTotal 15 on DocTotal 300 gives 5. A zero
        // DocTotal gives 0.
        DiscPrcnt = DocTotal != decimal.Zero ? (DiscTotal / DocTotal) * 100 : decimal.Zero;
    }

    /// <summary>
    /// Lines are corrected one at a time in list order, so lines before a failing one are already
    /// corrected when the exception is thrown.
    /// </summary>
    public void CorrectMeasurementLines(decimal valueToConsiderLowOfBalance)
    {
        foreach (var measurementLine in Lines)
        {
            measurementLine.CorrectMeasurementValue(valueToConsiderLowOfBalance);

            // Price-guarantee and calculation-billed lines skip the balance check. For other
            // lines, valueToConsiderLowOfBalance acts as a tolerance. With a balance of 100 and a
            // tolerance of 0.05, a measured total of 100.04 passes and 100.06 throws.
            if (!measurementLine.IsPriceGuarantee() && !measurementLine.IsBillingByCalculation() && measurementLine.LineTotalBalance + valueToConsiderLowOfBalance < measurementLine.GetMeasurementTotal(measurementLine.MeasurementValue))
                throw new NotEnoughBalanceLineException();
        }
    }

    /// <summary>
    /// Unlike the header apportionment, this spreads the whole DiscTotal, including any not-deduced
    /// part, and a line's own discount reduces its base.
    /// </summary>
    public void CalcDiscProratedMsrInLine()
    {
        // This is a fraction, not a percentage. A DocTotal of zero or below gives no prorated
        // discount.
        var percentDiscount = DocTotal > decimal.Zero ? DiscTotal / DocTotal : decimal.Zero;
        foreach (var measurementLine in Lines)
        {
            // Base per line: for a line with its own discount, the net after that discount;
            // otherwise the full total.
            var baseCalc = measurementLine.UseDiscountLine ? measurementLine.MeasurementTotal - measurementLine.Discount : measurementLine.MeasurementTotal;
            var discProratedMsr = Math.Round(baseCalc * percentDiscount, 2);
            measurementLine.DiscProratedMsr = discProratedMsr;
            measurementLine.TotalAfterDiscProratedMsr = baseCalc - discProratedMsr;
        }

        // The rounding residue goes to the first line here, not the last. Three lines of 100 with
        // DiscTotal 10 get 3.33 each, so the first becomes 3.34 and its TotalAfterDiscProratedMsr
        // becomes 96.66.
        var sumDiscProratedMsr = Lines.Sum(c => c.DiscProratedMsr);
        if (sumDiscProratedMsr != DiscTotal)
        {
            var diffDiscTotal = DiscTotal - sumDiscProratedMsr;
            var firstMeasurementLine = Lines.FirstOrDefault();
            // Expects at least one line whenever a residue exists, because FirstOrDefault is
            // dereferenced directly.
            firstMeasurementLine!.DiscProratedMsr += diffDiscTotal;
            firstMeasurementLine.TotalAfterDiscProratedMsr -= diffDiscTotal;
        }
    }

    /// <summary>
    /// The provision value is the sum of the line calculation bases, that is, line amounts net of
    /// discount and guarantee, before tax.
    /// </summary>
    private void RefreshValueProvision(List<MeasurementLine> validLines)
    {
        ValueProvision = validLines.Sum(c => c.TaxCalcBase);
    }

    private bool IsNeedAttachInTheLastMeasurement()
    {
        // True only while a document flagged for the last measurement is still not received, and
        // DocTotal exactly equals the summed LineTotalBalance of the lines.
        return Documents.Any(c => c.NeedAttachInTheLastMeasurement && !c.Received) && DocTotal == Lines.Sum(c => c.LineTotalBalance);
    }

    private bool IsRequiredDocuments()
    {
        // Any single document that needs an attachment and is not yet received is enough.
        return Documents.Any(c => c.NeedAttach && !c.Received);
    }

    /// <summary>
    /// Each status change overwrites StatusId through StatusEnum. No transition rules are enforced
    /// here.
    /// </summary>
    public void SetPending() => StatusEnum = MeasurementStatusEnum.PendingApproved;
    public void SetSourceBilling() => SourceEnum = MeasurementSourceEnum.Faturamento;
    public void SetBillingAllowed() => StatusEnum = MeasurementStatusEnum.BillingAllowed;
    public void SetProvisioned() => StatusEnum = MeasurementStatusEnum.PaymentProvisioned;
    public void SetWaitingRelease() => StatusEnum = MeasurementStatusEnum.WaitingRelease;

    public void SetWaitingAllowSalesOrder()
    {
        GuaranteedNegativeStatusEnum = GuaranteedNegativeStatusEnum.WaitingAllowSalesOrder;
    }
    public void SetSalesOrderAllowed()
    {
        GuaranteedNegativeStatusEnum = GuaranteedNegativeStatusEnum.SalesOrderAllowed;
    }

    public bool IsPendingApproval() => StatusEnum == MeasurementStatusEnum.PendingApproved;
    public bool IsApproved() => StatusEnum == MeasurementStatusEnum.Approved;
    public bool IsCanceled() => StatusEnum == MeasurementStatusEnum.Canceled;
    public bool IsProvisioningPayment() => StatusEnum == MeasurementStatusEnum.PaymentProvisioned;
    public bool IsDisapproved() => StatusEnum == MeasurementStatusEnum.Disapproved;
    public bool IsPendingCorrection() => StatusEnum == MeasurementStatusEnum.PendingCorrection;
    public bool IsAllowedToBilling() => StatusEnum == MeasurementStatusEnum.BillingAllowed;
    public bool IsWaitingRelease() => StatusEnum == MeasurementStatusEnum.WaitingRelease;
    /// <summary>
    /// Counts as measured when approved or already payment-provisioned.
    /// </summary>
    public bool IsMeasuremed() => IsApproved() || StatusEnum == MeasurementStatusEnum.PaymentProvisioned;
    public bool IsSourceMedicao() => SourceEnum == MeasurementSourceEnum.Medicao;
    public bool IsSourceFaturamento() => SourceEnum == MeasurementSourceEnum.Faturamento;
    public bool IsSourceCondominiumDistribution() => SourceEnum == MeasurementSourceEnum.CondominiumDistribution;
    public bool InvoiceIsPending() => StatusInvoiceEnum == MeasurementStatusInvoiceEnum.Pending;
    public bool InvoiceIsApproved() => StatusInvoiceEnum == MeasurementStatusInvoiceEnum.Approved;

    public void SetStatusInvoiceCanceled() => StatusInvoiceEnum = MeasurementStatusInvoiceEnum.Canceled;
    /// <summary>
    /// True when the purchase order is still pending or was disapproved.
    /// </summary>
    public bool CheckApprovalPurchaseOrder() => PurchaseOrderIsPending() || PurchaseOrderIsDisapproved();
    /// <summary>
    /// Purchase-order status reuses MeasurementStatusInvoiceEnum, stored in StatusPurchaseOrderId.
    /// </summary>
    public bool PurchaseOrderIsPending() => StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Pending;
    public bool PurchaseOrderIsApproved() => StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Approved;
    public bool PurchaseOrderIsDisapproved() => StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Disapproved;
    public bool PurchaseOrderIsClosed() => StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Closed;
    public bool PurchaseOrderIsCanceled() => StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Canceled;
    public void SetStatusPurchaseOrderCanceled() => StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Canceled;
    public void SetStatusPurchaseOrderClosed() => StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Closed;
    public bool IsGuaranteedNegativeStatusNone() => GuaranteedNegativeStatusEnum == GuaranteedNegativeStatusEnum.None;
    public bool IsWaitingAllowSalesOrder() => GuaranteedNegativeStatusEnum.WaitingAllowSalesOrder == GuaranteedNegativeStatusEnum;
    public bool IsSalesOrderAllowed() => GuaranteedNegativeStatusEnum.SalesOrderAllowed == GuaranteedNegativeStatusEnum;
    /// <summary>
    /// No negative-guarantee status (None) is treated the same as SalesOrderAllowed.
    /// </summary>
    public bool IsSalesOrderAllowedOrNone() => IsSalesOrderAllowed() || IsGuaranteedNegativeStatusNone();
    public bool IsContractTypeNone() => ContractTypeEnum == ContractTypeEnum.None;
    public bool IsContractTypeCustomer() => ContractTypeEnum == ContractTypeEnum.Customer;
    public bool IsContractTypeProvider() => ContractTypeEnum == ContractTypeEnum.Provider;
    public void SetCreateByContractPlus() => CreatedByEnum = SourceApplicationEnum.ContractPlus;
    public void SetApprovalByContractPlus() => ApprovalByEnum = SourceApplicationEnum.ContractPlus;
    public bool IsGuaranteedTypeOwner() => GuaranteedTypeEnum.Owner == GuaranteedTypeEnum;
    public bool IsPartnerSourceOwner() => PartnerSourceEnum.Owner == PartnerSourceEnum;
    /// <summary>
    /// All returns true on an empty Lines list, so a measurement without lines reports that no
    /// sales order is created.
    /// </summary>
    public bool NotCreateSalesOrder() => Lines.All(c => c.NotCreateSalesOrder());
}
