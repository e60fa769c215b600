
/*
 * Enumerates history entry kinds: None is 0, Add is 1 and Remove is 2.
 */
namespace ContractOne.DI.Historics
{
    public enum HistTypeEnum
    {
        None = 0,
        Add = 1,
        Remove = 2
    }
}
