/*
 * Reads a withholding tax by its wtCode.
 */
using ContractOne.DI.Sbo.WithholdingTaxes;

namespace ContractOne.DI.Contracts.Measurements
{
    public interface IMeasurementLineTaxRepository
    {
        WithholdingTaxDto GetBywtCode(string wtCode);
    }
}
