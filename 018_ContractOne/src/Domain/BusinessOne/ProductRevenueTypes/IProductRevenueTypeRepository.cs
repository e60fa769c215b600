/*
 * Lists every ProductRevenueType, with no filter parameter.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.ProductRevenueTypes
{ public interface IProductRevenueTypeRepository
    {
        List<ProductRevenueType> GetAll();
       
    }
}
