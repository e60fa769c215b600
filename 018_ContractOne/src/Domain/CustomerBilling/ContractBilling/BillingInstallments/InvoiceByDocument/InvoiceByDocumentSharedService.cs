/*
 * Turns an existing order, read through the SAP Business One DI API, into an invoice marketing
 * document, and refreshes placeholders in that order's remarks.
 * CreateMarketingDocumentFromDocument copies the header. CreateMarketingDocumentLinesFromDocument
 * then walks the order lines, linking each invoice line to its order line and attaching
 * withholding tax, serial number and batch entries keyed by the invoice line number. The DI API
 * line collections act as cursors, so every read of line data follows a SetCurrentLine call.
 * FillUserFields applies contract user fields and then measurement user fields to a header.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using IMeasurementLineTaxRepository = ContractOne.Domain.Measurements.IMeasurementLineTaxRepository;
using IMarketingDocument = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocument;
using IMarketingDocumentBatchNumber = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocumentBatchNumber;
using IMarketingDocumentLine = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocumentLine;
using IMarketingDocumentSerialNumber = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocumentSerialNumber;
using IMarketingDocumentService= ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocumentService;
using IMarketingDocumentWithholdingTaxLine = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocumentWithholdingTaxLine;
using MarketingDocument = ContractOne.Common.Sbo.MarketingDocuments.MarketingDocument;
using MarketingDocumentBatchNumber = ContractOne.Common.Sbo.MarketingDocuments.MarketingDocumentBatchNumber;
using MarketingDocumentLine = ContractOne.Common.Sbo.MarketingDocuments.MarketingDocumentLine;
using MarketingDocumentSerialNumber = ContractOne.Common.Sbo.MarketingDocuments.MarketingDocumentSerialNumber;
using MarketingDocumentWithholdingTaxLine = ContractOne.Common.Sbo.MarketingDocuments.MarketingDocumentWithholdingTaxLine;
using DocumentSboTypeEnum = ContractOne.Domain.Sbo.DocumentSboTypeEnum;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;

public class InvoiceByDocumentSharedService : IInvoiceByDocumentSharedService
{
    private readonly IMeasurementLineTaxRepository _measurementLineTaxRepository;
    private readonly IMarketingDocumentService _marketingDocumentService;
    private readonly IContractLineService _contractLineService;
    private readonly IMeasurementService _measurementService;
    private readonly IUserFieldDService _userFieldDService;
    private readonly IContractService _contractService;
    private readonly ISboDiService _sboDiService;

    public InvoiceByDocumentSharedService(IMeasurementLineTaxRepository measurementLineTaxRepository, IMarketingDocumentService marketingDocumentService, IContractLineService contractLineService, IMeasurementService measurementService, IUserFieldDService userFieldDService, IContractService contractService, ISboDiService sboDiService)
    {
        _measurementLineTaxRepository = measurementLineTaxRepository;
        _marketingDocumentService = marketingDocumentService;
        _contractLineService = contractLineService;
        _measurementService = measurementService;
        _userFieldDService = userFieldDService;
        _contractService = contractService;
        _sboDiService = sboDiService;
    }

    /// <summary>
    /// Runs only when the setting asks for remarks to be refreshed on billing. The replaced remarks
    /// are placed in an otherwise empty order document, which is serialized to XML and read into
    /// the live DI API document. That document is saved through the DI service only if at least one
    /// placeholder was found.
    /// </summary>
    public void UpdateRemarks(SAPbobsCOM.ICompany company, SAPbobsCOM.IDocuments document, Setting setting, DateTime currentDate)
    {
        if (!setting.UpdateRemarksOnOrderWhenBill)
            return;

        string xmlContent;

        IMarketingDocument updateDocument = new MarketingDocument();
        updateDocument.BoObjectTypesEnum = ContractOne.Common.Sbo.Documents.eDocObjectType.oOrders;
        bool shouldUpdate = false;

        if (UpdateRemarks(document.OpeningRemarks, currentDate, document.DocDueDate, out string updatedOpeningRemarks))
        {
            updateDocument.OpeningRemarks = updatedOpeningRemarks;
            shouldUpdate = true;
        }

        if (UpdateRemarks(document.ClosingRemarks, currentDate, document.DocDueDate, out string updatedClosingRemarks))
        {
            updateDocument.ClosingRemarks = updatedClosingRemarks;
            shouldUpdate = true;
        }

        xmlContent = _marketingDocumentService.CreateDocumentXmlFile(updateDocument);
        document.Browser.ReadXml(xmlContent, 0);

        if (shouldUpdate)
            _sboDiService.UpdateDocument(company, document, "");
    }

    /// <summary>
    /// Replaces both placeholders in one pass with month/year and no zero padding: a current date
    /// in month 3 gives "3/" followed by the year, and the due date fills the other placeholder the
    /// same way. When neither placeholder appears, it returns false and hands back the text
    /// unchanged.
    /// </summary>
    private bool UpdateRemarks(string documentRemarks, DateTime currentDate, DateTime docDueDate, out string updatedRemarks)
    {
        if (documentRemarks.Contains("{RefDataFaturamento}") || documentRemarks.Contains("{RefDataVencimento}"))
        {
            updatedRemarks = documentRemarks.Replace("{RefDataFaturamento}", $"{currentDate.Month}/{currentDate.Year}").Replace("{RefDataVencimento}", $"{docDueDate.Month}/{docDueDate.Year}");

            return true;
        }
        updatedRemarks = documentRemarks;

        return false;
    }

    /// <summary>
    /// Header fields come from the source order rather than the contract. Confirmation and pick are
    /// set to the Yes string, and the billing id with the invoice type is stored as the integration
    /// key.
    /// </summary>
    public IMarketingDocument CreateMarketingDocumentFromDocument(SAPbobsCOM.IDocuments document, Billing billing, Setting setting, int bplId, Contract contract)
    {
        IMarketingDocument marketingDocument = new MarketingDocument();
        marketingDocument.BoObjectTypesEnum = ContractOne.Common.Sbo.Documents.eDocObjectType.oInvoices;
        marketingDocument.CardCode = document.CardCode;
        marketingDocument.Confirmed = ContractOne.Common.Sbo.YesNoClass.ToYesNoString(ContractOne.Common.Sbo.eYesNo.Yes);
        marketingDocument.Pick = ContractOne.Common.Sbo.YesNoClass.ToYesNoString(ContractOne.Common.Sbo.eYesNo.Yes);
        marketingDocument.SequenceCode = (int)billing.SequenceCode;
        marketingDocument.SalesPersonCode = document.SalesPersonCode;
        marketingDocument.DocCurrency = document.DocCurrency;
        marketingDocument.Project = document.Project;
        marketingDocument.PaymentMethod = document.PaymentMethod;
        marketingDocument.PaymentGroupCode = document.PaymentGroupCode;

        marketingDocument.U_C1_IntegrationKey = billing.Id;
        marketingDocument.U_C1_IntegrationType = (int)DocumentSboTypeEnum.Invoice;

        // The gating matches the billing-based invoice: the due date is copied only when the
        // payment group is not taken from the measurement, the branch only when tax logon is off,
        // and the reserve flag only for future-delivery billings.
        if (!setting.UseGroupNumFromMeasurement)
            marketingDocument.DocDueDate = document.DocDueDate;

        if (!setting.UseTaxLogon)
            marketingDocument.BPL_IDAssignedToInvoice = bplId;

        if (billing.FutureDeliveyInvoice)
            marketingDocument.ReserveInvoice = ContractOne.Common.Sbo.YesNoClass.ToYesNoString(ContractOne.Common.Sbo.eYesNo.Yes);

        return marketingDocument;
    }

    /// <summary>
    /// lineNum is passed by reference and incremented once per order line, so a caller building one
    /// invoice from several orders keeps line numbers consecutive and unique. Withholding, serial
    /// and batch entries go into the document-level lists keyed to the invoice line number, so
    /// LineNum must be set before those helpers run.
    /// </summary>
    public List<IMarketingDocumentLine> CreateMarketingDocumentLinesFromDocument(IMarketingDocument marketingDocument, SAPbobsCOM.IDocuments document, Billing billing, Contract contract, Setting setting, ref int lineNum)
    {
        List<IMarketingDocumentLine> lines = new List<IMarketingDocumentLine>();

        for (int i = 0; i < document.Lines.Count; i++)
        {
            // SetCurrentLine moves the DI API cursor. documentLine and the helper calls below all
            // read whichever line it points at, so this call must come first in each iteration.
            document.Lines.SetCurrentLine(i);

            SAPbobsCOM.Document_Lines documentLine = document.Lines;

            IMarketingDocumentLine marketingDocumentLine = new MarketingDocumentLine();
            marketingDocumentLine.LineNum = lineNum;
            // BaseType, BaseEntry and BaseLine tie the invoice line to the exact order line it is
            // drawn from.
            marketingDocumentLine.BaseTypeEnum = ContractOne.Common.Sbo.Documents.eDocObjectType.oOrders;
            marketingDocumentLine.BaseEntry = documentLine.DocEntry;
            marketingDocumentLine.BaseLine = documentLine.LineNum;
            marketingDocumentLine.ItemCode = documentLine.ItemCode;
            marketingDocumentLine.Quantity = documentLine.Quantity.To<decimal>();

            // Price is copied only when the order line has no discount percent; for a discounted
            // line, the unit price is not taken from Price here.
            if (documentLine.DiscountPercent == 0)
                marketingDocumentLine.UnitPrice = documentLine.Price.To<decimal>();

            // When billing in system currency, the price is multiplied by the billing rate and
            // rounded to six places away from zero. For example, 10.1234567 × 5 = 50.6172835
            // becomes 50.617284.
            if (contract.ShouldBillInSystemCurrency(setting))
                marketingDocumentLine.UnitPrice = Math.Round(marketingDocumentLine.UnitPrice * billing.Rate, 6, MidpointRounding.AwayFromZero);

            marketingDocumentLine.ProjectCode = documentLine.ProjectCode;
            marketingDocumentLine.Usage = documentLine.Usage.To<int>();
            marketingDocumentLine.SalesPersonCode = documentLine.SalesPersonCode;
            marketingDocumentLine.CostingCode = documentLine.CostingCode;
            marketingDocumentLine.CostingCode2 = documentLine.CostingCode2;
            marketingDocumentLine.CostingCode3 = documentLine.CostingCode3;
            marketingDocumentLine.CostingCode4 = documentLine.CostingCode4;
            marketingDocumentLine.CostingCode5 = documentLine.CostingCode5;
            marketingDocumentLine.U_MsrApportmntId = billing.MeasurementApportionmentId;
            
            // The billing's account code is set only when the billing has a positive TransId.
            if (billing.TransId > 0)
                marketingDocumentLine.AccountCode = billing.Account;

            // Besides returning its entries, CreateWithholdingTaxLines may set WTLiable on this
            // line.
            marketingDocument.WithholdingTaxLines.AddRange(CreateWithholdingTaxLines(marketingDocumentLine, document.Lines));
            marketingDocument.SerialNumbers.AddRange(CreateDocumentSerialNumber(marketingDocumentLine, document.Lines));
            marketingDocument.BatchNumbers.AddRange(CreateBatchNumbers(marketingDocumentLine, document.Lines));

            lines.Add(marketingDocumentLine);
            // Contract line user fields are filled after the line is added to the list; the list
            // holds the same object, so the values still reach the returned line.
            CreateUserFieldsByContractLineUserFields(marketingDocumentLine, document.Lines);

            lineNum++;
        }

        return lines;
    }

    /// <summary>
    /// Reads the U_MeasurementLineId user field of the current order line, and a null or 0 value
    /// yields no entries. Otherwise each stored measurement line tax becomes one withholding entry
    /// with its code, base and amount, tied to the invoice line through Doc1LineNum.
    /// </summary>
    private List<IMarketingDocumentWithholdingTaxLine> CreateWithholdingTaxLines(IMarketingDocumentLine marketingDocumentLine, SAPbobsCOM.Document_Lines line)
    {
        List<IMarketingDocumentWithholdingTaxLine> lines = new List<IMarketingDocumentWithholdingTaxLine>();

        string measurementLineId = "U_MeasurementLineId";
        object value = line.UserFields.Fields.Item(measurementLineId).Value;
        int id = value == null ? 0 : value.To<int>();

        if (id != 0)
        {
            List<MeasurementLineTax> measurementLineTaxes = _measurementLineTaxRepository.GetByMeasurementLineId(id);

            if (measurementLineTaxes.Any())
                marketingDocumentLine.WTLiable = ContractOne.Common.Sbo.YesNoClass.ToYesNoString(ContractOne.Common.Sbo.eYesNo.Yes);

            foreach (MeasurementLineTax measurementLineTax in measurementLineTaxes)
            {
                IMarketingDocumentWithholdingTaxLine withholdingTaxLine = new MarketingDocumentWithholdingTaxLine();
                withholdingTaxLine.Doc1LineNum = marketingDocumentLine.LineNum;
                withholdingTaxLine.WTCode = measurementLineTax.WtCode;
                withholdingTaxLine.TaxableAmount = measurementLineTax.TaxBase;
                withholdingTaxLine.WTAmount = measurementLineTax.TaxSum;

                lines.Add(withholdingTaxLine);
            }
        }

        return lines;
    }

    /// <summary>
    /// Walks the serial numbers of the current order line with their own cursor and copies the
    /// system and internal numbers, tagging each with the invoice line number.
    /// </summary>
    private List<IMarketingDocumentSerialNumber> CreateDocumentSerialNumber(IMarketingDocumentLine marketingDocumentLine, SAPbobsCOM.Document_Lines line)
    {
        List<IMarketingDocumentSerialNumber> lines = new List<IMarketingDocumentSerialNumber>();

        for (int i = 0; i < line.SerialNumbers.Count; i++)
        {
            line.SerialNumbers.SetCurrentLine(i);

            IMarketingDocumentSerialNumber serialNumberLine = new MarketingDocumentSerialNumber();
            serialNumberLine.BaseLineNumber = marketingDocumentLine.LineNum;
            serialNumberLine.SystemSerialNumber = line.SerialNumbers.SystemSerialNumber;
            serialNumberLine.InternalSerialNumber = line.SerialNumbers.InternalSerialNumber;

            lines.Add(serialNumberLine);
        }

        return lines;
    }

    /// <summary>
    /// Walks the current order line's batch numbers with their own cursor and copies batch number
    /// and quantity, tagged with the invoice line number.
    /// </summary>
    private List<IMarketingDocumentBatchNumber> CreateBatchNumbers(IMarketingDocumentLine marketingDocumentLine, SAPbobsCOM.Document_Lines line)
    {
        List<IMarketingDocumentBatchNumber> lines = new List<IMarketingDocumentBatchNumber>();

        for (int i = 0; i < line.BatchNumbers.Count; i++)
        {
            line.BatchNumbers.SetCurrentLine(i);

            IMarketingDocumentBatchNumber batchNumberLine = new MarketingDocumentBatchNumber();
            batchNumberLine.BaseLineNumber = marketingDocumentLine.LineNum;
            batchNumberLine.BatchNumber = line.BatchNumbers.BatchNumber;
            batchNumberLine.Quantity = line.BatchNumbers.Quantity;

            lines.Add(batchNumberLine);
        }

        return lines;
    }

    /// <summary>
    /// A null or 0 U_ContractLineId leaves the line untouched; otherwise the contract line's user
    /// fields that have values are copied onto the invoice line.
    /// </summary>
    private void CreateUserFieldsByContractLineUserFields(IMarketingDocumentLine marketingDocumentLine, SAPbobsCOM.Document_Lines line)
    {
        object value = line.UserFields.Fields.Item("U_ContractLineId").Value;
        int id = value == null ? 0 : value.To<int>();

        if (id != 0)
        {
            List<UserFieldD> list = _contractLineService.GetUserFieldsWithValue(id, ContractOne.Common.Sbo.eYesNo.Yes);

            _userFieldDService.FillDocumentLineByUserFields(marketingDocumentLine, list);
        }
    }

    /// <summary>
    /// Contract user fields are applied first. Measurement user fields follow only when every
    /// billing line refers to measurementId and each is a billing measurement, and an empty Lines
    /// collection satisfies both checks.
    /// </summary>
    public void FillUserFields(IMarketingDocument document, Billing billing, int contractId, int measurementId)
    {
        //Campos do contrato
        List<UserFieldD> contractUserFields = _contractService.GetUserFieldsWithValue(contractId, ContractOne.Common.Sbo.eYesNo.Yes);
        _userFieldDService.FillDocumentByUserFields(document, contractUserFields);

        //Campos da medição
        if (billing.Lines.All(c => measurementId == c.MeasurementId) && billing.Lines.All(c => c.IsBillingMeasurement()))
        {
            List<UserFieldD> measurementUserFields = _measurementService.GetUserFieldsWithValueFromMeasurement(measurementId, ContractOne.Common.Sbo.eYesNo.Yes);
            _userFieldDService.FillDocumentByUserFields(document, measurementUserFields);
        }

    }

}
