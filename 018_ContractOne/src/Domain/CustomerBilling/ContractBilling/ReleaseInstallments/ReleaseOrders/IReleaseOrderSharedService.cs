/*
 * Declares helpers shared by release order builders: looking up a quotation for a contract,
 * building comments for a document object type, and setting user fields and the measure unit on
 * documents and lines.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders
{
    public interface IReleaseOrderSharedService
    {
        /// <summary>
        /// The return type is nullable, so callers must handle a null quotation.
        /// </summary>
        Document? GetQuotation(Contract contract);

        /// <summary>
        /// billingId is optional and is 0 when omitted.
        /// </summary>
        string GetComments(eDocObjectType objectType, int contractId, int billingId = default);

        void SetUserFields(IMarketingDocument document, Contract contract, Measurement measurement);

        void SetUserFields(
            IMarketingDocumentLine documentLine,
            MeasurementLine measurementLine,
            ContractLine contractLine);

        void SetMeasureUnit(IMarketingDocumentLine documentLine, Setting setting, ContractLine contractLine);
    }
}
