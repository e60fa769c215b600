/*
 * Names where a contract is modified; after None the values run 1 to 4 implicitly.
 */
namespace ContractOne.Domain.Enums
{
    public enum EContractModificationPlace
    {
        None = 0,
        ServiceAdditive,
        ReadjustAdditive,
        DateAdditive,
        Disagreement
    }
}
