/*
 * Tells whether a partner comes from the customer side or the owner side.
 */
namespace ContractOne.Domain.Enums
{
    public enum PartnerSourceEnum
    {
        None = 0,
        Customer = 1,
        Owner = 2,
    }
}
