/*
 * Names the document where a validation runs, from contract through additive and disagreement to
 * purchase order.
 */
namespace ContractOne.Domain.Enums
{
    public enum ValidationPlaceEnum
    {
        None = 0,
        Contract = 1,
        Measurement = 2,
        Additive = 3,
        Disagreement = 4,
        PurchaseRequisition = 5,
        PurchaseOrder = 6
    }
}
