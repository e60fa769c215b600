/*
 * Lists every TaxCode, or only those with a zero rate.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.SalesTaxCode
{
    public interface ITaxCodeRepository
    {
        IEnumerable<TaxCode> GetAll();
        IEnumerable<TaxCode> GetAllTaxCodeWithRateZero();
    }
}
