namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements {
    /// <summary>
    /// None (0) is the default value when no measurement status is set.
    /// </summary>
    public enum CondominiumMeasurementStatusEnum {
        None = 0,
        PartialAllowedProvisioned = 1,
        Allowed = 2,
        Provisioned = 3,
        Canceled = 4,
        // The screens' filter names None, which the queries read as every status.
        All = None,
    }
}
