namespace ContractOne.DI.Contracts {

    /// <summary>
    /// Has no zero member, so a default-initialised field holds 0, which matches neither name.
    /// </summary>
    public enum DisagreementContractByEnum {
        ByValue = 1,    //Por Valor
        ByQuantity = 2  //Por Quantidade
    }
}
