/*
 * Applications a contract can come from; None is 0, the default value.
 */
namespace ContractOne.DI.Contracts
{
    public enum SourceApplicationEnum
    {
        None,
        ContractPlus,
        ContractWeb,
    }
}
