namespace ContractOne.DI.Contracts {

    /// <summary>
    /// None (0) is the default value when no contract type is set.
    /// </summary>
    public enum ContractTypeEnum {
        None = 0,
        Provider = 1, //Fornecedor
        Customer = 2, //Cliente
    }
}
