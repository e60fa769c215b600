/*
 * NotDefined is 0, so an unset ConfigStatus field reads as not defined.
 */
namespace ContractOne.Domain.Enums
{
    public enum ConfigStatus
    {
        Defined =1,
        NotDefined =0,
    }
}
