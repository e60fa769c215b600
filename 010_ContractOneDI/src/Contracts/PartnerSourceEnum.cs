namespace ContractOne.DI.Contracts {

    //Fonte do Parceiro de Negócios
    public enum PartnerSourceEnum {
        None = 0,
        Customer = 1,       //Locatário/Cliente
        Owner = 2,  //Senhorio/Proprietário
    }
}
