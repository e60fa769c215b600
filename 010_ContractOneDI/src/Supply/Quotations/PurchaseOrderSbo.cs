/*
 * Turns a quotation-based purchase order into one or two SAP Business One purchase order documents
 * through the DI API, then saves the resulting keys back on the order. AddOrderAndUpdateReference
 * drives the flow: it builds the main document in GetSboDoc, attaches the supplier's archives,
 * runs the approval check and adds the document. If any line carries prorated freight, it then
 * builds and adds a separate single-line freight order for the carrier in the same way. Both
 * builders check that the business partner is a vendor, set the server date as document date and
 * stamp the quotation and order ids into user fields. Persisting the order with Update comes last,
 * after the document keys and statuses are known.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Archives;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.Framework;
using SAPbobsCOM;
using DocumentSboTypeEnum = ContractOne.DI.Sbo.DocumentSboTypeEnum;

namespace ContractOne.DI.Supply.Quotations
{
    internal class PurchaseOrderSbo
    {
        /// <summary>
        /// Written to the IsFreightOrder user field of the freight document, so it can be told
        /// apart from the main order that shares the same quotation and order ids.
        /// </summary>
        private const string IS_FREIGHT_ORDER_YES = "Y";

        private ISboRepository _sboRepository;
        private IAttachmentSboService _attachmentSboService;
        private IQuotationAtachService _quotationAtachService;

        /// <summary>
        /// Leaves both attachment services null, so AddOrderAndUpdateReference, which dereferences
        /// both of them, needs the two-argument constructor.
        /// </summary>
        public PurchaseOrderSbo()
        {
            _sboRepository = new SboRepository();
        }

        public PurchaseOrderSbo(IAttachmentSboService attachmentSboService, IQuotationAtachService quotationAtachService)
        {
            _sboRepository = new SboRepository();
            _attachmentSboService = attachmentSboService;
            _quotationAtachService = quotationAtachService;
        }

        /// <summary>
        /// Adds the main order and, when needed, a freight order in SAP, then writes DocEntry,
        /// DocEntryFreight, the pre-invoice statuses and the line positions back to purchaseOrder.
        /// The main order is already in SAP before the freight order is built, so a failure in the
        /// freight steps leaves it added while Update is never reached.
        /// </summary>
        internal void AddOrderAndUpdateReference(PurchaseOrder purchaseOrder)
        {
            Company sboCompany = SboCompany.SboCompanyFromUi;

            string comments = GetComments(purchaseOrder);

            Documents documents = GetSboDoc(sboCompany, purchaseOrder);

            List<QuotationSupplyAttach> atachments = _quotationAtachService.GetAttaches(purchaseOrder.SupplierId);
            // Each attachment can yield several archives, and SelectMany flattens them into one
            // list for the document.
            List<Archive> archive = atachments.SelectMany(t => _quotationAtachService.GetArchive(t.ArchiveId)).ToList();

            Sbo.ApprovationSbo.ApprovationSboService approvationSboService = new Sbo.ApprovationSbo.ApprovationSboService();
            // Attachments are put on the document before the approval check and Add, so they are
            // saved together with it.
            _attachmentSboService.AddAttachmentInDocSbo(documents, archive);

            var approvationParams = new Sbo.ApprovationSbo.ApprovationSboParams()
            {
                QuotationId = purchaseOrder.QuotationId,
                PurchaseOrderId = purchaseOrder.Id
            };
            approvationSboService.ActiveAndCheckApprovalQuotation(documents, approvationParams, comments);

            // The status comes from the approval check and is stored before Add; if Add throws,
            // nothing is persisted because Update is never reached.
            purchaseOrder.PreInvoiceStatusEnum = approvationSboService.PreInvoiceStatus;
            // Templates are switched off again after each Add, even if it throws, so the approval
            // check applies only to the document just created.
            try
            {
                _sboRepository.Add(documents, "Erro ao gerar o pedido de compra no SAP");

                // GetNewObjectKey returns the key of the last document added, so it must be read
                // right after Add and before any other Add.
                purchaseOrder.DocEntry = _sboRepository.GetNewObjectKey();
            }
            finally
            {
                approvationSboService.DisableApprovalTemplates();
            }

            // A freight order is created only when at least one line has a nonzero
            // FreightProrated; this also guarantees Lines is not empty for GetSboDocFreight.
            bool hasFreightItemToCreateFreightOrder = purchaseOrder.Lines.Exists(c => c.FreightProrated != 0);
            if (hasFreightItemToCreateFreightOrder)
            {
                Documents documentsFreight = AddOrderAndUpdateOrderFreight(sboCompany, purchaseOrder);
                // The approval check runs again before the freight Add, and its status is kept
                // separately as the freight pre-invoice status.
                approvationSboService.ActiveAndCheckApprovalQuotation(documents, approvationParams, comments);
                purchaseOrder.PreInvoiceFreightStatusIdEnum = approvationSboService.PreInvoiceStatus;
                try
                {
                    _sboRepository.Add(documentsFreight, "Erro ao gerar o pedido de compra no SAP");
                    purchaseOrder.DocEntryFreight = _sboRepository.GetNewObjectKey().To<int>();
                }
                finally
                {
                    approvationSboService.DisableApprovalTemplates();
                }
                if (documentsFreight != null)
                    if (Marshal.IsComObject(documentsFreight)) Marshal.ReleaseComObject(documentsFreight);

            }

            if (documents != null)
                if (Marshal.IsComObject(documents)) Marshal.ReleaseComObject(documents);

            // Saves everything set above in one call, including the DocLineId values written
            // during GetSboDoc.
            purchaseOrder.Update();
        }

        /// <summary>
        /// Checks the general parameters before building the freight document and throws if they
        /// are incomplete.
        /// </summary>
        internal Documents AddOrderAndUpdateOrderFreight(Company sboCompany, PurchaseOrder purchaseOrder)
        {
            Setting setting = Setting.GetSetting();

            // A default freight usage is required only for companies where Verify.IsBrCompany
            // holds; the freight item is required for every company.
            if (setting.UsageOfFreight == 0 && Verify.IsBrCompany())
                throw new Exception("Utilização padrão para frete não atribuída na tela de Parâmetros Gerais");

            if (string.IsNullOrEmpty(setting.FreightItem))
                throw new Exception("Item padrão para frete não atribuída na tela de Parâmetros Gerais");

            return GetSboDocFreight(sboCompany, purchaseOrder);
        }

        /// <summary>
        /// Builds the main purchase order, without adding it: header from purchaseOrder, one SAP
        /// line per order line, each linked back to its quotation line.
        /// </summary>
        private Documents GetSboDoc(Company sboCompany, PurchaseOrder purchaseOrder)
        {
            Documents sboDocument = _sboRepository.CreateDocument(BoObjectTypes.oPurchaseOrders);
            Setting setting = Setting.GetSetting();

            // Throws before any field is set if the card code is not a supplier.
            CheckIfBusinessPartnerIsVendor(sboCompany.CompanyDB, purchaseOrder.CardCode);

            if (purchaseOrder.BusinessPlaceId > 0)
                sboDocument.BPL_IDAssignedToInvoice = purchaseOrder.BusinessPlaceId;

            sboDocument.CardCode = purchaseOrder.CardCode;
            sboDocument.CardName = purchaseOrder.CardName;

            sboDocument.DocDate = sboDocument.TaxDate = DataBaseAdapter.GetServerDate();
            sboDocument.DocDueDate = GetSupplierDueDate(purchaseOrder);
            sboDocument.DocType = BoDocumentTypes.dDocument_Items;
            sboDocument.Comments = GetComments(purchaseOrder);

            if (!string.IsNullOrEmpty(purchaseOrder.PrjCode))
                sboDocument.Project = purchaseOrder.PrjCode;

            if (purchaseOrder.GroupNum != 0)
                sboDocument.PaymentGroupCode = (int) purchaseOrder.GroupNum;

            if (!string.IsNullOrEmpty(purchaseOrder.PeyMethodCode))
            {
                sboDocument.PaymentMethod = purchaseOrder.PeyMethodCode;
                // Throws unless the chosen payment method is linked to the vendor.
                CheckIfHasPaymentMethod(sboDocument.CardCode, sboDocument.PaymentMethod, sboCompany.CompanyDB);

            }

            if (purchaseOrder.DiscPrcnt != 0)
                sboDocument.DiscountPercent = purchaseOrder.DiscPrcnt.To<double>();

            if (purchaseOrder.Incoterms != 0)
                sboDocument.TaxExtension.Incoterms = purchaseOrder.Incoterms.ToString(CultureInfo.InvariantCulture);

            sboDocument.UserFields.Fields
                .Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.QuotationId))
                .Value = purchaseOrder.QuotationId;
            sboDocument.UserFields.Fields
                .Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.PurchaseOrderId))
                .Value = purchaseOrder.Id;

            // The DI API Lines collection already holds one empty line, so Lines.Add is called
            // only from the second order line onward.
            bool isFirstItem = true;

            int i = 0;

            foreach (PurchaseOrderLine line in purchaseOrder.Lines)
            {
                if (isFirstItem)
                    isFirstItem = false;
                else
                    sboDocument.Lines.Add();

                QuotationLineItens quotationLineItens =
                    DBContractOne.GetByKey<QuotationLineItens>(line.QuotationLineItensId);

                // Records the zero-based position of this line in the SAP document; i advances
                // once per order line, so it matches the SAP line order.
                line.DocLineId = i;
                // Marks the line as changed so the later purchaseOrder.Update also saves
                // DocLineId.
                line.SetModifyState();

                sboDocument.Lines.ItemCode = line.ItemCode;
                sboDocument.Lines.ItemDescription = line.ItemName;
                sboDocument.Lines.Quantity = line.Quantity.To<double>();
                // Price and total are rounded to 4 decimals, e.g. 12.345678 becomes 12.3457.
                sboDocument.Lines.UnitPrice = Math.Round(line.Price.To<double>(),4);
                sboDocument.Lines.LineTotal = Math.Round(line.ProductsTotalValue.To<double>(),4);
                // BaseType, BaseEntry and BaseLine copy the quotation line's object type, document
                // key and line number onto the SAP line.
                sboDocument.Lines.BaseType = quotationLineItens.ObjType;
                sboDocument.Lines.BaseEntry = quotationLineItens.DocEntry;
                sboDocument.Lines.BaseLine = quotationLineItens.LineNum;

                if (setting.EnableFreightAdditionalExpenses)
                {
                    // Additional expenses are read per supplier line and, when several order lines
                    // share a quotation line, split by CalcAdditionalExpenses.
                    List<QuotationSupplierLineAdditionalExpenses> listAdditional = DBContractOne.GetAll<QuotationSupplierLineAdditionalExpenses>(new KeyValuePair<string, object>(QuotationSupplierLineAdditionalExpenses.FieldsName.QuotationSupplierLineId, line.SupplierLineId));
                    foreach (var expenses in listAdditional)
                    {
                        sboDocument.Lines.Expenses.ExpenseCode = expenses.ExpnsCode;

                        decimal additionalExpenses = CalcAdditionalExpenses(purchaseOrder.Lines, line.QuotationLineId, expenses.LineTotal);

                        sboDocument.Lines.Expenses.LineTotal = Math.Round(additionalExpenses.To<double>(), 4);
                        // Add is called after filling each expense, so the next loop pass writes a
                        // new expense row.
                        sboDocument.Lines.Expenses.Add();
                    }
                }

                if (line.UsageId != 0)
                    sboDocument.Lines.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);

                if (!string.IsNullOrEmpty(purchaseOrder.PrjCode))
                    sboDocument.Lines.ProjectCode = purchaseOrder.PrjCode;

                sboDocument.Lines.WarehouseCode = line.WhsCode;
                if (!string.IsNullOrWhiteSpace(line.OcrCode))
                    sboDocument.Lines.CostingCode = line.OcrCode;
                if (!string.IsNullOrWhiteSpace(line.OcrCode2))
                    sboDocument.Lines.CostingCode2 = line.OcrCode2;
                if (!string.IsNullOrWhiteSpace(line.OcrCode3))
                    sboDocument.Lines.CostingCode3 = line.OcrCode3;
                if (!string.IsNullOrWhiteSpace(line.OcrCode4))
                    sboDocument.Lines.CostingCode4 = line.OcrCode4;
                if (!string.IsNullOrWhiteSpace(line.OcrCode5))
                    sboDocument.Lines.CostingCode5 = line.OcrCode5;

                i++;
            }

            // Tags the document as a regular purchase order; the freight builder uses
            // PurchaseOrderFreight instead.
            _sboRepository.SetType(sboDocument, DocumentSboTypeEnum.PurchaseOrder);

            return sboDocument;
        }

        /// <summary>
        /// Returns the expense unchanged when at most one order line points to the quotation line.
        /// Otherwise it scales the expense by the first matching line's quantity over the summed
        /// quantity: lines with quantities 2 and 6 and an expense of 80 give 80 * 2 / 8 = 20.
        /// </summary>
        private decimal CalcAdditionalExpenses(List<PurchaseOrderLine> orderLines, int quotationLineId, decimal additionalExpenses)
        {
            int countLines = orderLines.Count(c => c.QuotationLineId == quotationLineId);

            if (countLines > 1)
            {
                decimal quantity = orderLines.Where(c => c.QuotationLineId == quotationLineId).Sum(x => x.Quantity);
                decimal quantityItemOrder = orderLines.Where(c => c.QuotationLineId == quotationLineId).Select(x => x.Quantity).First();

                return additionalExpenses * quantityItemOrder / quantity;
            }
            else
                return additionalExpenses;
        }
        /// <summary>
        /// Builds a one-line freight purchase order for the carrier, using the freight item from
        /// the settings and the summed prorated freight as its amount.
        /// </summary>
        private Documents GetSboDocFreight(Company sboCompany, PurchaseOrder purchaseOrder)
        {
            Documents sboDocument = _sboRepository.CreateDocument(BoObjectTypes.oPurchaseOrders);
            Setting setting = Setting.GetSetting();

            CheckIfBusinessPartnerIsVendor(sboCompany.CompanyDB, purchaseOrder.CardCode);

            if (purchaseOrder.BusinessPlaceId > 0)
                sboDocument.BPL_IDAssignedToInvoice = purchaseOrder.BusinessPlaceId;

            // The card code here is the carrier, while the vendor check above runs on the order's
            // own card code.
            sboDocument.CardCode = purchaseOrder.Carrier;

            sboDocument.DocDate = sboDocument.TaxDate = DataBaseAdapter.GetServerDate();
            sboDocument.DocDueDate = GetSupplierDueDate(purchaseOrder);
            sboDocument.Project = purchaseOrder.PrjCode;
            sboDocument.DocType = BoDocumentTypes.dDocument_Items;
            sboDocument.Comments = GetComments(purchaseOrder);

            sboDocument.UserFields.Fields
                .Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.QuotationId))
                .Value = purchaseOrder.QuotationId;
            sboDocument.UserFields.Fields
                .Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.PurchaseOrderId))
                .Value = purchaseOrder.Id;

            sboDocument.UserFields.Fields
                .Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.IsFreightOrder))
                .Value = PurchaseOrderSbo.IS_FREIGHT_ORDER_YES;

            if (purchaseOrder.GroupNum != 0)
                sboDocument.PaymentGroupCode = (int)purchaseOrder.GroupNum;

            if (purchaseOrder.Incoterms != 0)
                sboDocument.TaxExtension.Incoterms = purchaseOrder.Incoterms.ToString(CultureInfo.InvariantCulture);

            // Safe to take First here because the caller adds freight only when some line has
            // freight; the cost centers of this first line are copied to the freight line.
            PurchaseOrderLine purchaseOrderLine = purchaseOrder.Lines.First();

            sboDocument.Lines.ItemCode = setting.FreightItem;
            sboDocument.Lines.Quantity = 1;

            // Quantity is 1, so price and line total are both the freight sum, e.g. lines with
            // 10.50 and 4.25 give 14.75.
            decimal totalFreght = purchaseOrder.Lines.Sum(c => c.FreightProrated);
            sboDocument.Lines.Price = Math.Round(totalFreght.To<double>(),4);
            sboDocument.Lines.LineTotal = Math.Round(totalFreght.To<double>(),4);

            if (setting.UsageOfFreight != 0)
                sboDocument.Lines.Usage = setting.UsageOfFreight.ToString(CultureInfo.InvariantCulture);

            sboDocument.Lines.ProjectCode = purchaseOrder.PrjCode;
            if (!string.IsNullOrWhiteSpace(purchaseOrderLine.OcrCode))
                sboDocument.Lines.CostingCode = purchaseOrderLine.OcrCode;
            if (!string.IsNullOrWhiteSpace(purchaseOrderLine.OcrCode2))
                sboDocument.Lines.CostingCode2 = purchaseOrderLine.OcrCode2;
            if (!string.IsNullOrWhiteSpace(purchaseOrderLine.OcrCode3))
                sboDocument.Lines.CostingCode3 = purchaseOrderLine.OcrCode3;
            if (!string.IsNullOrWhiteSpace(purchaseOrderLine.OcrCode4))
                sboDocument.Lines.CostingCode4 = purchaseOrderLine.OcrCode4;
            if (!string.IsNullOrWhiteSpace(purchaseOrderLine.OcrCode5))
                sboDocument.Lines.CostingCode5 = purchaseOrderLine.OcrCode5;

            _sboRepository.SetType(sboDocument, DocumentSboTypeEnum.PurchaseOrderFreight);

            return sboDocument;
        }

        /// <summary>
        /// Loads the business partner by card code and throws unless its card type matches the
        /// supplier code.
        /// </summary>
        private void CheckIfBusinessPartnerIsVendor(string companyDb, string cardCode)
        {
            var businessPartner = new BusinessPartner(companyDb);
            businessPartner.GetByKey(cardCode);

            if (businessPartner.CardType != eCardType.cSupplier.ToStringEnum())
                throw new Exception($"Parceiro de negócios não é um fornecedor [{companyDb}] - [{cardCode}]");
        }

        /// <summary>
        /// Throws when no payment method record for the card code has the given method code.
        /// </summary>
        private void CheckIfHasPaymentMethod(string cardCode, string paymentMethod, string companyDb)
        {
            var bussinessPartnerPaymentMethodContext = new BussinessPartnerPaymentMethod(companyDb);
            var listBussinessPartnerPaymentMethod = bussinessPartnerPaymentMethodContext.GetByCardCode(cardCode);

            if (!listBussinessPartnerPaymentMethod.Exists(c => c.CardCode == cardCode & c.PymCode == paymentMethod))
                throw new Exception($"Forma de pagamento não esta vinculada ao fornecedor - [{cardCode}] - [{companyDb}]");
        }

        /// <summary>
        /// Defaults to today's server date. Otherwise it takes the first supplier record of the
        /// quotation found by Find and adds its delivery days to its due date, e.g. a due date of
        /// the 10th plus 5 days gives the 15th.
        /// </summary>
        private DateTime GetSupplierDueDate(PurchaseOrder purchaseOrder)
        {
            DateTime dueDate = DataBaseAdapter.GetServerDate();

            List<QuotationSupplier> listSupplier =
                DBContractOne.GetAll<QuotationSupplier>(new KeyValuePair<string, object>(
                    QuotationSupplier.FieldsName.QuotationId,
                    purchaseOrder.QuotationId));

            QuotationSupplier suppliers = listSupplier.Find(supplier => supplier.DueDate != null);
            if (suppliers != null) dueDate = suppliers.DueDate.AddDays(suppliers.DaysForDelivery);

            return dueDate;
        }

        /// <summary>
        /// The same localized text is used as the document comment and as the approval comment.
        /// </summary>
        private string GetComments(PurchaseOrder purchaseOrder)
        {
            return "Baseado na cotação [{0}]".i18n(purchaseOrder.QuotationId);
        }
    }
}
