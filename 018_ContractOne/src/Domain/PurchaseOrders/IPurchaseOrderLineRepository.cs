/*
 * Declares add, remove, update and lookup operations for purchase order lines, which are typed as
 * Item.
 */
namespace ContractOne.Domain.PurchaseOrders;

public interface IPurchaseOrderLineRepository
{
    void Add(Item purchaseOrderLine);
    void Remove(Item purchaseOrderLine);
    void Update(Item purchaseOrderLine);
    Item GetByKey(int id);
    List<Item> GetByPurchaseOrderId(int purchaseOrderId);
}
