/*
 * Builds one invoice that gathers the lines of several sales orders behind a grouped billing. The
 * header comes from the order named by the billing itself. AddInvoiceLinesFromOrder then loads the
 * order of each billing line in turn, updates its remarks and appends its lines to the same
 * invoice. Dates are set only when the calculation parameters carry their own dates, and down
 * payments are added for the measurement of every billing line. Each order COM object is released
 * once its data has been read.
 */
using System.Linq;
using System.Runtime.InteropServices;
using ContractOne.Common.Localizations;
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
    public class InvoiceByDocumentGroupCreateService : IInvoiceByDocumentGroupCreateService
    {
        private readonly ISboDiService _sboDiService;
        private readonly IConnectedUser _connectedUser;
        private readonly ITransactionControl _transactionControl;
        private readonly IConnectedSapCompany _connectedSapCompany;
        private readonly IInvoiceProvisionHelper _invoiceProvisionHelper;
        private readonly IInvoiceByDocumentSharedService _invoiceByDocumentSharedService;

        public InvoiceByDocumentGroupCreateService(ISboDiService sboDiService, IConnectedUser connectedUser, ITransactionControl transactionControl,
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
        /// The header order is loaded separately from the line orders, even when a billing line
        /// names the same DocEntry. It is the only order whose tax extension is copied. Its remarks
        /// are not updated here; only the line orders get UpdateRemarks.
        /// </summary>
        public IMarketingDocument GetInvoiceFromDocument(Billing billing, Contract contract, Setting setting, int bplId, IBillingCalcParams billCalcParams)
        {
            ICompany company = _transactionControl.Company<ICompany>(_connectedSapCompany, _connectedUser);
            IDocuments salesOrder = _sboDiService.GetByKey(company, BoObjectTypes.oOrders, billing.SalesOrderDocEntry);
            IMarketingDocument invoice = _invoiceByDocumentSharedService.CreateMarketingDocumentFromDocument(salesOrder, billing, setting, bplId, contract);

            invoice.U_IV_Juros = contract.MeldeVelInterest;
            invoice.U_IV_Multa = contract.MeldeVelFine;

            invoice.Comments = GetComments();

            _invoiceProvisionHelper.SetDocDateAndTaxDate(invoice, billCalcParams);

            // User fields take the first billing line's measurement id together with the
            // contract's own id.
            BillingLine firstBillingLine = billing.Lines.FirstOrDefault();
            int measurementId = firstBillingLine.MeasurementId;

            _invoiceByDocumentSharedService.FillUserFields(invoice, billing, contract.Id, measurementId);

            AddInvoiceLinesFromOrder(company, billing, setting, billCalcParams, invoice, contract);

            invoice.TaxExtension = new MarketingDocumentTaxExtension()
            {
                Incoterms = salesOrder.TaxExtension.Incoterms,
            };

            // There is one lookup per billing line, so two lines with the same measurement id add
            // that measurement's down payments twice.
            foreach (BillingLine line in billing.Lines)
                _invoiceProvisionHelper.SetDownPayment(invoice, line.MeasurementId);

            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(salesOrder);

            return invoice;
        }

        private void AddInvoiceLinesFromOrder(ICompany company, Billing billing, Setting setting, IBillingCalcParams billCalcParams, IMarketingDocument invoice, Contract contract)
        {
            // One counter spans all orders, so whatever the builder keeps in it carries over from
            // one order's lines to the next rather than restarting at zero per order.
            int invoiceLinesCount = 0;

            foreach (BillingLine billingLine in billing.Lines)
            {
                // Each line's order is fetched, read and released inside the same iteration, so at
                // most one line order is held at a time besides the header order.
                IDocuments salesOrder = _sboDiService.GetByKey(company, BoObjectTypes.oOrders, billingLine.SalesOrderDocEntry);
                _invoiceByDocumentSharedService.UpdateRemarks(company, salesOrder, setting, billCalcParams.ServerDate);
                invoice.Lines.AddRange(_invoiceByDocumentSharedService.CreateMarketingDocumentLinesFromDocument(invoice, salesOrder, billing, contract, setting, ref invoiceLinesCount));
                ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(salesOrder);
            }
        }

        /// <summary>
        /// Returns a fixed localized text; unlike the single-document service, no billing or
        /// contract id is included.
        /// </summary>
        private string GetComments()
        {
            return LanguageExtension.i18n("Baseado em Faturamento Agrupado");
        }
    }
}
