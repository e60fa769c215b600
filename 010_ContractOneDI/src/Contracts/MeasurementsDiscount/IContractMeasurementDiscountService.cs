/*
 * Exposes the same five operations as IContractMeasurementDiscountRepository, with identical
 * signatures, at service level.
 */
namespace ContractOne.DI.Contracts.MeasurementsDiscount;

public interface IContractMeasurementDiscountService
{
    void Add(ContractMeasurementDiscount measurementDiscount);
    void Update(ContractMeasurementDiscount measurementDiscount);
    void Remove(ContractMeasurementDiscount measurementDiscount);
    ContractMeasurementDiscount Get(int id);
    List<ContractMeasurementDiscount> GetAll();
}
