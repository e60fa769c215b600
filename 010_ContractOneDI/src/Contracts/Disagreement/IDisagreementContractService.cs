/*
 * Service for contract disagreements. It offers the two int-keyed reads, three ways to store (Add,
 * AddDisagreementContract, UpdateDisagreementContract) and a Corrected step. It also checks the
 * user's classification for a contract and totals selected lines.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Disagreement
{
    public interface IDisagreementContractService
    {
        DisagreementContract Get(int id);
        DisagreementContract GetByKey(int id);
        void Add(DisagreementContract disagreement);
        void AddDisagreementContract(DisagreementContract disagreement);
        void UpdateDisagreementContract(DisagreementContract disagreement);
        void Corrected(DisagreementContract disagreement);
        void ValidClassificationUser(int contractId);
        /// <summary>
        /// Both total members accept any IEnumerable of lines, so a filtered selection can be
        /// passed without first building a list.
        /// </summary>
        decimal GetSelectRowsTotal(IEnumerable<DisagreementContractLine> listDocumentToCalcTotal);
        decimal GetSelctRowsTotalLine(IEnumerable<DisagreementContractLine> listDocumentToCalcTotal);
    }
}
