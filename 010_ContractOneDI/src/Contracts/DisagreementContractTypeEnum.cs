namespace ContractOne.DI.Contracts {

    /// <summary>
    /// None (0) is the default value when no disagreement type is set.
    /// </summary>
    public enum DisagreementContractTypeEnum {
        None = 0,
        Conclusion = 1,
        Parcial = 2,
        Total = 3,
        // The same types by the names the measurement import and the distribution readjustment use.
        Approved = Parcial,
        EmDiscussao = Total,
        Partial = Parcial,
        // The names the distribution readjustment's tests use: not (yet) disagreed is none; of the total value is total.
        NoReady = None,
        Nenhum = None,
        ValorTotal = Total,
    }
}
