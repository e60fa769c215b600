/*
 * Declares one lookup of a RentMeasurementItem by three ids.
 */
namespace ContractOne.DI.Provisions.RentMeasurements.Queries
{
    public interface IRentMeasurementItemQuery
    {
        RentMeasurementItem GetBy(int rentMsrBenefId, int contractLineId, int measurementLineId);
    }
}
