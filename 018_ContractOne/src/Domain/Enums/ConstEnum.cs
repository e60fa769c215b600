/*
 * Casting a member to char gives its letter, which lets it be compared with one-character flags.
 */
namespace ContractOne.Domain.Enums
{
    public enum ConstEnum
    {
        Yes = 89, //89 === Y
        No = 78, //78 === N
    }
}
