/*
 * Thin service over the contract line repository. It fetches a line by id and throws when the line
 * is not found, offers predicates over a line's billing type and disagreement status, updates a
 * line, and passes two aggregate queries to the repository. Each predicate compares an enum
 * constant with a field of the given line and does no lookup of its own.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Services.Contracts;
using IContractLineService = ContractOne.Domain.Services.Contracts.IContractLineService;

namespace ContractOne.Business.Contracts
{
    public class ContractLineService : IContractLineService
    {
        private readonly IContractLineRepository _contractLineRepository;

        public ContractLineService(IContractLineRepository contractLineRepository)
        {
            _contractLineRepository = contractLineRepository;
        }

        /// <summary>
        /// A missing line is reported as a general Exception. Its message comes from
        /// MessageService, with the id as the only argument.
        /// </summary>
        public ContractLine GetContractLineById(int id)
        {
            var contractLine = _contractLineRepository.GetByKey(id);

            if (contractLine == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.ContractLineWithCodeNotFound, new string[] { id.ToString() }));
            }
            return contractLine;
        }

        public bool IsBillingByCalculation(ContractLine contractLine)
        {
            return BillingTypeEnum.Calculation.Equals(contractLine.BillingTypeEnum);
        }

        /// <summary>
        /// Together with IsDisagreementParcialOrNone, this splits the four named statuses into two
        /// groups. Any other status makes both checks return false.
        /// </summary>
        public bool IsDisagreementTotalOrConclusion(ContractLine contractLine)
        {
            return IsDisagreementTotal(contractLine) || IsDisagreementConclusion(contractLine);
        }

        public bool IsDisagreementTotal(ContractLine contractLine)
        {
            return DisagreementContractTypeEnum.Total.Equals(contractLine.DisagreedStatusEnum);
        }

        public bool IsDisagreementConclusion(ContractLine contractLine)
        {
            return DisagreementContractTypeEnum.Conclusion.Equals(contractLine.DisagreedStatusEnum);
        }

        public bool IsDisagreementParcialOrNone(ContractLine contractLine)
        {
            return IsDisagreementParcial(contractLine) || IsDisagreementNone(contractLine);
        }
        public bool IsDisagreementParcial(ContractLine contractLine)
        {
            return DisagreementContractTypeEnum.Parcial.Equals(contractLine.DisagreedStatusEnum);
        }
        public bool IsDisagreementNone(ContractLine contractLine)
        {
            return DisagreementContractTypeEnum.None.Equals(contractLine.DisagreedStatusEnum);
        }
        public void Update(ContractLine contractLine)
        {
            _contractLineRepository.Update(contractLine);
        }

        /// <summary>
        /// A null id is sent to the repository as 0. The result stays nullable, so a missing
        /// balance can come back as null.
        /// </summary>
        public decimal? GetContractLineQuantityBalance(int? contractLineId)
        {
            return _contractLineRepository.GetContractLineQuantityBalance(contractLineId ?? 0);
        }
        /// <summary>
        /// The sum is computed entirely by the repository for the given contract id.
        /// </summary>
        public decimal GetContractLinesSum(int contractId)
        {
            return _contractLineRepository.GetContractLinesSum(contractId);
        }
    }
}
