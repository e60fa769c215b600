/*
 * Declares ProductCharge queries by date range and company id or by description, and a Save that
 * takes the whole list at once.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductCharges.Services
{
    public interface IProductChargeService
    {
        List<ProductCharge> GetCharges(DateTime startDate, DateTime endDate, int companyId);
        List<ProductCharge> GetChargesByDescription(string description);
        void Save(IList<ProductCharge> charges);
    }
}
