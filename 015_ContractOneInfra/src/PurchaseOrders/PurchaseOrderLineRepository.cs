/*
 * Gives row-level access to Item records as purchase order lines: a lookup by Id, a list by
 * purchase order, and add, update and remove. Each method forwards to BaseRepository and passes
 * null as the extra argument. No fluent mapping is registered for Item in this class.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.PurchaseOrders;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.PurchaseOrders
{
    public class PurchaseOrderLineRepository : BaseRepository<Item>, IPurchaseOrderLineRepository
    {
        public PurchaseOrderLineRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(Item purchaseOrderLine)
        {
            this.Add(purchaseOrderLine, null);
        }

        public Item GetByKey(int id)
        {
            // Returns the single Item whose Id equals id.
            return this.GetRecordBy(x => x.Id == id);
        }

        public List<Item> GetByPurchaseOrderId(int purchaseOrderId)
        {
            // Returns every line whose PurchaseOrderId matches the given value.
            return this.GetListBy(x => x.PurchaseOrderId == purchaseOrderId);
        }

        public void Remove(Item purchaseOrderLine)
        {
            // For Remove the null goes first and the entity second. Add and Update use the
            // opposite order.
            this.Remove(null, purchaseOrderLine);
        }

        public void Update(Item purchaseOrderLine)
        {
            this.Update(purchaseOrderLine, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
