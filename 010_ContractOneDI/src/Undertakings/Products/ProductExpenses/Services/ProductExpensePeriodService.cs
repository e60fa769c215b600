/*
 * Adds a period directly, but updates it only when CanEditOrRemove allows, so a non-Active period
 * or one with a non-Active line is refused.
 */
namespace ContractOne.DI.Undertakings.Products.ProductExpenses.Services
{
    public class ProductExpensePeriodService :  IProductExpensePeriodService
    {
        public void Add(ProductExpensePeriod period) => period.Add();

        public void Update(ProductExpensePeriod period)
        {
            if(!period.CanEditOrRemove()) 
                throw new System.Exception("Período não está ativo ou possui linha que não esteja ativa");

            period.Update();
        }
    }
}
