namespace ContractOne.DI.Sbo
{
    /// <summary>
    /// The cost centre an item stands for, as DimensionService.GetCostCenterByItemCode finds it:
    /// number1 is its code in the first dimension.
    /// </summary>
    public class ItemCostCenter
    {
        public string number1 { get; set; }
    }
}
