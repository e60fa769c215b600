/*
 * Adds a purchase-request history record, and reads back the history list for a process id.
 */
using ContractOne.Domain.History;

namespace ContractOne.Business.Historic;

public interface IHistoricService
{
    RequestPurchaseHist Add(RequestPurchaseHist history);
    List<RequestPurchaseHist> GetHistory(int ProcessId);
}
