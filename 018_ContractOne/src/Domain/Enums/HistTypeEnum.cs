/*
 * Tells whether a history entry records an addition or a removal.
 */
namespace ContractOne.Domain.Enums
{
    public enum HistTypeEnum
    {
        None = 0,
        Add = 1,
        Remove = 2
    }
}
