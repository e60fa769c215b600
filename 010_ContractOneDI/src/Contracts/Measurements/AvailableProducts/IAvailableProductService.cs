/*
 * Creates the measurement lines of a given measurement.
 */
using ContractOne.DI.Helpers;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Measurements.AvailableProducts
{
	public interface IAvailableProductService
    {
        void CreateMsrLines(Measurement measurement);
    }
}
