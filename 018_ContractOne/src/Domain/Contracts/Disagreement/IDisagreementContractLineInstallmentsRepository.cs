/*
 * Repository contract for disagreement contract line installments. It writes one record at a time
 * and reads them by key, by line or all at once.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.Disagreement
{
    public interface IDisagreementContractLineInstallmentsRepository
    {
        void Add(DisagreementContractLineInstallment disagreementContract);
        void Remove(DisagreementContractLineInstallment disagreementContract);
        void Update(DisagreementContractLineInstallment disagreementContract);
        /// <summary>
        /// Returns the installments that belong to the line with the given id.
        /// </summary>
        List<DisagreementContractLineInstallment> GetAllByDisagreementContractLineId(int lineId);
        List<DisagreementContractLineInstallment> GetAll();
        DisagreementContractLineInstallment GetByKey(int id);
    }
}
