namespace ContractOne.DI.Contracts {

    /// <summary>
    /// None (0) is the default value when no provision type is set.
    /// </summary>
    public enum ClassificationProvisionTypeEnum {
        None = 0,
        Centralized = 1, //Centralizado
        Sprayed = 2,     //Pulverizado
    }
}
