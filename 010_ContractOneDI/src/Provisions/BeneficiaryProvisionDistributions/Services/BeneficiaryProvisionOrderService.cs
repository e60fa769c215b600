/*
 * Builds SAP purchase orders for beneficiary provisions and keeps local records of them.
 * CreateDocumentXmlFile assembles an in-memory marketing document from the distribution data, the
 * measurement and the contract. It adds one line per beneficiary, or one line per distinct
 * provision line when the provision is classified as centralized. AddDocument serialises the
 * document to XML and can insert a ContactPersonCode element before loading it into a new SAP
 * purchase order. CreateProvisionOrder, Add, SetProvisionOrderClosed and CancelProvisionOrder
 * create, store, close and cancel the local order record. SetProvisionOrderClosed also links the
 * record to an invoice id, which GetByProvisionInvoiceId later looks up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.DI.Contracts;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using Obberel.Framework;
using SAPbobsCOM;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public class BeneficiaryProvisionOrderService : IBeneficiaryProvisionOrderService
    {
        private readonly ITableAdapterHelper _tableAdapterHelper;

        private readonly ISboDiService _sboDiService;

        private readonly IUserFieldDService _userFieldDService;

        private readonly IBeneficiaryProvisionOrderRepository _beneficiaryProvisionOrderRepository;

        private readonly IMarketingDocumentService _marketingDocumentService;

        public BeneficiaryProvisionOrderService(ITableAdapterHelper tableAdapterHelper,
            ISboDiService sboDiService,
            IUserFieldDService userFieldDService,
            IBeneficiaryProvisionOrderRepository beneficiaryProvisionOrderRepository,
            IMarketingDocumentService marketingDocumentService)
        {
            _tableAdapterHelper = tableAdapterHelper;
            _sboDiService = sboDiService;
            _userFieldDService = userFieldDService;
            _beneficiaryProvisionOrderRepository = beneficiaryProvisionOrderRepository;
            _marketingDocumentService = marketingDocumentService;
        }

        public List<BeneficiaryProvisionDocMarketing> GetProvisionOrders(IProvisionFilter filters, string dateType)
        {
            return _beneficiaryProvisionOrderRepository.GetProvisionOrders(filters, dateType);
        }

        public BeneficiaryProvisionOrder Get(int id)
        {
            return _beneficiaryProvisionOrderRepository.Get(id);
        }

        public List<BeneficiaryProvisionOrder> GetByBeneficiaryProvisionId(int beneficiaryProvisionId)
        {
            return _beneficiaryProvisionOrderRepository.GetByBeneficiaryProvisionId(beneficiaryProvisionId);
        }

        public List<BeneficiaryProvisionOrder> GetByProvisionInvoiceId(int provisionInvoiceId)
        {
            return _beneficiaryProvisionOrderRepository.GetByProvisionInvoiceId(provisionInvoiceId);
        }

        /// <summary>
        /// Header values come from three sources. Partner, contact and bank details come from
        /// docSbo. Due date, currency, payment terms and ids come from the measurement. Sales
        /// person, project and addresses come from the contract, and the branch comes from
        /// docToAllow.
        /// </summary>
        public IMarketingDocument CreateDocumentXmlFile(
            BeneficiaryProvisionDistributionDocSbo docSbo,
            BeneficiaryProvisionDistributionDocToAllow docToAllow,
            IProvisionParam provisionParam)
        {
            var contract = docToAllow.Contract;
            var measurement = docToAllow.Measurement;

            IMarketingDocument document = new MarketingDocument();

            SetDocDateAndTaxDate(document, provisionParam);

            document.BoObjectTypesEnum = eDocObjectType.oPurchaseOrders;
            document.CardCode = docSbo.CardCode;
            document.CardName = docSbo.CardName;
            document.DocDueDate = measurement.DueDate;
            document.Comments = measurement.GetComments();
            document.BPL_IDAssignedToInvoice = docToAllow.BplId;
            document.SalesPersonCode = contract.SlpCode;
            document.DocCurrency = measurement.Currency;
            document.Project = contract.ProjectId;
            document.PaymentMethod = measurement.PaymentMethod;
            // GroupNum is cast to int before it is assigned.
            document.PaymentGroupCode = (int)measurement.GroupNum;
            document.PayToCode = contract.PayToCode;
            document.ShipToCode = contract.ShipToCode;
            document.ContactPersonCode = docSbo.CntctPrsnCode;
            document.U_MeasureId = measurement.Id;
            document.U_ContractId = measurement.ContractId;
            document.U_InstallmentId = measurement.InstallmetId;
            document.U_TX_CodCei = measurement.TX_CodCei;

            document.U_DocumentSboType = (int)Sbo.DocumentSboTypeEnum.PreProvision; //Pedido de Compras
            document.U_IB_Banco = docSbo.BankCode;
            document.U_IB_Agencia = docSbo.BankBranch;
            document.U_IB_Conta = docSbo.BankAccount;

            // Contract user fields are applied to the header only, before any lines exist. Lines
            // receive measurement-line user fields inside CreateLine instead.
            _userFieldDService.FillDocumentByUserFields(document, contract.UserFieldsTemp);

            // Suppose two beneficiaries on provision line A hold 40 and 60, and one on line B
            // holds 25. The centralized branch gives two lines, A priced at A's MeasurementValue
            // and B at B's. The other branch gives three lines priced 40, 60 and 25.
            if (docToAllow.BeneficiaryProvision.IsClassificationProvisionTypeCentralized())
                CreateLinesByProvisionBeneficiaryLine(document, docSbo.Beneficiaries, measurement);
            else
                CreateLines(document, docSbo.Beneficiaries, measurement);

            return document;
        }

        /// <summary>
        /// Each beneficiary becomes its own line, priced at that beneficiary's DocTotal.
        /// </summary>
        private void CreateLines(IMarketingDocument document, List<BeneficiaryProvisionBenef> beneficiaries, Measurement measurement)
        {
            foreach (var beneficiary in beneficiaries)
            {
                var provisionLine = beneficiary.BeneficiaryProvisionLine;

                var lineTotal = beneficiary.DocTotal;

                document.Lines.Add(CreateLine(provisionLine, measurement, lineTotal));
            }
        }

        private void CreateLinesByProvisionBeneficiaryLine(IMarketingDocument document, List<BeneficiaryProvisionBenef> beneficiaries, Measurement measurement)
        {
            // Beneficiaries are grouped by the provision line object under its own equality, so
            // they merge only when their lines compare equal. GroupBy keeps groups in order of
            // first appearance, which fixes the line order.
            var groupByProvisionLines = beneficiaries.GroupBy(c => c.BeneficiaryProvisionLine);

            foreach (var groupedProvisionLines in groupByProvisionLines)
            {
                var provisionLine = groupedProvisionLines.Key;

                // The group's beneficiary amounts are not added up; the line is priced at the
                // provision line's MeasurementValue.
                var lineTotal = provisionLine.MeasurementValue;

                document.Lines.Add(CreateLine(provisionLine, measurement, lineTotal));
            }
        }

        /// <summary>
        /// Quantity is fixed at 1 and UnitPrice is set to lineTotal, so the line's value equals the
        /// amount passed in; for example, 250.00 becomes 1 × 250.00. The provision line's
        /// MeasurementDocLineId must match one of measurement.Lines. If none matches,
        /// FirstOrDefault yields null and the reads below throw.
        /// </summary>
        private IMarketingDocumentLine CreateLine(BeneficiaryProvisionLine provisionLine,
            Measurement measurement, decimal lineTotal)
        {
            IMarketingDocumentLine marketingDocumentLine = new MarketingDocumentLine();

            var measurementLine = measurement.Lines.FirstOrDefault(c => c.Id == provisionLine.MeasurementDocLineId);

            marketingDocumentLine.ItemCode = provisionLine.ItemCode;
            marketingDocumentLine.ItemDescription = provisionLine.ItemName;
            marketingDocumentLine.Quantity = 1;
            marketingDocumentLine.UnitPrice = lineTotal;
            marketingDocumentLine.ProjectCode = measurementLine.PrjCode;
            marketingDocumentLine.WarehouseCode = measurementLine.WhsCode;
            marketingDocumentLine.Usage = measurementLine.UsageId;
            // Every line gets the same account, the one on the measurement rather than on the
            // measurement line.
            marketingDocumentLine.AccountCode = measurement.Account;

            marketingDocumentLine.CostingCode = measurementLine.OcrCode;
            marketingDocumentLine.CostingCode2 = measurementLine.OcrCode2;
            marketingDocumentLine.CostingCode3 = measurementLine.OcrCode3;
            marketingDocumentLine.CostingCode4 = measurementLine.OcrCode4;
            marketingDocumentLine.CostingCode5 = measurementLine.OcrCode5;

            marketingDocumentLine.U_ContractLineId = measurementLine.ContractLineId;
            marketingDocumentLine.U_MeasurementLineId = measurementLine.Id;
            marketingDocumentLine.U_LineItemDesc = measurementLine.ContractLineItemDesc;

            // Line user fields come from the matched measurement line's contract-line set, after
            // the fixed fields above are set.
            _userFieldDService.FillDocumentByUserFields(marketingDocumentLine, measurementLine.ContractLineUserFieldsTemp);

            return marketingDocumentLine;
        }

        /// <summary>
        /// Builds one line from a single beneficiary at its DocTotal. It matches the other overload
        /// except that it applies no line user fields.
        /// </summary>
        private IMarketingDocumentLine CreateLine(BeneficiaryProvisionBenef beneficiary, Measurement measurement)
        {
            IMarketingDocumentLine marketingDocumentLine = new MarketingDocumentLine();

            var provisionLine = beneficiary.BeneficiaryProvisionLine;

            var measurementLine = measurement.Lines.FirstOrDefault(c => c.Id == provisionLine.MeasurementDocLineId);

            marketingDocumentLine.ItemCode = provisionLine.ItemCode;
            marketingDocumentLine.ItemDescription = provisionLine.ItemName;
            marketingDocumentLine.Quantity = 1;
            marketingDocumentLine.UnitPrice = beneficiary.DocTotal;
            marketingDocumentLine.ProjectCode = measurementLine.PrjCode;
            marketingDocumentLine.WarehouseCode = measurementLine.WhsCode;
            marketingDocumentLine.Usage = measurementLine.UsageId;
            marketingDocumentLine.AccountCode = measurement.Account;

            marketingDocumentLine.CostingCode = measurementLine.OcrCode;
            marketingDocumentLine.CostingCode2 = measurementLine.OcrCode2;
            marketingDocumentLine.CostingCode3 = measurementLine.OcrCode3;
            marketingDocumentLine.CostingCode4 = measurementLine.OcrCode4;
            marketingDocumentLine.CostingCode5 = measurementLine.OcrCode5;

            marketingDocumentLine.U_ContractLineId = measurementLine.ContractLineId;
            marketingDocumentLine.U_MeasurementLineId = measurementLine.Id;
            marketingDocumentLine.U_LineItemDesc = measurementLine.ContractLineItemDesc;

            return marketingDocumentLine;
        }

        /// <summary>
        /// Either both dates come from the provision parameters, or both are set to the server
        /// date.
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
        /// Creates an empty SAP purchase order, turns the marketing document into XML and loads it
        /// with ReadXml. It then adds it with a localised error message, releases the COM object
        /// and returns the value from Add.
        /// </summary>
        public int AddDocument(IMarketingDocument marketingDocument, bool preventDefaultBusinessPartnerContactUsage)
        {
            var documents = _sboDiService.CreateDocument(BoObjectTypes.oPurchaseOrders);

            var xml = _marketingDocumentService.CreateDocumentXmlFile(marketingDocument);

            // The XML is changed only when the caller asks for it and the document has no contact
            // set. A ContactPersonCode of 0 with the flag true triggers the change; a code of 7,
            // or the flag false, leaves the XML as produced.
            if (preventDefaultBusinessPartnerContactUsage && marketingDocument.ContactPersonCode == 0)
            {
                xml = FormatxmlIfNecessary(xml, documents);
            }

            documents.Browser.ReadXml(xml, 0);

            var returnValue = _sboDiService.Add(documents, "Erro ao criar pedido no SAP.".i18n());

            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(documents);

            return returnValue;
        }

        /// <summary>
        /// Inserts the element before the first "&lt;/row&gt;" that IndexOf finds, so it lands in
        /// the first row. Its value is the ContactPersonCode already on the newly created Documents
        /// object. For example, "…&lt;CardCode&gt;C1&lt;/CardCode&gt;&lt;/row&gt;" becomes
        /// "…&lt;CardCode&gt;C1&lt;/CardCode&gt;\n
        /// &lt;ContactPersonCode&gt;v&lt;/ContactPersonCode&gt;&lt;/row&gt;". XML with no
        /// "&lt;/row&gt;" is returned unchanged. This must run before ReadXml for the element to
        /// take effect.
        /// </summary>
        private string FormatxmlIfNecessary(string xml, Documents document)
        {
            var lindex = xml.IndexOf("</row>");
            if (lindex >= 0)
            {
                var element = string.Format("<{0}>{1}</{0}>", "ContactPersonCode", document.ContactPersonCode);
                return xml = xml.Insert(lindex, "\n " + element);
            }
            else
                return xml;
        }

        /// <summary>
        /// Builds the local record without saving it; Add must be called to persist it. The
        /// DocEntry comes from the caller, the provision id from docToAllow, and DateAdd is the
        /// server date.
        /// </summary>
        public BeneficiaryProvisionOrder CreateProvisionOrder(BeneficiaryProvisionDistributionDocSbo docSbo,
            BeneficiaryProvisionDistributionDocToAllow docToAllow,
            IProvisionParam provisionParams,
            int docEntry)
        {
            BeneficiaryProvisionOrder beneficiaryProvisionOrder = _tableAdapterHelper.CreateObject<BeneficiaryProvisionOrder>();

            beneficiaryProvisionOrder.DocEntry = docEntry;
            beneficiaryProvisionOrder.CardCode = docSbo.CardCode;
            beneficiaryProvisionOrder.CardName = docSbo.CardName;
            beneficiaryProvisionOrder.DocTotal = docSbo.DocTotal;
            beneficiaryProvisionOrder.BeneficiaryProvisionId = docToAllow.BeneficiaryProvision.Id;
            beneficiaryProvisionOrder.DateAdd = provisionParams.ServerDate;

            return beneficiaryProvisionOrder;
        }

        /// <summary>
        /// The Id is read after the repository's Add, so it reflects whatever value Add leaves on
        /// the object.
        /// </summary>
        public int Add(BeneficiaryProvisionOrder beneficiaryProvisionOrder)
        {
            _beneficiaryProvisionOrderRepository.Add(beneficiaryProvisionOrder);

            return beneficiaryProvisionOrder.Id;
        }

        public void Update(BeneficiaryProvisionOrder beneficiaryProvisionOrder)
        {
            _beneficiaryProvisionOrderRepository.Update(beneficiaryProvisionOrder);
        }

        /// <summary>
        /// Loads the order by id, marks it closed and records which provision invoice it belongs
        /// to, then saves. This link is what GetByProvisionInvoiceId queries.
        /// </summary>
        public void SetProvisionOrderClosed(int provisionOrderId, int provisionInvoiceId)
        {
            var order = Get(provisionOrderId);

            order.SetClosed();

            order.BeneficiaryProvisionInvoiceId = provisionInvoiceId;

            Update(order);
        }

        /// <summary>
        /// Only the local record is marked canceled and modified, then saved; the SAP purchase
        /// order is cancelled separately through CancelDocument.
        /// </summary>
        public void CancelProvisionOrder(BeneficiaryProvisionOrder order)
        {
            order.SetCanceled();
            order.SetModifyState();

            Update(order);
        }

        /// <summary>
        /// Cancels the SAP purchase order with the given id through the DI service.
        /// </summary>
        public void CancelDocument(int purchaseOrderId)
        {
            _sboDiService.CancelDocument(BoObjectTypes.oPurchaseOrders, purchaseOrderId);
        }
    }
}
