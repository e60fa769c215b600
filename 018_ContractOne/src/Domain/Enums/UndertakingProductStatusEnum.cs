/*
 * Availability states of a product: available, unavailable, reserved or blocked.
 */
namespace ContractOne.Domain.Enums
{
    public enum UndertakingProductStatusEnum
    {
        None = 0,
        Available = 1,
        Unavailable = 2,
        Reserved = 3,
        Blocked = 4,


    }
}
