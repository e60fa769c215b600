/*
 * Builds an invoice marketing document from a contract billing. GetInvoiceFromBilling is the entry
 * point: CreateDocumentXmlFile fills the header from the billing, its first line and the contract,
 * and SetInvoiceLine adds the lines for each billing line through one of two apportionment
 * factories. The provision helper then sets the down payment, and the shared service applies
 * contract and measurement user fields. The header takes its measurement, installment and sequence
 * from the first billing line only, so the document carries a single measurement id even when the
 * billing lines point at several.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using IMarketingDocument = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocument;
using Contract = ContractOne.Domain.Contracts.Contract;
using MarketingDocument = ContractOne.Common.Sbo.MarketingDocuments.MarketingDocument;
using DocumentSboTypeEnum = ContractOne.Domain.Sbo.DocumentSboTypeEnum;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;

public class InvoiceByBillingFac : IInvoiceByBillingFac
{
    /// <summary>
    /// The class keeps no state beyond these injected collaborators.
    /// </summary>
    private readonly IContractService _contractService;
    private readonly IUserFieldDService _userFieldDService;
    private readonly IMeasurementService _measurementService;
    private readonly IInvoiceProvisionHelper _invoiceProvisionHelper;
    private readonly IInvoiceLineByMsrAppFac _billingInvoiceByMsrAppFac;
    private readonly IInvoiceLineByMsrAppLineFac _billingInvoiceByMsrAppLineService;
    private readonly IInvoiceByDocumentSharedService _invoiceByDocumentSharedService;
    private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;

    public InvoiceByBillingFac(IContractService contractService, IUserFieldDService userFieldDService, IMeasurementService measurementService, IInvoiceProvisionHelper invoiceProvisionHelper, IInvoiceLineByMsrAppFac billingInvoiceByMsrAppFac, IInvoiceLineByMsrAppLineFac billingInvoiceByMsrAppLineService, IInvoiceByDocumentSharedService invoiceByDocumentSharedService, IBillingInstallmentEntityLoader billingInstallmentEntityLoader)
    {
        _contractService = contractService;
        _userFieldDService = userFieldDService;
        _measurementService = measurementService;
        _invoiceProvisionHelper = invoiceProvisionHelper;
        _billingInvoiceByMsrAppFac = billingInvoiceByMsrAppFac;
        _billingInvoiceByMsrAppLineService = billingInvoiceByMsrAppLineService;
        _invoiceByDocumentSharedService = invoiceByDocumentSharedService;
        _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
    }

    /// <summary>
    /// The measurement id passed to the down payment and user-field steps comes from the first
    /// billing line, the same line CreateDocumentXmlFile uses for the header.
    /// </summary>
    public IMarketingDocument GetInvoiceFromBilling(Billing billing, Contract contract, Setting setting, int bplId, IBillingCalcParams billCalcParams)
    {
        var billingLine = billing.Lines.FirstOrDefault();

        int measurementId = billingLine.MeasurementId;

        IMarketingDocument marketingDocument = CreateDocumentXmlFile(billing, contract, setting, bplId, billCalcParams);

        SetInvoiceLine(marketingDocument, billing, contract, setting);
        _invoiceProvisionHelper.SetDownPayment(marketingDocument, measurementId);
        _invoiceByDocumentSharedService.FillUserFields(marketingDocument, billing, contract.Id, measurementId);

        return marketingDocument;
    }

    public IMarketingDocument CreateDocumentXmlFile(Billing billing, Contract contract, Setting setting, int bplId, IBillingCalcParams billCalcParams)
    {
        var billingLine = billing.Lines.First();

        int contractId = contract.Id;
        int measurementId = billingLine.MeasurementId;
        int installmentId = billingLine.InstallmentId;
        int installmentSequence = billingLine.InstallmentSequence;
        // A null or empty billing currency falls back to the contract currency; the
        // system-currency check further down may still replace it with billing.DocCurrency.
        string docCurrency = string.IsNullOrEmpty(billing.Currency) ? contract.Currency : billing.Currency;
        // Resolved by the entity loader from the contract and the billing's card code, then
        // written to ShipToCode.
        string shipFromBusinessPartner = _billingInstallmentEntityLoader.GetShipFromBusinessPartner(contract, billing.CardCode);

        IMarketingDocument marketingDocument = new MarketingDocument();
        marketingDocument.BoObjectTypesEnum = eDocObjectType.oInvoices;
        marketingDocument.CardCode = billing.CardCode;
        marketingDocument.CardName = billing.CardName;
        marketingDocument.Confirmed = "Y";
        marketingDocument.Pick = "Y";
        marketingDocument.SequenceCode = (int)billing.SequenceCode;
        marketingDocument.SalesPersonCode = contract.SlpCode;
        marketingDocument.DocCurrency = docCurrency;
        marketingDocument.Project = contract.ProjectId;
        marketingDocument.PaymentMethod = contract.PaymentMethod;
        marketingDocument.PaymentGroupCode = contract.GroupNum;
        marketingDocument.OpeningRemarks = contract.Header;
        marketingDocument.ClosingRemarks = contract.Footer;
        marketingDocument.DiscountPercent = billing.HeaderDiscPerc;
        marketingDocument.ShipToCode = shipFromBusinessPartner;
        // The comment text goes through i18n with the contract id as its single argument, so
        // contract 42 puts 42 in the {0} slot.
        marketingDocument.Comments = "Baseado no faturamento do Contrato [{0}].".i18n(new object[] { contractId });
        marketingDocument.U_MeasureId = measurementId;
        marketingDocument.U_ContractId = contractId;
        marketingDocument.U_InstallmentId = installmentId;
        marketingDocument.U_InstallmentSeq = installmentSequence;
        marketingDocument.U_DocumentSboType = (int)DocumentSboTypeEnum.Invoice;
        marketingDocument.U_IV_Juros = contract.MeldeVelInterest;
        marketingDocument.U_IV_Multa = contract.MeldeVelFine;

        // Stores the billing id, tagged with the invoice type, as the integration key on the
        // document.
        marketingDocument.U_C1_IntegrationKey = billing.Id;
        marketingDocument.U_C1_IntegrationType = (int)DocumentSboTypeEnum.Invoice;

        // The due date comes from the billing only when the setting does not take the payment
        // group from the measurement; otherwise DocDueDate is left unset here.
        if (!setting.UseGroupNumFromMeasurement)
            marketingDocument.DocDueDate = billing.DueDate;

        if (!setting.UseTaxLogon)
            marketingDocument.BPL_IDAssignedToInvoice = bplId;

        if (billing.FutureDeliveyInvoice)
            marketingDocument.ReserveInvoice = "Y";

        // When the contract bills in system currency, billing.DocCurrency overrides whatever
        // currency was chosen above.
        if (contract.ShouldBillInSystemCurrency(setting))
            marketingDocument.DocCurrency = billing.DocCurrency;

        // Invoice dates are set from the installment id of the first billing line, and the
        // contract and measurement user fields are then copied onto the header.
        _invoiceProvisionHelper.SetInvoiceDates(marketingDocument, setting, installmentId, billCalcParams);
        FillUserFields(marketingDocument, billing, contract, measurementId);

        return marketingDocument;
    }

    /// <summary>
    /// Copies contract user fields first. Measurement user fields are added only when every billing
    /// line refers to measurementId and each one is a billing measurement. An empty Lines
    /// collection passes both All checks, so measurement fields are still applied in that case.
    /// </summary>
    public void FillUserFields(IMarketingDocument document, Billing billing, Contract contract, int measurementId)
    {
        //Campos do contrato
        var contractUserFields = _contractService.GetUserFieldsWithValue(contract.Id, ContractOne.Common.Sbo.eYesNo.Yes);
        _userFieldDService.FillDocumentByUserFields(document, contractUserFields);

        //Campos da medição
        if (billing.Lines.All(c => measurementId == c.MeasurementId) && billing.Lines.All(c => c.IsBillingMeasurement()))
        {
            var measurementUserFields = _measurementService.GetUserFieldsWithValueFromMeasurement(measurementId, ContractOne.Common.Sbo.eYesNo.Yes);
            _userFieldDService.FillDocumentByUserFields(document, measurementUserFields);
        }
    }

    /// <summary>
    /// Every billing line must carry a measurement apportionment, or the build stops with an
    /// exception naming the line and billing ids. An apportionment that has its own lines is
    /// expanded by the line-level factory, and one without lines goes to the apportionment-level
    /// factory. Both factories receive the billing rate.
    /// </summary>
    public void SetInvoiceLine(IMarketingDocument document, Billing billing, Contract contract, Setting setting)
    {
        foreach (var billingLine in billing.Lines)
        {
            var msrApportmnt = billingLine.MeasurementApportionment;

            if (msrApportmnt == null)
                throw new MeasurementApportionmentNotFoundInBillingLineException(billingLine.Id, billing.Id);

            if (msrApportmnt.Lines.Count > 0)
                _billingInvoiceByMsrAppLineService.SetInvoiceLine(document, msrApportmnt, setting, contract, billingLine, billing.Rate);
            else
                _billingInvoiceByMsrAppFac.SetInvoiceLine(document, msrApportmnt, setting, contract, billingLine, billing.Rate);
        }
    }
}
