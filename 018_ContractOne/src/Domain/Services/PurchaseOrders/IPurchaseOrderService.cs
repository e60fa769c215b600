/*
 * Adds a purchase order together with the acting user name, updates it, and reads orders by int
 * key or all at once.
 */
using ContractOne.Domain.Measurements;
using ContractOne.Domain.PurchaseOrders;
using ContractOne.Domain.Security.Settings;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.PurchaseOrders
{
    public interface IPurchaseOrderService
    {
        void Add(PurchaseOrder purchaseOrder, string UserName);

        void Update(PurchaseOrder purchaseOrder);

        PurchaseOrder GetByKey(int id);

        List<PurchaseOrder> GetAll();
    }
}
