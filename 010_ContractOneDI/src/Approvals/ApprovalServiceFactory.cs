/*
 * Builds ApprovalService instances, each tied to one approval place. Every static method creates a
 * new service with a fixed ApprovalPlaceEnum value, so callers pick the place by choosing the
 * method instead of passing the enum. Nothing is cached or shared between calls.
 */
using ContractOne.Domain.Approvals;

namespace ContractOne.DI.Approvals
{
    public class ApprovalServiceFactory
    {
        public static ApprovalService CreateApprovalForQuotation()
        {
            return new ApprovalService(ApprovalPlaceEnum.Quotation);
        }

        public static ApprovalService CreateApprovalForRequest()
        {
            return new ApprovalService(ApprovalPlaceEnum.RequestPurchase);
        }

        public static ApprovalService CreateApprovalForContract()
        {
            return new ApprovalService(ApprovalPlaceEnum.Contract);
        }

        public static ApprovalService CreateApprovalForMeasurement()
        {
            return new ApprovalService(ApprovalPlaceEnum.Measurement);
        }

        public static ApprovalService CreateApprovalForContractAdditive()
        {
            return new ApprovalService(ApprovalPlaceEnum.ContractAdditive);
        }

        /// <summary>
        /// Unlike the other creators, this one is internal, so only code in the same assembly can
        /// get a service for measurement documents.
        /// </summary>
        internal static ApprovalService CreateApprovalForMeasurementDocumentAttach()
        {
            return new ApprovalService(ApprovalPlaceEnum.MeasurementDocuments);
        }

        public static ApprovalService CreateApprovalForContractModification()
        {
            return new ApprovalService(ApprovalPlaceEnum.ContractModification);
        }

        public static ApprovalService CreateApprovalForDisagreementContract()
        {
            return new ApprovalService(ApprovalPlaceEnum.DisagreementContract);
        }
    }
}
