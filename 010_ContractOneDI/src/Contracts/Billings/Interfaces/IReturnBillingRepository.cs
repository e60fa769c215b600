/*
 * Stores return billings through add, update and delete, and reads them back; Get by id returns a
 * list, not a single record.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces {
    public interface IReturnBillingRepository {
        void Add(ReturnBilling returnBilling);
        void Update(ReturnBilling returnBilling);
        void Delete(ReturnBilling returnBilling);
        List<ReturnBilling> Get(int id);
        List<ReturnBilling> GetAll();
    }
}
