/*
 * Batch status: Released is 0, NotAccessible is 1 and Locked is 2.
 */
namespace ContractOne.Domain.Sbo.BatchNumbers
{
    public enum BatchNumberStatusType
    {
        Released,

        NotAccessible,

        Locked
    }
}
