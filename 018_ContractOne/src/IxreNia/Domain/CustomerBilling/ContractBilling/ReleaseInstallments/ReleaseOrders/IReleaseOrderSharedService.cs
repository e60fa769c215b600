using IxreNia.Common.Sbo.Documents;
using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.Contracts;
using IxreNia.Domain.Contracts.ContractLines;
using IxreNia.Domain.Measurements;
using IxreNia.Domain.Measurements.MeasurementLines;
using IxreNia.Domain.Sbo.Documents;
using IxreNia.Domain.Settings;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders
{
    public interface IReleaseOrderSharedService
    {
        /// <summary>
        /// Returns null when the contract has no quotation.
        /// </summary>
        Document? GetQuotation(Contract contract);

        /// <summary>
        /// billingId defaults to 0 when the comments are not tied to a billing.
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
