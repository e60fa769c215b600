/*
 * Reads billing history entries by billing id and adds new ones. Add stamps CreatedAt with the
 * server date before calling Validate, so validation sees the timestamp.
 */
using ContractOne.Domain.Common;
using System.Collections.Generic;

namespace ContractOne.Domain.Billings.BillingHists
{
    public class BillingHistService : IBillingHistService
    {
        public BillingHistService(IServerDate serverDate, IBillingHistRepository billingHistRepository)
        {
            _serverDate = serverDate;
            _billingHistRepository = billingHistRepository;
        }

        private readonly IServerDate _serverDate;

        private readonly IBillingHistRepository _billingHistRepository;

        public List<BillingHist> GetByBillingId(int billingId)
        {
            return _billingHistRepository.GetByBillingId(billingId);
        }

        public void Add(BillingHist billingHist)
        {
            // Any CreatedAt set by the caller is overwritten with the server date.
            billingHist.CreatedAt = _serverDate.GetServerDate();
            billingHist.Validate();

            _billingHistRepository.Add(billingHist);
        }
    }
}
