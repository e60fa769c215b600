/*
 * Builds one invoice draft from the sales order that a billing points to. It gets the company for
 * the connected user, loads the order by the billing's SalesOrderDocEntry, updates the order's
 * remarks, and has the shared service build the header and lines. This class adds the comments,
 * dates, contract and installment user fields, currency, incoterms and down payments. Only the
 * first billing line's ids are read, so the whole invoice is tagged with that line's contract,
 * measurement and installment.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings;
using SAPbobsCOM;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument
{
    public class InvoiceByDocumentCreateService : IInvoiceByDocumentCreateService
    {
        private readonly ISboDiService _sboDiService;
        private readonly IConnectedUser _connectedUser;
        private readonly ITransactionControl _transactionControl;
        private readonly IConnectedSapCompany _connectedSapCompany;
        private readonly IInvoiceProvisionHelper _invoiceProvisionHelper;
        private readonly IInvoiceByDocumentSharedService _invoiceByDocumentSharedService;

        public InvoiceByDocumentCreateService(ISboDiService sboDiService, IConnectedUser connectedUser, ITransactionControl transactionControl,
            IConnectedSapCompany connectedSapCompany, IInvoiceProvisionHelper invoiceProvisionHelper, IInvoiceByDocumentSharedService invoiceByDocumentSharedService)
        {
            _sboDiService = sboDiService;
            _connectedUser = connectedUser;
            _transactionControl = transactionControl;
            _connectedSapCompany = connectedSapCompany;
            _invoiceProvisionHelper = invoiceProvisionHelper;
            _invoiceByDocumentSharedService = invoiceByDocumentSharedService;
        }

        /// <summary>
        /// The header must exist before the lines are built from it, because the invoice itself is
        /// passed to the line builder. The order's COM object must stay alive until its lines and
        /// tax extension have been read.
        /// </summary>
        public IMarketingDocument GetInvoiceFromDocument(Billing billing, Contract contract, Setting setting, int bplId, IBillingCalcParams billCalcParams)
        {
            // The counter starts at zero and is passed by reference into the shared line builder,
            // so the builder can update it.
            int invoiceLinesCount = 0;
            BillingLine firstBillingLine = billing.Lines.FirstOrDefault();
            int contractId = firstBillingLine.ContractId;
            int measurementId = firstBillingLine.MeasurementId;
            int installmentId = firstBillingLine.InstallmentId;
            int installmentSeq = firstBillingLine.InstallmentSequence;

            ICompany company = _transactionControl.Company<ICompany>(_connectedSapCompany, _connectedUser);
            IDocuments salesOrder = _sboDiService.GetByKey(company, BoObjectTypes.oOrders, billing.SalesOrderDocEntry);
            _invoiceByDocumentSharedService.UpdateRemarks(company, salesOrder, setting, billCalcParams.ServerDate);

            IMarketingDocument invoice = _invoiceByDocumentSharedService.CreateMarketingDocumentFromDocument(salesOrder, billing, setting, bplId, contract);
            invoice.Comments = GetComments(salesOrder, billing, contractId);

            _invoiceProvisionHelper.SetInvoiceDates(invoice, setting, installmentId, billCalcParams);

            invoice.U_MeasureId = measurementId;
            invoice.U_ContractId = contractId;
            invoice.U_InstallmentId = installmentId;
            invoice.U_InstallmentSeq = installmentSeq;
            invoice.U_IV_Juros = contract.MeldeVelInterest;
            invoice.U_IV_Multa = contract.MeldeVelFine;

            // The currency is overridden only when the contract bills in system currency under
            // this setting. Otherwise the currency chosen by the shared service stays.
            if (contract.ShouldBillInSystemCurrency(setting))
                invoice.DocCurrency = billing.DocCurrency;

            _invoiceByDocumentSharedService.FillUserFields(invoice, billing, contractId, measurementId);
            invoice.Lines.AddRange(_invoiceByDocumentSharedService.CreateMarketingDocumentLinesFromDocument(invoice, salesOrder, billing, contract, setting, ref invoiceLinesCount));

            // Only incoterms are carried over from the order's tax extension, and a new extension
            // object replaces whatever the invoice held.
            invoice.TaxExtension = new MarketingDocumentTaxExtension()
            {
                Incoterms = salesOrder.TaxExtension.Incoterms,
            };

            // Down payments are looked up for the first line's measurement only.
            _invoiceProvisionHelper.SetDownPayment(invoice, measurementId);

            // The COM order is released only after its incoterms and lines have been read. An
            // exception earlier on skips this release. Only a COM object is released.
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(salesOrder);

            return invoice;
        }

        private string GetComments(IDocuments salesOrder, Billing billing, int contractId)
        {
            // For billing 12 on contract 7, the text starts with a header naming both ids. Then
            // come a newline, the order's comments, another newline and the billing's comments. C#
            // concatenation turns a null comment into an empty string.
            string additionalComments = $"Baseado no Faturamento[{billing.Id}] do Contrato [{contractId}]";
            return additionalComments + "\n" + salesOrder.Comments + "\n" + billing.Comments;
        }
    }
}
