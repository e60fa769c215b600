namespace ContractOne.DI.Contracts {
    /// <summary>
    /// Has no zero member, so a default-initialised field holds 0, which matches neither name.
    /// </summary>
    public enum MeasurementByEnum {
        ByValue = 1,    //Por Valor
        ByPercent = 2,  //Por Percentual
        ByQuantity = 3, //Por Quantidade
        Quantity = ByQuantity,
        QuantityRange = ByQuantity
    }
}
