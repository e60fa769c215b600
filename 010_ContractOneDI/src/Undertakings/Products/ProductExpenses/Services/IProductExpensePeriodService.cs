/*
 * Declares only add and update of a ProductExpensePeriod.
 */
namespace ContractOne.DI.Undertakings.Products.ProductExpenses.Services
{
    public interface IProductExpensePeriodService
    {
        void Add(ProductExpensePeriod period);
        void Update(ProductExpensePeriod period);
    }
}
