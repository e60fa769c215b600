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
        Canceled = 4,
        // The same statuses by the names the order and invoice lists use.
        Opened = PartialAllowedProvisioned,
        PARTIALY_CLOSED = PartialAllowedProvisioned,
        Analysed = Allowed,
        CLOSED = Allowed,
        DistributionMade = Provisioned
    }
}
