/*
 * Reads disagreement records for contracts, either as a list for one contract or as a yes/no
 * answer on whether any record is still waiting for approval or correction.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ProcessExceptions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Business.Contracts
{
    public class DisagreementContractService : IDisagreementContractService
    {
        private readonly IDisagreementContractRepository _disagreementContractRepository;

        public DisagreementContractService(IDisagreementContractRepository disagreementContractRepository)
        {
            _disagreementContractRepository = disagreementContractRepository;
        }

        public List<DisagreementContract> FillContractProducts(Contract contract)
        {
            // Loads every disagreement and filters by contract Id in memory; the contract argument
            // must not be null.
            return _disagreementContractRepository.GetAll().Where(c => c.ContractId == contract.Id).ToList();
        }

        /// <summary>
        /// Returns true at the first record whose status is PendingApproval or PendingCorrection;
        /// an empty list gives false.
        /// </summary>
        public bool ExistDisagreementPendingOfAprovation(int contractId)
        {
            List<DisagreementContract> listDisagreementContract = _disagreementContractRepository.GetAllByContractId(contractId);

            foreach (DisagreementContract disagreementContract in listDisagreementContract)
            {
                if (disagreementContract.StatusId == (int)ContractStatusEnum.PendingApproval ||
                    disagreementContract.StatusId == (int)ContractStatusEnum.PendingCorrection)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
