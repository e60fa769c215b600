/*
 * Stores and reads RequestPurchaseHist entries: add one, fetch one by id, or list those of a
 * process.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.History
{
    public interface IRequestPurchaseHistoricRepository
    {
        public void Add(RequestPurchaseHist item);
        public RequestPurchaseHist GetById(int Id);
        public List<RequestPurchaseHist> GetByProcess(int ProcessId);
    }
}
