using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Settings;
using SAPbobsCOM;

namespace ContractOne.DI.Sbo.BillingSboServices
{
    public interface IBillingSboService
    {
        /// <summary>
        /// Fills the reference dates into the remarks of an order being billed and saves the order.
        /// </summary>
        void SetOpeningRemarks(Documents order);

        /// <summary>
        /// Dates come from settings, the installment and the billing parameters together.
        /// </summary>
        void SetInvoiceDates(Documents invoice, Setting setting, int installmentId, BillingCalcParams billCalcParams );

        void SetMeldeVelFields(Documents invoice, int contractId);

        /// <summary>
        /// Copies withholding tax from an order line to its matching invoice line.
        /// </summary>
        void AddWithholdingTaxLine(Document_Lines invoiceLine, Document_Lines orderLine);

        void AssignSerialNumbers(Documents invoice, Document_Lines orderLine);

        void AssignBatchNumbers(Documents invoice, Document_Lines orderLine);

        /// <summary>
        /// Links down payments of the measurement to the invoice so they are drawn from it.
        /// </summary>
        void SetDownPaymentsToDraw(Documents invoice, int measurementId);
    }
}
