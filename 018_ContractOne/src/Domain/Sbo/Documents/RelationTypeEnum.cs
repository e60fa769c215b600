/*
 * Relation kinds with explicit codes 1, 2, 3 and 13.
 */
namespace ContractOne.Domain.Sbo.Documents
{
    public enum RelationTypeEnum
    {
        Row = 1,

        RowExpenses = 2,

        DocumentExpenses = 3,

        DistributedFreights = 13
    }
}
