/*
 * Declares add, update, remove, read by id and read all operations for contract measurement
 * discounts.
 */
namespace ContractOne.DI.Contracts.MeasurementsDiscount;

public interface IContractMeasurementDiscountRepository
{
    void Add(ContractMeasurementDiscount measurementDiscount);
    void Update(ContractMeasurementDiscount measurementDiscount);
    void Remove(ContractMeasurementDiscount measurementDiscount);
    ContractMeasurementDiscount Get(int id);
    List<ContractMeasurementDiscount> GetAll();
}
