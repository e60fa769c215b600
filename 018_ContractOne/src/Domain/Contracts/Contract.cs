/*
 * Maps the contract header table and carries its child collections, lookup names and uploaded
 * files, which are not stored as columns. Integer columns such as status, contract type, document
 * type and object type are read and written through enum wrapper properties that cast both ways,
 * so either form changes the same stored value. Validate collects header failures into one
 * collection instead of throwing. After the header is saved and its Id is set, SetContractKey
 * copies that Id into each child list. The remaining members are predicates over status, contract
 * type and the attached document's object type and entry.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Contracts.ContractLineDeliveries;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.UserFieldsDoc;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;


namespace ContractOne.Domain.Contracts;

[Table(Name = "IV_C1_Contract")]
public class Contract
{
    /// <summary>
    /// These two numbers are compared with the cast ObjTypeSbo in IsPurchaseRequest and
    /// IsPurchaseQuotations. Both kinds are tested by raw number, not through eDocObjectType
    /// members.
    /// </summary>
    private const int PurchaseRequestDocType = 1470000113;
    private const int PurchaseQuotationDocType = 540000006;

    /// <summary>
    /// Every child list starts empty, so the ForEach calls in SetContractKey and SetCurrency never
    /// meet null on a new contract. TypeDocumentId is stamped with the Contract document type
    /// through the private enum setter.
    /// </summary>
    public Contract()
    {
        Discounts = [];
        Lines = [];
        Deliveries = [];
        Undertakings = [];
        ObjetcTypeDocumentEnum = ObjectTypeDocumentEnum.Contract;
        UserFieldsTemp = [];
    }
    /// <summary>
    /// Each of these child collections has a ContractId that SetContractKey fills from the header
    /// Id.
    /// </summary>
    public List<ContractLines.ContractLine> Lines { get; set; }
    public List<ContractDiscount> Discounts { get; set; }
    public List<ContractLineDelivery> Deliveries { get; set; }
    public List<ContractUndertaking> Undertakings { get; set; }
    /// <summary>
    /// The documents attached to the contract, as the contract services fill them to save.
    /// </summary>
    [NotColumn]
    public List<ContractDocuments.ContractDocument> Documents { get; set; } = [];


    /// <summary>
    /// Identity key that stays zero until the row is stored, which is what ContainsData tests.
    /// </summary>
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    /// <summary>
    /// True once the contract was read from (or saved to) the database.
    /// </summary>
    public bool ContainsData() => Id != 0;

    /// <summary>
    /// A customer line is released when billed by measurement, or when the contract makes its
    /// product available and the line is calculated by expression (as the older Contract does).
    /// </summary>
    public bool CanLiberateCustomerLine(ContractLines.ContractLine contractLine)
        => contractLine.IsBillingByMeasurement() || (AvailableProduct && contractLine.IsBillingByCalculation() && contractLine.IsCalculationTypeExpression());
    [Column]
    public string? AlternateNumber { get; set; }
    [Column]
    public int ContractStatusId { get; set; }
    [Column]
    public int ClassificationId { get; set; }
    [Column]
    public int CompanyId { get; set; }
    [Column]
    public string? CardCode { get; set; }
    [Column]
    public string? CardName { get; set; }
    [Column]
    public string? CardFName { get; set; }
    [Column]
    public int GroupNum { get; set; }
    [Column]
    public int ContractTypeId { get; set; }
    [Column]
    public DateTime DateStart { get; set; }
    [Column]
    public DateTime DateEnd { get; set; }
    [Column]
    public DateTime DateConclusion { get; set; }
    [Column]
    public decimal DocTotal { get; set; }
    [Column]
    public decimal MeasurementTotal { get; set; }
    [Column]
    public decimal Balance { get; set; }
    [Column]
    public decimal AdditiveTotal { get; set; }
    [Column]
    public decimal TaxTotal { get; set; }
    /// <summary>
    /// Header and Footer start as empty text rather than null on a new instance.
    /// </summary>
    [Column]
    public string? Header { get; set; } = string.Empty;
    [Column]
    public string? PurposeContract { get; set; }
    [Column]
    public string? Footer { get; set; } = string.Empty;
    [Column]
    public string? Comments { get; set; }
    [Column]
    public int EngineerId { get; set; }
    [Column]
    public decimal Guarantee { get; set; }
    [Column]
    public bool AllowChangePartner { get; set; }
    [Column]
    public decimal CurrentValue { get; set; }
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
    public DateTime DateAdd { get; set; }
    [Column]
    public int QuotationId { get; set; }
    [Column]
    public string? ProjectId { get; set; }
    [Column]
    public bool ProBonoRelationShip { get; set; }
    [Column]
    public bool ExpensesRefund { get; set; }
    [Column]
    public string? Fine { get; set; }
    [Column]
    public bool AllowAdvance { get; set; }
    [Column]
    public bool Royalties { get; set; }
    [Column]
    public int OrderId { get; set; }
    [Column]
    public string? ObjectOfTheContract { get; set; }
    [Column]
    public string? RoyaltiesDesc { get; set; }
    [Column]
    public int SlpCode { get; set; }
    [Column]
    public string? Currency { get; set; }
    [Column]
    public bool CloseWhenBalanceIsZero { get; set; }
    public bool IsCloseWhenBalanceIsZero() => CloseWhenBalanceIsZero;
    [Column]
    public string? PaymentMethod { get; set; }
    [Column]
    public int TypeDocumentId { get; set; }
    [Column]
    public string? BlockingReason { get; set; }
    /// <summary>
    /// Together with DocEntrySbo, this identifies the attached document. The type decides which
    /// Has...Atached check is true, and a nonzero entry says a document is attached.
    /// </summary>
    [Column]
    public int ObjTypeSbo { get; set; }
    [Column]
    public int DocEntrySbo { get; set; }
    [Column]
    public int TermInMonths { get; set; }
    [Column]
    public int RmvCalculationTypeId { get; set; }
    [Column]
    public int StoreId { get; set; }
    [Column]
    public string? ShipToCode { get; set; }
    [Column]
    public string? ProductOwnerCode { get; set; }
    [Column]
    public string? ProductOwnerName { get; set; }
    [Column]
    public string? PayToCode { get; set; }
    /// <summary>
    /// Gates the calculation-by-expression case in CanLiberateCustomerLine and is also exposed
    /// through IsAvailableProduct.
    /// </summary>
    [Column]
    public bool AvailableProduct { get; set; }
    [Column]
    public decimal MeldeVelInterest { get; set; }
    [Column]
    public decimal MeldeVelFine { get; set; }
    [Column]
    public int ProductSaleReportType { get; set; }
    [Column]
    public bool ContractGroupingParameter { get; set; }
    [Column]
    public bool AccountsForParticipation { get; set; }
    public bool IsAccountsForParticipation() => AccountsForParticipation;
    /// <summary>
    /// Takes effect only together with the setting's BillingSystemCurrency flag, as
    /// ShouldBillInSystemCurrency shows.
    /// </summary>
    [Column]
    public bool BillinginSystemCurrency { get; set; }
    [Column]
    public string? UserName { get; set; }
    [Column]
    public int CreatedBy { get; set; }
    [Column]
    public int ApprovalBy { get; set; }
    /// <summary>
    /// What the contract screens show and send beside the columns: the additives and
    /// representatives, the classification, the names and descriptions of the codes, the user
    /// who saves it, the files sent with it and the balance figures the service fills.
    /// </summary>
    [NotColumn]
    public List<ContractAdditives.ContractAdditive> Additives { get; set; } = [];
    [NotColumn]
    public List<ContractRepresentatives.ContractRepresentative> Representatives { get; set; } = [];
    [NotColumn]
    public Classifications.Classification? Classification { get; set; }
    [NotColumn]
    public string? ClassificationName { get; set; }
    [NotColumn]
    public string? CompanyName { get; set; }
    [NotColumn]
    public string? ContractStatusName { get; set; }
    [NotColumn]
    public string? ContractTypeDesc { get; set; }
    [NotColumn]
    public string? ProjectDesc { get; set; }
    [NotColumn]
    public string? GroupNumDescription { get; set; }
    [NotColumn]
    public string? PaymentMethodDescription { get; set; }
    [NotColumn]
    public string? EngineerDesc { get; set; }
    [NotColumn]
    public string? UserCode { get; set; }
    [NotColumn]
    public List<Microsoft.AspNetCore.Http.IFormFile> FilesCollection { get; set; } = [];
    [NotColumn]
    public decimal InitialMeasurement { get; set; }
    [NotColumn]
    public decimal DisagreementTotal { get; set; }
    /// <summary>
    /// Enum view of the CreatedBy column. The cast is unchecked, so a stored number outside the
    /// enum still round-trips unchanged.
    /// </summary>
    [NotColumn]
    public SourceApplicationEnum CreatedByEnum
    {
        get => (SourceApplicationEnum)CreatedBy;
        set => CreatedBy = (int)value;
    }
    [NotColumn]
    public SourceApplicationEnum ApprovalByEnum
    {
        get => (SourceApplicationEnum)ApprovalBy;
        set => ApprovalBy = (int)value;
    }
    [NotColumn]
    public List<UserFieldD>? UserFieldsTemp { get; set; }

    /// <summary>
    /// The contract's withholding taxes (IContractTaxRepository.GetAllByContractId) where a caller
    /// has loaded them; empty otherwise, they are not stored in this table.
    /// </summary>
    [NotColumn]
    public List<ContractTaxs.ContractTax> Taxes { get; set; } = new List<ContractTaxs.ContractTax>();

    /// <summary>
    /// The setter is private, so outside code can change the document type only through the
    /// TypeDocumentId column.
    /// </summary>
    [NotColumn]
    public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
    {
        get => (ObjectTypeDocumentEnum)TypeDocumentId;
        private set => TypeDocumentId = (int)value;
    }

    /// <summary>
    /// The status predicates below, such as IsActived and IsClosed, all compare through this view
    /// of ContractStatusId.
    /// </summary>
    [NotColumn]
    public ContractStatusEnum ContractStatusEnum
    {
        get => (ContractStatusEnum)ContractStatusId;
        set => ContractStatusId = (int)value;
    }

    [NotColumn]
    public ContractTypeEnum ContractTypeEnum
    {
        get => (ContractTypeEnum)ContractTypeId;
        set => ContractTypeId = (int)value;
    }

    [NotColumn]
    public eDocObjectType ObjTypeSboEnum
    {
        get => (eDocObjectType)ObjTypeSbo;
        set => ObjTypeSbo = (int)value;
    }

    /// <summary>
    /// When Key is true, Value replaces GroupNum in GetGroupNumToSalesOrder. The default pair has
    /// Key false, so GroupNum is used until a caller sets it.
    /// </summary>
    [NotColumn]
    public KeyValuePair<bool, int> MeasurementGroupNum { get; set; }

    public bool IsConstumerContract()
        => ContractTypeEnum == ContractTypeEnum.Customer;

    public bool IsProviderContract()
       => ContractTypeEnum == ContractTypeEnum.Provider;

    public bool IsActived()
        => ContractStatusEnum == ContractStatusEnum.Active;

    public bool IsPendingApproval()
        => ContractStatusEnum == ContractStatusEnum.PendingApproval;

    public bool IsApproved()
       => ContractStatusEnum == ContractStatusEnum.Approved;

    public bool IsClosed()
        => ContractStatusEnum == ContractStatusEnum.Closed;

    /// <summary>
    /// Gathers every failure of the header: a specific currency, partner, classification, type,
    /// the alternative number (provider contracts, unless the automatic numbering of their type
    /// gives it), the start, end and conclusion dates, a line at least and, for customer
    /// contracts, the payment condition. automaticAlternativeNumber: a numbering is set up for the
    /// contract's type.
    /// </summary>
    public Exeptions.Exceptions Validate(Setting setting, bool automaticAlternativeNumber)
    {
        // Failures are collected rather than thrown, so the caller sees every missing field at
        // once. An empty collection means no check failed.
        var exceptions = new Exeptions.Exceptions();
        void Check(bool fails, MessageSystem message)
        {
            if (fails) exceptions.Add(new Exeptions.ContractOneException(MessageService.Message(message)));
        }
        // The text ## counts as no currency, the same as null or blank.
        Check(string.IsNullOrWhiteSpace(Currency) || Currency == "##", MessageSystem.CurrencyIsNotNull);
        Check(string.IsNullOrWhiteSpace(CardCode), MessageSystem.CardCodeNotInformed);
        Check(ClassificationId <= 0, MessageSystem.InvalidClassificationId);
        Check(ContractTypeEnum == ContractTypeEnum.None, MessageSystem.ContractTypeIsNotNull);
        // Every type other than customer, None included, needs an alternative number. The only
        // exception is when the setting enables automatic numbering and the caller also says the
        // type has one. A provider contract with the setting on but no numbering for its type
        // still fails.
        Check(!IsConstumerContract() && !(setting.EnableAutomaticAlternativeNumber && automaticAlternativeNumber)
              && string.IsNullOrWhiteSpace(AlternateNumber), MessageSystem.AlternativeNumberNotSet);
        // Both dates must be set. Equal start and end pass; an end one day before the start fails.
        Check(DateStart == DateTime.MinValue || DateEnd == DateTime.MinValue || DateEnd < DateStart, MessageSystem.InvalidDateEnd);
        Check(DateConclusion == DateTime.MinValue, MessageSystem.InvalidDateConclusion);
        Check(Lines.Count == 0, MessageSystem.LinesGroupIsNotNull);
        // GroupNum zero means no payment condition, and only customer contracts require one.
        Check(IsConstumerContract() && GroupNum == 0, MessageSystem.ConditionPaymentNotSet);
        return exceptions;
    }

    /// <summary>
    /// Once the header has its Id: every child record takes it, the lines' installments and apportionments too.
    /// </summary>
    public void SetContractKey()
    {
        // Must run after the header insert has given Id its value, otherwise every child gets
        // zero. Each list, including every line's Installments and Apportionments, must be
        // non-null or the ForEach call throws.
        Lines.ForEach(c =>
        {
            c.ContractId = Id;
            c.Installments.ForEach(i => i.ContractId = Id);
            c.Apportionments.ForEach(a => a.ContractId = Id);
        });
        Additives.ForEach(c => c.ContractId = Id);
        Taxes.ForEach(c => c.ContractId = Id);
        Discounts.ForEach(c => c.ContractId = Id);
        Documents.ForEach(c => c.ContractId = Id);
        Deliveries.ForEach(c => c.ContractId = Id);
        Representatives.ForEach(c => c.ContractId = Id);
        Undertakings.ForEach(c => c.ContractId = Id);
    }

    /// <summary>
    /// The lines' installments are in the contract's currency.
    /// </summary>
    public void SetCurrency()
    {
        // Run this after Currency is final. Installments receive the current value and do not
        // follow later changes to the header.
        Lines.ForEach(line => line.Installments.ForEach(installment => installment.Currency = Currency));
    }

    /// <summary>
    /// While the contract can still be edited (no status yet, pending approval or correction) and
    /// the setting extends it to the billing date: the conclusion date moves later, never earlier,
    /// to the latest billing date of the lines' installments.
    /// </summary>
    public void UpdateDateConclusionOfContract(Setting setting)
    {
        // Other statuses, such as Active or Closed, leave the conclusion date unchanged.
        if (!(ContractStatusEnum == ContractStatusEnum.None || IsPendingApproval() || ContractStatusEnum == ContractStatusEnum.PendingCorrection))
            return;
        if (!setting.ExtendToBillingDate)
            return;
        // Lines without installments are skipped, because Max over an empty list would throw.
        foreach (var line in Lines.Where(line => line.Installments.Count > 0))
        {
            // Only the calendar day is kept. A conclusion on day 10 and a last billing on day 20
            // at 15:00 set the conclusion to day 20 at midnight. A last billing on day 10 itself
            // changes nothing, because only a later day moves it.
            var lastBilling = line.Installments.Max(c => c.DateBilling).Date;
            if (lastBilling > DateConclusion.Date)
                DateConclusion = lastBilling;
        }
    }

    public bool IsAvailableProduct() => AvailableProduct;

    public void SetActive()
        => ContractStatusEnum = ContractStatusEnum.Active;

    /// <summary>
    /// Guard for operations that need an active contract. It throws ContractNotActivedException
    /// built with the contract Id.
    /// </summary>
    public void CheckIfWasActived()
    {
        if (!IsActived())
            throw new Exceptions.ContractNotActivedException(Id);
    }

    /// <summary>
    /// The measurement override wins when its Key is set; otherwise the contract's own payment
    /// condition is returned.
    /// </summary>
    public int GetGroupNumToSalesOrder()
    {
        if (MeasurementGroupNum.Key)
            return MeasurementGroupNum.Value;
        else
            return GroupNum;
    }

    /// <summary>
    /// The enum is cast back to int so it can match the numbers kept as plain constants.
    /// </summary>
    public bool IsPurchaseRequest()
      => (int)ObjTypeSboEnum == PurchaseRequestDocType;

    public bool IsPurchaseQuotations()
      => (int)ObjTypeSboEnum == PurchaseQuotationDocType;

    public bool IsPurchaseOrder()
        => ObjTypeSboEnum == eDocObjectType.PurchaseOrders;

    public bool IsSalesOrder()
        => ObjTypeSboEnum == eDocObjectType.SalesOrders;

    public bool IsSalesQuotation()
        => ObjTypeSboEnum == eDocObjectType.SalesQuotation;

    /// <summary>
    /// Sales covers quotation and order. Purchase, below, covers request, quotation and order.
    /// </summary>
    public bool IsDocumentSale()
        => IsSalesQuotation() || IsSalesOrder();

    public bool IsDocumentPurchase()
        => IsPurchaseQuotations() || IsPurchaseOrder() || IsPurchaseRequest();

    /// <summary>
    /// Any nonzero DocEntrySbo counts as attached. Each Has...Atached check combines this with the
    /// object type, so a type set with entry zero reports nothing attached.
    /// </summary>
    public bool HasDocumentAtached()
        => DocEntrySbo != 0;

    public bool HasSalesQuotationAtached()
        => HasDocumentAtached() && IsSalesQuotation();

    /// <summary>
    /// Null and empty both mean no delivery.
    /// </summary>
    public bool HasDeliveryInTheContract()
        => Deliveries != null && Deliveries.Any();

    public bool HasSalesOrderAtached()
        => HasDocumentAtached() && IsSalesOrder();

    public bool HasPurchaseQuotationAtached()
        => HasDocumentAtached() && IsPurchaseQuotations();

    public bool HasPurchaseOrderAtached()
        => HasDocumentAtached() && IsPurchaseOrder();

    public bool HasPurchaseRequestAtached()
        => HasDocumentAtached() && IsPurchaseRequest();
}
