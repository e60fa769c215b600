/*
 * Turns an existing purchase order into a purchase invoice and keeps local records of those
 * invoices. CreateDocumentXmlFile reads the order by key through the DI service. It copies the
 * order's header and every line into an in-memory marketing document, and each invoice line points
 * back to its order line. AddDocument then serialises that document to XML, loads it into a new
 * SAP purchase invoice and adds it. CreateProvisionInvoice and Add build and save the local
 * invoice record from a DocEntry the caller supplies. CancelProvisionInvoice and CancelDocument
 * cancel the local record and the SAP invoice separately.
 */
using System.Collections.Generic;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Provisions.Repositories;
using ContractOne.DI.Sbo.Interfaces;
using Obberel.Framework;
using SAPbobsCOM;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public class BeneficiaryProvisionInvoiceService : IBeneficiaryProvisionInvoiceService
    {
        private readonly ITableAdapterHelper _tableAdapterHelper;

        private readonly IBeneficiaryProvisionInvoiceRepository _beneficiaryProvisionInvoiceRepository;

        private readonly ISboDiService _sboDiService;

        private readonly IMarketingDocumentService _marketingDocumentService;

        private readonly IMeasurementProvisionRepository _measurementProvisionRepository;

        public BeneficiaryProvisionInvoiceService(ITableAdapterHelper tableAdapterHelper,
            IBeneficiaryProvisionInvoiceRepository beneficiaryProvisionInvoiceRepository,
            ISboDiService sboDiService,
            IMarketingDocumentService marketingDocumentService,
            IMeasurementProvisionRepository measurementProvisionRepository)
        {
            _tableAdapterHelper = tableAdapterHelper;
            _beneficiaryProvisionInvoiceRepository = beneficiaryProvisionInvoiceRepository;
            _sboDiService = sboDiService;
            _marketingDocumentService = marketingDocumentService;
            _measurementProvisionRepository = measurementProvisionRepository;
        }

        public List<BeneficiaryProvisionDocMarketing> GetProvisionInvoices(IProvisionFilter filters, string dateType)
        {
            return _beneficiaryProvisionInvoiceRepository.GetProvisionInvoices(filters, dateType);
        }

        public BeneficiaryProvisionInvoice Get(int id)
        {
            return _beneficiaryProvisionInvoiceRepository.Get(id);
        }

        public List<BeneficiaryProvisionInvoice> GetByBeneficiaryProvisionId(int beneficiaryProvisionId)
        {
            return _beneficiaryProvisionInvoiceRepository.GetByBeneficiaryProvisionId(beneficiaryProvisionId);
        }

        /// <summary>
        /// Despite its name, this returns an in-memory document, not XML; the XML is produced later
        /// in AddDocument. Header values come from the purchase order, the sequence code and dates
        /// from provisionParam, and the contract and measure ids from docSbo.
        /// </summary>
        public IMarketingDocument CreateDocumentXmlFile(
            BeneficiaryProvisionDocMarketing docSbo,
            IProvisionParam provisionParam)
        {
            IMarketingDocument document = new MarketingDocument();

            // The order is looked up by the DocEntry held on docSbo. It stays open until
            // CreateLines has read its rows, and it is handed to ReleaseCom only after that.
            var order = _sboDiService.GetByKey(BoObjectTypes.oPurchaseOrders, docSbo.BeneficiaryProvisionOrderDocEntry);

            // This setting is passed down to CreateLine, where it decides each line's WTLiable
            // value.
            var useTaxDeterminationSAP = provisionParam.Setting.UseTaxDeterminationIRFSAP;

            SetDocDateAndTaxDate(document, provisionParam);

            document.BoObjectTypesEnum = eDocObjectType.oPurchaseInvoices;
            document.SequenceCode = (int)provisionParam.PurchaseTaxModelUser.SeqCode;
            document.DocCurrency = order.DocCurrency;
            document.CardCode = order.CardCode;
            document.CardName = order.CardName;
            document.DocDueDate = order.DocDueDate;
            document.Project = order.Project;
            document.BPL_IDAssignedToInvoice = order.BPL_IDAssignedToInvoice;
            document.ShipToCode = order.ShipToCode;
            document.PayToCode = order.PayToCode;
            document.AttachmentEntry = order.AttachmentEntry;
            document.SeriesString = order.SeriesString;
            document.DiscountPercent = order.DiscountPercent.To<decimal>();
            document.PaymentGroupCode = order.PaymentGroupCode;
            document.PaymentMethod = order.PaymentMethod;
            document.Comments = order.Comments;

            // Only Incoterms is carried over from the order's tax extension; the other fields keep
            // whatever a new MarketingDocumentTaxExtension holds.
            document.TaxExtension = new MarketingDocumentTaxExtension
            {
                Incoterms = order.TaxExtension.Incoterms
            };

            document.ContactPersonCode = order.ContactPersonCode;

            document.U_ContractId = docSbo.ContractId;
            document.U_MeasureId = docSbo.MeasurementId;
            document.U_DocumentSboType = (int)Sbo.DocumentSboTypeEnum.Provision; //Faturamento do fornecedor

            // Must run before ReleaseCom below, because CreateLines reads order.Lines through the
            // same object.
            CreateLines(document, order, provisionParam, useTaxDeterminationSAP);

            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(order);

            return document;
        }

        private void CreateLines(IMarketingDocument document, Documents order, IProvisionParam provisionParam, bool useTaxDeterminationSAP)
        {
            // Visits rows 0 to Count-1. SetCurrentLine moves the cursor of order.Lines, and
            // CreateLine reads whichever row is current, so the call order here fixes which row is
            // copied. An order with three rows gives three invoice lines in the same order.
            for (var index = 0; index < order.Lines.Count; index++)
            {
                order.Lines.SetCurrentLine(index);

                document.Lines.Add(CreateLine(order.Lines, provisionParam, useTaxDeterminationSAP));
            }
        }

        /// <summary>
        /// Copies one order row. BaseEntry, BaseLine and BaseTypeEnum point the invoice line at
        /// that row of the purchase order.
        /// </summary>
        private IMarketingDocumentLine CreateLine(Document_Lines line, IProvisionParam provisionParam, bool useTaxDeterminationSAP)
        {
            IMarketingDocumentLine marketingDocumentLine = new MarketingDocumentLine();

            marketingDocumentLine.ItemCode = line.ItemCode;
            marketingDocumentLine.ItemDescription = line.ItemDescription;
            marketingDocumentLine.Quantity = line.Quantity.To<decimal>();
            marketingDocumentLine.UnitPrice = line.UnitPrice.To<decimal>();
            marketingDocumentLine.LineTotal = line.LineTotal.To<decimal>();
            marketingDocumentLine.Usage = line.Usage.To<int>();
            marketingDocumentLine.ProjectCode = line.ProjectCode;
            marketingDocumentLine.BaseEntry = line.DocEntry;
            marketingDocumentLine.BaseLine = line.LineNum;
            marketingDocumentLine.BaseTypeEnum = eDocObjectType.oPurchaseOrders;

            // The optional fields below are assigned only when the order row has a value, so
            // otherwise the new line keeps its own default. A discount of 0 is left unset, while
            // 5.5 is copied.
            var zero = decimal.Zero;

            if (!zero.Equals(line.DiscountPercent.To<decimal>()))
                marketingDocumentLine.DiscountPercent = line.DiscountPercent.To<decimal>();

            // TaxCode and WarehouseCode are checked with IsNullOrEmpty, so a value made only of
            // spaces is still copied. The other codes use IsNullOrWhiteSpace and skip such a
            // value.
            if (!string.IsNullOrEmpty(line.TaxCode))
                marketingDocumentLine.TaxCode = line.TaxCode;

            if (!string.IsNullOrWhiteSpace(line.CFOPCode))
                marketingDocumentLine.CFOPCode = line.CFOPCode;

            if (!string.IsNullOrWhiteSpace(line.CSTCode))
                marketingDocumentLine.CSTCode = line.CSTCode;

            if (!string.IsNullOrEmpty(line.WarehouseCode))
                marketingDocumentLine.WarehouseCode = line.WarehouseCode;

            if (!string.IsNullOrWhiteSpace(line.CostingCode))
                marketingDocumentLine.CostingCode = line.CostingCode;

            if (!string.IsNullOrWhiteSpace(line.CostingCode2))
                marketingDocumentLine.CostingCode2 = line.CostingCode2;

            if (!string.IsNullOrWhiteSpace(line.CostingCode3))
                marketingDocumentLine.CostingCode3 = line.CostingCode3;

            if (!string.IsNullOrWhiteSpace(line.CostingCode4))
                marketingDocumentLine.CostingCode4 = line.CostingCode4;

            if (!string.IsNullOrWhiteSpace(line.CostingCode5))
                marketingDocumentLine.CostingCode5 = line.CostingCode5;

            // There are three outcomes. If the setting is off, the line gets "N". If it is on and
            // the repository reports the item as liable, the line gets "Y". If it is on and the
            // item is not liable, WTLiable is left unset.
            if (!useTaxDeterminationSAP)
                marketingDocumentLine.WTLiable = "N";
            else if (_measurementProvisionRepository.IsWTLiable(line.ItemCode))
                marketingDocumentLine.WTLiable = "Y";

            return marketingDocumentLine;
        }

        /// <summary>
        /// Either both dates come from the provision parameters, or both are set to the server
        /// date; the two sources are never mixed.
        /// </summary>
        private void SetDocDateAndTaxDate(
            IMarketingDocument document,
            IProvisionParam provisionParam)
        {
            if (provisionParam.UseDatesFromProvision)
            {
                document.DocDate = provisionParam.ProvisionDocDate;
                document.TaxDate = provisionParam.ProvisionTaxDate;
            }
            else
                document.DocDate = document.TaxDate = provisionParam.ServerDate;
        }

        /// <summary>
        /// Creates an empty SAP purchase invoice and fills it by reading the marketing document's
        /// XML with ReadXml. It adds it with a localised error message, releases the COM object,
        /// and returns whatever Add returned.
        /// </summary>
        public int AddDocument(IMarketingDocument marketingDocument)
        {
            var documents = _sboDiService.CreateDocument(BoObjectTypes.oPurchaseInvoices);

            documents.Browser.ReadXml(_marketingDocumentService.CreateDocumentXmlFile(marketingDocument), 0);

            var returnValue = _sboDiService.Add(documents, "Erro ao criar nota fiscal no SAP.".i18n());

            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(documents);

            return returnValue;
        }

        /// <summary>
        /// Builds the local record without saving it; Add must be called to persist it. Card code
        /// and name come from the order fields of docMarketing, and DateAdd is the server date.
        /// </summary>
        public BeneficiaryProvisionInvoice CreateProvisionInvoice(BeneficiaryProvisionDocMarketing docMarketing, IProvisionParam provisionParams, int docEntry)
        {
            BeneficiaryProvisionInvoice beneficiaryProvisionInvoice = _tableAdapterHelper.CreateObject<BeneficiaryProvisionInvoice>();

            beneficiaryProvisionInvoice.DocEntry = docEntry;
            beneficiaryProvisionInvoice.CardCode = docMarketing.BeneficiaryProvisionOrderCardCode;
            beneficiaryProvisionInvoice.CardName = docMarketing.BeneficiaryProvisionOrderCardName;
            beneficiaryProvisionInvoice.DocTotal = docMarketing.DocTotal;
            beneficiaryProvisionInvoice.BeneficiaryProvisionId = docMarketing.BeneficiaryProvisionId;
            beneficiaryProvisionInvoice.DateAdd = provisionParams.ServerDate;

            return beneficiaryProvisionInvoice;
        }

        /// <summary>
        /// The Id is read after the repository's Add, so it reflects whatever value Add leaves on
        /// the object.
        /// </summary>
        public int Add(BeneficiaryProvisionInvoice beneficiaryProvisionInvoice)
        {
            _beneficiaryProvisionInvoiceRepository.Add(beneficiaryProvisionInvoice);

            return beneficiaryProvisionInvoice.Id;
        }

        public void Update(BeneficiaryProvisionInvoice beneficiaryProvisionInvoice)
        {
            _beneficiaryProvisionInvoiceRepository.Update(beneficiaryProvisionInvoice);
        }

        /// <summary>
        /// Only the local record is marked canceled and modified, then saved; the SAP invoice is
        /// cancelled separately through CancelDocument.
        /// </summary>
        public void CancelProvisionInvoice(BeneficiaryProvisionInvoice invoice)
        {
            invoice.SetCanceled();
            invoice.SetModifyState();

            Update(invoice);
        }

        /// <summary>
        /// Cancels the SAP purchase invoice by its id and passes cancelOnDocDate through to the DI
        /// service unchanged.
        /// </summary>
        public void CancelDocument(int purchaseInvoiceId, bool cancelOnDocDate)
        {
            _sboDiService.CancelInvoice(BoObjectTypes.oPurchaseInvoices, Obberel.DI.B1.Documents.eDocumentObjectType.oPurchaseInvoices, purchaseInvoiceId, cancelOnDocDate);
        }
    }
}
