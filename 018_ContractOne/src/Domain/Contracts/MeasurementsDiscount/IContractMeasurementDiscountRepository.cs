/*
 * Repository contract for contract measurement discounts. It writes one record at a time and reads
 * them by key, in full or by contract.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.MeasurementsDiscount
{
    public interface IContractMeasurementDiscountRepository
    {
        void Add(ContractMeasurementDiscount measurementDiscount);

        void Update(ContractMeasurementDiscount measurementDiscount);
        void Remove(ContractMeasurementDiscount measurementDiscount);
        ContractMeasurementDiscount GetByKey(int id);
        List<ContractMeasurementDiscount> GetAll();
        /// <summary>
        /// Looks the discount up by contract id, not by the discount's own key as GetByKey does.
        /// </summary>
        ContractMeasurementDiscount GetMeasurementDiscount(int contractId);
    }
}
