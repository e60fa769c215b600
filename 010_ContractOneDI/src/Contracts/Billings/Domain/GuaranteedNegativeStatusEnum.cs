/*
 * Guaranteed negative statuses: waiting for the sales order to be allowed, or sales order allowed.
 */
namespace ContractOne.DI.Contracts.Billings.Domain {
    public enum GuaranteedNegativeStatusEnum {
        None = 0,
        WaitingAllowSalesOrder = 1,
        SalesOrderAllowed = 2
    }
}
