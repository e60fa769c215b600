/*
 * Lists WithholdingTax records, optionally filtered by a name that defaults to null, or fetches
 * one by code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.WithholdingTaxs
{
    public interface IWithholdingTaxRepository
    {
        List<WithholdingTax> GetAll(string name = null);

        WithholdingTax GetByCode(string wtCode);
    }
}
