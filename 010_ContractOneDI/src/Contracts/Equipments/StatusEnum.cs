/*
 * Equipment status; None is 0, so an unset value reads as None.
 */
namespace ContractOne.DI.Contracts.Equipments
{
    public enum StatusEnum
    {
        None = 0,
        Active = 1,
        Finished = 2
    }
}
