/*
 * Contract side: None is 0, Provider is 1 and Customer is 2, by declaration order.
 */
namespace ContractOne.Domain.Enums
{
    public enum ContractTypeEnum
    {
        None,
        Provider,
        Customer
    }
}
