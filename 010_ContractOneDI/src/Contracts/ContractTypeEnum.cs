namespace ContractOne.DI.Contracts {

    /// <summary>
    /// None (0) is the default value when no contract type is set.
    /// </summary>
    public enum ContractTypeEnum {
        None = 0,
        Provider = 1, //Fornecedor
        Customer = 2, //Cliente
        // The same types by the names some callers use: the distribution readjustment (Receita), payable and provision lists take provider contracts.
        Receita = Provider,
        PAY = Provider,
        Provisions = Provider,
        Supplier = Provider,
        Client = Customer,
        // The names the distribution readjustment's tests use: supply (outgoing payment) contracts are provider ones, sale contracts customer ones.
        DPOutgoing = Provider,
        Fornecimento = Provider,
        Sale = Customer,
        Indefinido = None,
        Legado = None,
        NotSet = None,
    }
}
