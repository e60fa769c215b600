/*
 * Service counterpart of the measurement discount repository. It has the same writes and reads but
 * no lookup by contract id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.MeasurementsDiscount
{
    public interface IContractMeasurementDiscountService
    {
        void Add(ContractMeasurementDiscount measurementDiscount);
        void Update(ContractMeasurementDiscount measurementDiscount);
        void Remove(ContractMeasurementDiscount measurementDiscount);
        ContractMeasurementDiscount GetByKey(int id);
        List<ContractMeasurementDiscount> GetAll();
    }
}
