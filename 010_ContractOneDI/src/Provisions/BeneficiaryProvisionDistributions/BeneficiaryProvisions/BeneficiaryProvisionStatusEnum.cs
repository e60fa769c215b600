namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    /// <summary>
    /// State of a whole beneficiary provision; PartialAllowedProvisioned marks a partly provisioned
    /// measurement.
    /// </summary>
    public enum BeneficiaryProvisionStatusEnum
    {
        None = 0,
        PartialAllowedProvisioned = 1,
        Allowed = 2,
        Provisioned = 3,
        Canceled = 4
    }
}
