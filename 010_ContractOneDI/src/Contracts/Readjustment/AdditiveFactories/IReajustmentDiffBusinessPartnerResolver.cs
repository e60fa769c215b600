/*
 * Declares one method that picks business partner data for a readjustment difference additive from
 * the chosen ReajustmentDiffBusinessPartnerSource.
 */
using ContractOne.DI.Contracts.Additivies;

namespace ContractOne.DI.Contracts.Readjustment.AdditiveFactories
{
    public interface IReajustmentDiffBusinessPartnerResolver
    {
        ReajustmentDiffBusinessPartnerData Resolve(IReadjustmentService service, ContractAdditive additive,
            ReajustmentDiffBusinessPartnerSource source);
    }
}
