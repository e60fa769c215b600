namespace ContractOne.DI.Contracts {

    /// <summary>
    /// None (0) is the default value when no provision type is set.
    /// </summary>
    public enum ClassificationProvisionTypeEnum {
        None = 0,
        Centralized = 1, //Centralizado
        Sprayed = 2,     //Pulverizado
        // The same types by the names some callers use: a withdraw provision is spread over owners and beneficiaries.
        Withdraw = Sprayed,
        Provavel = Centralized,
        Remota = Sprayed,
        // The names the distribution readjustment's tests use.
        Centralizado = Centralized,
        Simple = Centralized,
        Service = Centralized,
        Distribuido = Sprayed,
        Nenhum = None,
        NotSet = None,
    }
}
