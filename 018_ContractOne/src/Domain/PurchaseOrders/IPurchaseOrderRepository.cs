/*
 * Declares add, remove, update and key lookup for purchase orders.
 */
namespace ContractOne.Domain.PurchaseOrders;

public interface IPurchaseOrderRepository
{
    void Add(PurchaseOrder purchaseOrder);
    void Remove(PurchaseOrder purchaseOrder);
    void Update(PurchaseOrder purchaseOrder);
    PurchaseOrder GetByKey(int id);
}
