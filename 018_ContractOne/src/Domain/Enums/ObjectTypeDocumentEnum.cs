/*
 * Negative object type codes counting down from -900; PurchaseObjectTypeEnum reuses Contract and
 * Measurement as its own members.
 */
namespace ContractOne.Domain.Enums
{
    public enum ObjectTypeDocumentEnum
    {
        Contract = -900,
        RequestPurchase = -901,
        Measurement = -902,
        ContractAdditive = -903,
        DisagreementContract = -904,
        DownPayment = -905,
        Quotation = -906,
        GuaranteePayment = -907
    }
}
