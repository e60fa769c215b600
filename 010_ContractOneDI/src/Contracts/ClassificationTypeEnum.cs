namespace ContractOne.DI.Contracts {

    /// <summary>
    /// Explicit values. Adding members must not reuse an existing number.
    /// </summary>
    public enum ClassificationTypeEnum {
        None = 0,
        Buy = 1,  //Buy
        Sale = 2, //Sale
        Rent = 3, //Rent
        Condominium = 4, //InCondominium
    }
}
