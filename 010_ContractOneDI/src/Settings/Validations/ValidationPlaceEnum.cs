/*
 * Where a validation applies, from contract through purchase order and contract modification; None
 * (0) is the default.
 */
namespace ContractOne.DI.Settings.Validations
{
    public enum ValidationPlaceEnum
    {
        None = 0,
        Contract = 1,
        Measurement = 2,
        Additive = 3,
        Disagreement = 4,
        PurchaseRequisition = 5,
        PurchaseOrder = 6,
        ContractModification = 7
    }
}
