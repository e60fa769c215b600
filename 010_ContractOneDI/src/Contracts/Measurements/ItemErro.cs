namespace ContractOne.DI.Contracts.Measurements
{
    /// <summary>
    /// An item a validation message names: the name of the item (line) the error is about.
    /// </summary>
    public class ItemErro<T>
    {
        public ItemErro(T itemName)
        {
            ItemName = itemName;
        }

        public T ItemName { get; }
    }
}
