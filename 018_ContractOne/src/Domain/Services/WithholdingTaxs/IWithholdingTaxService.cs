/*
 * Withholding tax lookups. GetAll takes an optional name that defaults to null, and GetByCode
 * takes one code.
 */
using ContractOne.Domain.BusinessOne.WithholdingTaxs;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.WithholdingTaxs
{
    public interface IWithholdingTaxService
    {
        List<WithholdingTax> GetAll(string name = null);
        WithholdingTax GetByCode(string wtCode);
    }
}
