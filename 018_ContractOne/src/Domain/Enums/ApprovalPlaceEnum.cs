/*
 * Approval places numbered from 0. The values up to 8 match ApprovalDocumentTypeEnum, then
 * MeasurementDocuments is 9 and ContractModification is 10.
 */
namespace ContractOne.Domain.Enums
{
    public enum ApprovalPlaceEnum
    {
        None,
        Contract,
        DownPayment,
        Measurement,
        GuaranteePayment,
        ContractAdditive,
        RequestPurchase,
        Quotation,
        DisagreementContract,
        MeasurementDocuments,
        ContractModification
    }
}
