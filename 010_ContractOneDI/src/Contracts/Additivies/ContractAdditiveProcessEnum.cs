/*
 * Process kinds for additives, with None as zero and so the default.
 */
namespace ContractOne.DI.Contracts.Additivies {

    public enum ContractAdditiveProcessEnum {
        None = 0,
        ContractReadjustment = 1,
        AdditiveDifference = 2,
        DistributionValueReadjustment = 3,
    }
}
