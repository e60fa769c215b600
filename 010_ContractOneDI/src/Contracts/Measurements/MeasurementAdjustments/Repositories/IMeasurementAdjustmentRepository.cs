/*
 * Reads the data for measurement adjustments. Invoices and invoice lines are found either by
 * company database and measurement or by document reference information. Some reads also go
 * through delivery lines or take a purchase order DocEntry. It selects measurements to adjust by
 * filter and records an adjustment history entry.
 */
using ContractOne.DI.Importations;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdjustments.Repositories
{
    public interface IMeasurementAdjustmentRepository
    {
        /// <summary>
        /// Each invoice read comes in variants: one by company database and measurement id, one by
        /// document reference information, and some that also follow delivery lines.
        /// </summary>
        List<MeasurementAdjustmentInvoice> GetMsrAdjInvoices(string companyDb, int measurementId);
        List<MeasurementAdjustmentInvoice> GetMsrAdjInvoicesByDocRefInformation(int measurementId);
        List<MeasurementAdjustmentInvoice> GetMsrAdjInvoicesByDeliveryLineAndDocRefInformation(int measurementId);
        List<DocumentSbo> GetInvoices(string companyDb, int measurementId);
        /// <summary>
        /// These reads key on the purchase order DocEntry, not on the measurement id.
        /// </summary>
        List<DocumentSbo> GetInvoicesByDocRefInformation(int purchaseOrderDocEntry);
        List<DocumentSbo> GetInvoicesByDeliveryAndDocRefInformation(int purchaseOrderDocEntry);
        List<DocumentLineSbo> GetInvoicesLines(string companyDb, int measurementId);
        List<DocumentLineSbo> GetInvoicesLinesByDocRefInformation(int purchaseOrderDocEntry);
        /// <summary>
        /// Reads lines for invoices already chosen, given their doc entries.
        /// </summary>
        List<DocumentLineSbo> GetInvoicesLines(List<int> docEntries);
        /// <summary>
        /// considerDelivery is passed through to the measurement selection in both variants.
        /// </summary>
        List<MeasurementAdjustment> GetMeasurementsToAdjustment(string companyDb, MeasurementAdjustmentFilter filters, bool considerDelivery);
        List<MeasurementAdjustment> GetMeasurementsToAdjustmentByDocRefInformation(string companyDb, MeasurementAdjustmentFilter filters, bool considerDelivery);
        /// <summary>
        /// Records one adjustment history entry.
        /// </summary>
        void AddMsrAdjustmentHist(MeasurementAdjustmentHist hist);
    }
}
