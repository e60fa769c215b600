/*
 * Document object types with explicit negative values from -900 down to -907, one per kind. No
 * member is zero, so the type's default value matches no name.
 */
namespace ContractOne.DI.Contracts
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
