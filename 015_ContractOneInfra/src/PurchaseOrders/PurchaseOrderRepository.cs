/*
 * Gives row-level access to PurchaseOrder records: a lookup by Id, plus add, update and remove.
 * Each method forwards to BaseRepository with null as the extra argument, and no fluent mapping is
 * added here.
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
    public class PurchaseOrderRepository : BaseRepository<PurchaseOrder>, IPurchaseOrderRepository
    {
        public PurchaseOrderRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(PurchaseOrder purchaseOrder)
        {
            this.Add(purchaseOrder, null);
        }

        public PurchaseOrder GetByKey(int id)
        {
            // Returns the one purchase order whose Id equals id.
            return this.GetRecordBy(x => x.Id == id);
        }

        public void Remove(PurchaseOrder purchaseOrder)
        {
            // For Remove the null argument comes before the entity, while Add and Update take it
            // after.
            this.Remove(null, purchaseOrder);
        }

        public void Update(PurchaseOrder purchaseOrder)
        {
            this.Update(purchaseOrder, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
