/*
 * Expense period states. None is 0, the default of an unset field.
 */
namespace ContractOne.DI.Undertakings.Products.ProductExpenses
{
    public enum ProductExpensePeriodStatusEnum
    {
        None = 0,
        Active = 1,
        Provisioned = 2,
    }
}
