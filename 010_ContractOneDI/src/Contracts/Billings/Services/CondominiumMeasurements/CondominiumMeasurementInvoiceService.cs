/*
 * Turns one or more condominium measurement sales orders into a single SAP Business One sales
 * invoice, and can later cancel that invoice. SaveMeasurementInvoice drives the flow in this
 * order: CreateInvoice takes the header from the first order and the lines from every order,
 * AddInvoice provisions the document, CloseDocuments closes each source order, and a
 * CondominiumMeasurementInvoice record then stores the new key and totals.
 * CancelMeasurementInvoice runs the other way: it cancels the SAP invoice first and only then
 * marks the stored record canceled. GetOrder loads a fresh order object each time a step needs
 * one, so orders are not shared between steps.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Obberel.Framework;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.BillingSboServices;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements
{
    public class CondominiumMeasurementInvoiceService : ICondominiumMeasurementInvoiceService
    {
        /// <summary>
        /// Creates SAP documents and loads them by key; GetOrder and CreateInvoice rely on it.
        /// </summary>
        private ISboRepository _sboRepository;
        private ICancelDocumentSboService _cancelDocSboServ;
        private IBillingSboService _billingSboServ;
        /// <summary>
        /// Built here around a new Billing instead of being injected; AddInvoice uses it to add the
        /// invoice to SAP and get its key.
        /// </summary>
        private BillingProvisionSbo _billingProvisionSbo;

        public CondominiumMeasurementInvoiceService(ISboRepository sboRepository,
                                                    ICancelDocumentSboService cancelDocSboServ,
                                                    IBillingSboService billingSboServ)
        {
            _sboRepository = sboRepository;
            _cancelDocSboServ = cancelDocSboServ;
            _billingSboServ = billingSboServ;
            _billingProvisionSbo = new BillingProvisionSbo(new Billing());
        }

        /// <summary>
        /// The list must not be empty, because header data is read from its first entry. The
        /// invoice is created in SAP and the orders are closed before the local record is added, so
        /// if Add fails, the SAP invoice already exists.
        /// </summary>
        public CondominiumMeasurementInvoice SaveMeasurementInvoice(List<CondominiumMeasurementDocMarketing> docMarketings,
                                                                    BillingCalcParams billCalcParams,
                                                                    Setting setting,
                                                                    CompanySource companySource)
        {
            var firstDocMarketing = docMarketings.FirstOrDefault();
            var invoiceId = SaveInvoice(firstDocMarketing, docMarketings, billCalcParams, setting, companySource);
            var msrInvoice = DBContractOne.CreateObject<CondominiumMeasurementInvoice>();
            msrInvoice.DocEntry = invoiceId;
            msrInvoice.CardCode = firstDocMarketing.CondominiumMeasurementOrderCardCode;
            msrInvoice.CardName = firstDocMarketing.CondominiumMeasurementOrderCardName;
            // The total is summed from the order totals, not read back from the invoice; for
            // example, orders of 1,000 and 250 give 1,250.
            msrInvoice.DocTotal = docMarketings.Sum(c => c.CondominiumMeasurementOrderDocTotal);
            msrInvoice.Add();
            return msrInvoice;
        }

        /// <summary>
        /// Throws when no order exists for docEntry, which stops the whole save before anything is
        /// added.
        /// </summary>
        private SAPbobsCOM.Documents GetOrder(int docEntry)
        {
            var order = _sboRepository.CreateDocument(SAPbobsCOM.BoObjectTypes.oOrders);
            if (!_sboRepository.GetByKey(order, docEntry))
                throw new Exception($"Não foi possível localizar o pedido [{docEntry}]");

            return order;
        }

        /// <summary>
        /// The orders are closed only after AddInvoice returns a key, so a failed provisioning
        /// leaves every source order open.
        /// </summary>
        private int SaveInvoice(CondominiumMeasurementDocMarketing firstDocMarketing,
                                List<CondominiumMeasurementDocMarketing> docMarketings,
                                BillingCalcParams billCalcParams,
                                Setting setting,
                                CompanySource companySource)
        {
            var invoice = CreateInvoice(firstDocMarketing, docMarketings, billCalcParams, setting);
            var invoiceId = AddInvoice(invoice, setting, companySource);
            CloseDocuments(docMarketings);
            return invoiceId;
        }

        private int AddInvoice(SAPbobsCOM.Documents invoice,
                               Setting setting,
                               CompanySource companySource)
        {
            // Provision receives the error message to use if SAP rejects the document, and it
            // returns the new invoice key.
            var invoiceId = _billingProvisionSbo.Provision(invoice, setting, companySource, "Erro ao provisionar documento no SAP.");
            // Releases the COM object right after provisioning, so the invoice object must not be
            // used once this method returns.
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(invoice);
            return invoiceId;
        }

        private SAPbobsCOM.Documents CreateInvoice(CondominiumMeasurementDocMarketing firstDocMarketing,
                                                   List<CondominiumMeasurementDocMarketing> docMarketings,
                                                   BillingCalcParams billCalcParams,
                                                   Setting setting)
        {
            var invoice = _sboRepository.CreateDocument(SAPbobsCOM.BoObjectTypes.oInvoices);
            // Only the first order feeds the header (customer, currency, due date, payment terms),
            // so all orders are assumed to share these values.
            var salesOrder = GetOrder(firstDocMarketing.CondominiumMeasurementOrderDocEntry);
            
            FillInvoice(invoice, salesOrder, firstDocMarketing, billCalcParams, setting);
            FillInvoiceLines(invoice, docMarketings);
            return invoice;
        }

        private void FillInvoice(SAPbobsCOM.Documents invoice,
                                 SAPbobsCOM.Documents salesOrder,
                                 CondominiumMeasurementDocMarketing docMarketing,
                                 BillingCalcParams billCalcParams,
                                 Setting setting)
        {
            // A zero id is passed to SetInvoiceDates, and the dates are computed from the settings
            // and calculation parameters.
            var docId = 0;
            var contractId = docMarketing.ContractId;
            var msrId = docMarketing.MeasurementId;
            _billingSboServ.SetInvoiceDates(invoice, setting, docId, billCalcParams);
            // The sequence code comes from the user's tax model and is cast to int for the SAP
            // field.
            invoice.SequenceCode = (int)billCalcParams.TaxModelUser.SeqCode;
            invoice.CardCode = salesOrder.CardCode;
            invoice.CardName = salesOrder.CardName;
            invoice.DocCurrency = salesOrder.DocCurrency;
            invoice.DocDueDate = salesOrder.DocDueDate;
            invoice.SalesPersonCode = salesOrder.SalesPersonCode;
            invoice.Project = salesOrder.Project;
            invoice.DocType = SAPbobsCOM.BoDocumentTypes.dDocument_Items;
            invoice.TaxExtension.Incoterms = salesOrder.TaxExtension.Incoterms;
            // For contract 42, the comment reads "Baseado no contrato [42]. " followed by a line
            // break and the order's own comments.
            invoice.Comments = $"Baseado no contrato [{contractId}]. \n{salesOrder.Comments}";
            invoice.PaymentGroupCode = salesOrder.PaymentGroupCode;
            invoice.PaymentMethod = salesOrder.PaymentMethod;
            invoice.SalesPersonCode = salesOrder.SalesPersonCode;
            _billingSboServ.SetMeldeVelFields(invoice, contractId);
            // Down payments to draw are looked up by measurement id, while the fields set just
            // above use the contract id.
            _billingSboServ.SetDownPaymentsToDraw(invoice, msrId);
            // Marks the document as an invoice for the repository after all header fields are set.
            _sboRepository.SetType(invoice, DocumentSboTypeEnum.Invoice);
        }

        private IEnumerable<IGrouping<object, SAPbobsCOM.Document_Lines>> GetDocumentLinesGroup(List<CondominiumMeasurementDocMarketing> docMarketings)
        {
            SalesOrders = new List<SAPbobsCOM.Documents>();
            var docLines = new List<SAPbobsCOM.Document_Lines>();

            foreach (var docMarketing in docMarketings)
            {
                var order = GetOrder(docMarketing.CondominiumMeasurementOrderDocEntry);
                SalesOrders.Add(order);

                for (int nIndex = 0; nIndex < order.Lines.Count; nIndex++)
                {
                    order.Lines.SetCurrentLine(nIndex);
                    docLines.Add(order.Lines);
                }
            }

            var docLinesGroups = docLines.GroupBy(c => new
            {
                c.ItemCode,
                c.ProjectCode,
                c.Usage
            });

            return docLinesGroups;
        }

        private List<SAPbobsCOM.Documents> SalesOrders { get; set; }

        private void FillInvoiceLines(SAPbobsCOM.Documents invoice, IEnumerable<IGrouping<object, SAPbobsCOM.Document_Lines>> docLinesGroups)
        {
            var firstLine = true;

            foreach (var group in docLinesGroups)
            {
                var unitPrice = group.Sum(c => c.Price);
                var lineTotal = group.Sum(c => c.LineTotal);
                var salesOrderLine = group.FirstOrDefault();
                var salesOrder = SalesOrders.FirstOrDefault(c => c.DocEntry.Equals(salesOrderLine.DocEntry));
                _billingSboServ.SetOpeningRemarks(salesOrder);

                if (!firstLine)
                    invoice.Lines.Add();
                firstLine = false;

                invoice.Lines.ItemCode = salesOrderLine.ItemCode;
                invoice.Lines.ItemDescription = salesOrderLine.ItemDescription.Length > 100 ? salesOrderLine.ItemDescription.Substring(0, 99) : salesOrderLine.ItemDescription;
                invoice.Lines.Quantity = salesOrderLine.Quantity;
                invoice.Lines.Price = unitPrice;
                invoice.Lines.ProjectCode = salesOrderLine.ProjectCode;
                invoice.Lines.LineTotal = salesOrder.DocRate > 1 ? lineTotal / salesOrder.DocRate : lineTotal;
                if (salesOrderLine.Usage != decimal.Zero.ToString())
                    invoice.Lines.Usage = salesOrderLine.Usage;
                invoice.Lines.BaseType = Obberel.DI.B1.Documents.eDocumentObjectType.oOrders.To<int>();
                invoice.Lines.BaseEntry = salesOrderLine.DocEntry;
                invoice.Lines.BaseLine = salesOrderLine.LineNum;
                invoice.Lines.CostingCode = salesOrderLine.CostingCode;
                invoice.Lines.CostingCode2 = salesOrderLine.CostingCode2;
                invoice.Lines.CostingCode3 = salesOrderLine.CostingCode3;
                invoice.Lines.CostingCode4 = salesOrderLine.CostingCode4;
                invoice.Lines.CostingCode5 = salesOrderLine.CostingCode5;
                invoice.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = salesOrderLine.UserFields.Fields.Item("U_SegRecDLO").Value;
                _billingSboServ.AddWithholdingTaxLine(invoice.Lines, salesOrderLine);
                _billingSboServ.AssignSerialNumbers(invoice, salesOrderLine);
                _billingSboServ.AssignBatchNumbers(invoice, salesOrderLine);
            }
        }

        private void FillInvoiceLines(SAPbobsCOM.Documents invoice, 
                                      List<CondominiumMeasurementDocMarketing> docMarketings)
        {
            // A new SAP document already holds one empty line, so Add is called only from the
            // second copied line on, and lines from all orders go into one invoice in a single
            // sequence.
            var firstLine = true;
            foreach (var docMarketing in docMarketings)
            {
                // Each order is loaded again here, separate from the header order in
                // CreateInvoice, and its opening remarks are set before its lines are copied.
                var order = GetOrder(docMarketing.CondominiumMeasurementOrderDocEntry);
                _billingSboServ.SetOpeningRemarks(order);
                
                for (int nIndex = 0; nIndex < order.Lines.Count; nIndex++)
                {
                    // SetCurrentLine moves the order's single Lines cursor, so orderLine below
                    // always refers to line nIndex.
                    order.Lines.SetCurrentLine(nIndex);

                    if (!firstLine)
                        invoice.Lines.Add();
                    firstLine = false;
                    
                    var orderLine = order.Lines;
                    invoice.Lines.ItemCode = orderLine.ItemCode;
                    // Descriptions longer than 100 characters are cut to their first 99; a
                    // 150-character text becomes 99 characters, and a 100-character text is kept
                    // whole.
                    invoice.Lines.ItemDescription = orderLine.ItemDescription.Length > 100 ? orderLine.ItemDescription.Substring(0, 99) : orderLine.ItemDescription;
                    invoice.Lines.Quantity = orderLine.Quantity;
                    invoice.Lines.Price = orderLine.Price;
                    invoice.Lines.ProjectCode = orderLine.ProjectCode;
                    // With a rate above 1 the total is divided by it, so 500 at rate 5 becomes
                    // 100; a rate of 1 or below, including 0, keeps the total unchanged.
                    invoice.Lines.LineTotal = order.DocRate > 1 ? orderLine.LineTotal / order.DocRate : orderLine.LineTotal;
                    // decimal.Zero.ToString() is "0", so a usage of "0" is skipped and the invoice
                    // line keeps its default usage.
                    if (orderLine.Usage != decimal.Zero.ToString())
                        invoice.Lines.Usage = orderLine.Usage;
                    // BaseType, BaseEntry and BaseLine link the invoice line to the exact order
                    // line it came from.
                    invoice.Lines.BaseType = Obberel.DI.B1.Documents.eDocumentObjectType.oOrders.To<int>();
                    invoice.Lines.BaseEntry = orderLine.DocEntry;
                    invoice.Lines.BaseLine = orderLine.LineNum;
                    invoice.Lines.CostingCode = orderLine.CostingCode;
                    invoice.Lines.CostingCode2 = orderLine.CostingCode2;
                    invoice.Lines.CostingCode3 = orderLine.CostingCode3;
                    invoice.Lines.CostingCode4 = orderLine.CostingCode4;
                    invoice.Lines.CostingCode5 = orderLine.CostingCode5;
                    // Copies the U_SegRecDLO user field value from the order line; both documents
                    // must have this field defined.
                    invoice.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = orderLine.UserFields.Fields.Item("U_SegRecDLO").Value;
                    // The billing service adds withholding tax and assigns serial and batch
                    // numbers for this line, based on the source order line.
                    _billingSboServ.AddWithholdingTaxLine(invoice.Lines, orderLine);
                    _billingSboServ.AssignSerialNumbers(invoice, orderLine);
                    _billingSboServ.AssignBatchNumbers(invoice, orderLine);
                }
            }
        }

        /// <summary>
        /// Each order is loaded again, closed if needed, and its COM object released before the
        /// next one; an order listed twice is skipped the second time because it is already closed.
        /// </summary>
        private void CloseDocuments(List<CondominiumMeasurementDocMarketing> docMarketings)
        {
            foreach (var docMarketing in docMarketings)
            {
                var document = GetOrder(docMarketing.CondominiumMeasurementOrderDocEntry);
                CloseDocument(document);
                ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(document);
            }
        }

        private void CloseDocument(SAPbobsCOM.Documents document)
        {
            // Reloads the document by its own key so that the closed check reads its current
            // status.
            document.GetByKey(document.DocEntry);
            if (!ContractSboService.IsDocumentClosed(document))
                ContractSboService.CloseDocSbo(document);
        }

        /// <summary>
        /// The SAP cancellation runs first, so if it throws, the stored record stays unchanged;
        /// otherwise the record is flagged canceled and saved in modify state.
        /// </summary>
        public void CancelMeasurementInvoice(CondominiumMeasurementInvoice msrInvoice, bool cancelOnDocDate)
        {
            CancelInvoice(msrInvoice.DocEntry, cancelOnDocDate);
            msrInvoice.SetCanceled();
            msrInvoice.SetModifyState();
            msrInvoice.Update();
        }

        private void CancelInvoice(int invoiceId, bool cancelOnDocDate)
        {
            // Passes both the SAP object type and the framework's document enum for invoices,
            // along with whether the cancellation should use the document date.
            _cancelDocSboServ.CancelInvoice(SAPbobsCOM.BoObjectTypes.oInvoices,
                                            Obberel.DI.B1.Documents.eDocumentObjectType.oInvoices,
                                            invoiceId,
                                            cancelOnDocDate);
        }
    }
}
