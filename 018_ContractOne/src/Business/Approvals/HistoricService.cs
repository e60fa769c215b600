/*
 * Records and reads purchase request history entries through a single repository.
 */
using ContractOne.Business.Historic;
using ContractOne.Domain.History;
using System.Collections.Generic;

namespace ContractOne.Business.Approvals
{
    public class HistoricService : IHistoricService
    {
        private readonly IRequestPurchaseHistoricRepository _requestPurchaseHistoricRepository;

        public HistoricService(IRequestPurchaseHistoricRepository requestPurchaseHistoricRepository)
        {
            _requestPurchaseHistoricRepository = requestPurchaseHistoricRepository;
        }

        public RequestPurchaseHist Add(RequestPurchaseHist history)
        {
            _requestPurchaseHistoricRepository.Add(history);

            // Returns the entry as read back by its Id after the insert, not the object that was
            // passed in.
            return _requestPurchaseHistoricRepository.GetById(history.Id);
        }

        public List<RequestPurchaseHist> GetHistory(int ProcessId)
        {
            // Returns whatever the repository gives for this process id, with no filtering or
            // ordering added here.
            return _requestPurchaseHistoricRepository.GetByProcess(ProcessId);
        }
    }
}
