/*
 * Holds one document per modification place: service, readjust and date additives plus a
 * disagreement. Add and Update of the modification service receive it.
 */
using ContractOne.DI.Contracts.Additivies;

namespace ContractOne.DI.Contracts.ContractModifications
{
    public interface IContractModificationProcessParam
    {
        ContractAdditive ServiceAdditive { get; set; }
        ContractAdditive ReadjustAdditive { get; set; }
        ContractAdditive DateAdditive { get; set; }
        DisagreementContract Disagreement { get; set; }
    }
}
