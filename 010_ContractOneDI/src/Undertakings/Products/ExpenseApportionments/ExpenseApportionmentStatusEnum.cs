/*
 * Expense apportionment states. None is 0, the default, and Canceled is 4.
 */
namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments
{
    public enum ExpenseApportionmentStatusEnum
    {
        None = 0,
        Active = 1,
        Closed = 2,
        Provisioned = 3,
        Canceled = 4,
    }
}
