namespace ContractOne.DI.Contracts {

    /// <summary>
    /// None (0) is the default value when no contract type is set.
    /// </summary>
    public enum ContractTypeEnum {
        None = 0,
        Provider = 1, //Fornecedor
        Customer = 2, //Cliente
        // The same types by the names some callers use: revenue contracts are customers', payable and provision contracts providers'.
        Receita = Customer,
        PAY = Provider,
        Provisions = Provider,
    }
}
