namespace ContractOne.DI.Contracts {

    /// <summary>
    /// Either one range table for all values, or one table per range.
    /// </summary>
    public enum SaleRepRangeTypeEnum {
        None = 0,
        OneValueRange = 1,  //Faixa Única
        EachValueRange = 2, //Cada Faixa Uma Tabela
    }
}
