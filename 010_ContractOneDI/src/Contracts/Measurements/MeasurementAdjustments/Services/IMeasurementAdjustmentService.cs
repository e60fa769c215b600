/*
 * Adjusts measurements against their invoices and reports progress through three events of one
 * delegate type. It reads adjustment invoices and the measurements to adjust, then adjusts a list
 * or a single measurement. The single case can also go by document reference information. Two
 * members set defaults on a new measurement and save a measurement for readjustment.
 */
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations;
using ContractOne.DI.Measurements;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdjustments.Services
{
    public interface IMeasurementAdjustmentService
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;

        List<MeasurementAdjustmentInvoice> GetMsrAdjInvoices(string companyDb, int measurementId);
        /// <summary>
        /// Takes the whole MeasurementAdjustment rather than a measurement id.
        /// </summary>
        List<MeasurementAdjustmentInvoice> GetMeasurementAdjustmentInvoicesByDocRefInformation(MeasurementAdjustment msrAdjustment);
        List<MeasurementAdjustmentInvoice> GetMsrAdjInvoicesByDeliveryLineAndDocRefInformation(int measurementId);
        List<MeasurementAdjustment> GetMeasurementsToAdjustment(string companyDb, MeasurementAdjustmentFilter filters, bool considerDelivery);
        /// <summary>
        /// The list form and the single form share the company database argument.
        /// </summary>
        void AdjustmentMeasurements(string companyDb, List<MeasurementAdjustment> msrAdjustments);
        void AdjustmentMeasurement(string companyDb, MeasurementAdjustment msrAdjustment);
        void AdjustmentMeasurementByDocRefInformation(string companyDb, MeasurementAdjustment msrAdjustment);
        void SetDefaultFieldsOnNewMeasurement(Measurement measurement);
        /// <summary>
        /// Takes the measurement, a temporary measurement, the invoice documents and lines, and the
        /// adjustment they came from.
        /// </summary>
        void SaveMeasurementToReadjustment(Measurement measurement, Measurement msrTemp, List<DocumentSbo> documents, List<DocumentLineSbo> docLines, MeasurementAdjustment msrAdjustment);

    }
}
