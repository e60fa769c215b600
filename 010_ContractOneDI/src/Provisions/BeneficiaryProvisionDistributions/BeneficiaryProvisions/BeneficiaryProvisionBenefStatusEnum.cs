/*
 * Beneficiary statuses within a provision: None, Allowed, Provisioned and Canceled, numbered 0 to
 * 3.
 */
namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public enum BeneficiaryProvisionBenefStatusEnum
    {
        None = 0,
        Allowed = 1,
        Provisioned = 2,
        Canceled = 3
    }
}
