/*
 * Undertaking states. None is 0, and Blocked is 3 here, whereas UndertakingProductStatusEnum uses
 * 4.
 */
namespace ContractOne.DI.Undertakings
{
    public enum UndertakingStatusEnum
    {
        None = 0,
        Available = 1,
        Unavailable = 2,
        Blocked = 3,
    }
}
