namespace ContractOne.Domain.Contracts.SapOrdersClose;

/// <summary>
/// Kind of SAP order to close.
/// </summary>
public enum SapOrderType
{
    SalesOrder,
    PurchaseOrder
}
