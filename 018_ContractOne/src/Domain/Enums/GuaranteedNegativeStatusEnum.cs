/*
 * Tracks whether a sales order is still awaited or already allowed.
 */
namespace ContractOne.Domain.Enums
{
    public enum GuaranteedNegativeStatusEnum
    {
        None = 0,
        WaitingAllowSalesOrder = 1,
        SalesOrderAllowed = 2
    }
}
