namespace ContractOne.DI.Contracts {

    //Objeto do Valor Garantido
    public enum GuaranteedTypeEnum {
        None = 0,
        Customer = 1, //Cliente
        Owner = 2,  //Proprietário
    }
}
