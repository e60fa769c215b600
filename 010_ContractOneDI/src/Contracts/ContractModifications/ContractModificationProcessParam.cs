/*
 * Carries the four documents one modification request may hold, which ContractModificationService
 * reads to create or update at most one line each.
 */
using ContractOne.DI.Contracts.Additivies;

namespace ContractOne.DI.Contracts.ContractModifications
{ 
    public class ContractModificationProcessParam : IContractModificationProcessParam
    {
        public ContractAdditive ServiceAdditive { get; set; }
        public ContractAdditive ReadjustAdditive { get; set; }
        public ContractAdditive DateAdditive { get; set; }
        public DisagreementContract Disagreement { get; set; }
    }
}
