/*
 * Maps an approval place to an approval document service and creates a new instance on every call,
 * so callers share no state. The returned object is used through IApprovalDocumentService.
 */
using ContractOne.DI.Approvals.Documents;

namespace ContractOne.DI.Approvals
{
    public class ApprovalDocumentFactory
    {
        internal static IApprovalDocumentService GetBy(ApprovalPlaceEnum placeEnum)
        {
            switch (placeEnum)
            {
                case ApprovalPlaceEnum.RequestPurchase: return new ApprovalRequestPurchaseService();
                case ApprovalPlaceEnum.Quotation: return new ApprovalQuotationService();
                case ApprovalPlaceEnum.Contract: return new ApprovalContractService();
                case ApprovalPlaceEnum.Measurement: return new ApprovalMeasurementService();
                case ApprovalPlaceEnum.ContractAdditive: return new ApprovalContractAdditiveService();
                case ApprovalPlaceEnum.MeasurementDocuments: return new ApprovalMeasurementDocumentAttachService();
                case ApprovalPlaceEnum.ContractModification: return new ApprovalContractModificationService();
                case ApprovalPlaceEnum.DisagreementContract: return new ApprovalDisagreementContract();
                // Any enum value without a case yields null, including values added to the enum
                // later, so callers must check the result before using it.
                default: return null;
            }
        }
    }
}
