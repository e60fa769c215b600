/*
 * Has no explicit values, so Sales is 0 and is the default.
 */
namespace ContractOne.Domain.Contracts.SapOrdersCancel;

public enum SapOrderType
{
    Sales,
    Purchase
}
