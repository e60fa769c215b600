/*
 * A two-member enum with the explicit values 0 and 1.
 */
namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    public enum OptionsType
    {
        FullReadNone = 0,
        FullNone = 1,
    }
}
