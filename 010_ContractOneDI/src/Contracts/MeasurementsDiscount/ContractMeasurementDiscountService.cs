/*
 * Thin service that forwards additional, updated, removed and looked-up measurement discounts to
 * the injected repository. Only Add validates: it requires a non-empty OcrCode and otherwise
 * throws a localized message asking for at least one cost center.
 */
using ContractOne.Common.Localizations;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.MeasurementsDiscount
{
    public class ContractMeasurementDiscountService : IContractMeasurementDiscountService
    {
        private readonly IContractMeasurementDiscountRepository _contractMeasurementDiscountRepository;

        public ContractMeasurementDiscountService(IContractMeasurementDiscountRepository contractMeasurementDiscountRepository)
        {
            _contractMeasurementDiscountRepository = contractMeasurementDiscountRepository;
        }

        public void Add(ContractMeasurementDiscount measurementDiscount)
        {
            ValidMeasurementDiscount(measurementDiscount);
            _contractMeasurementDiscountRepository.Add(measurementDiscount);
        }

        private void ValidMeasurementDiscount(ContractMeasurementDiscount measurementDiscount)
        {
            // IsNullOrEmpty lets a whitespace-only code through.
            if (string.IsNullOrEmpty(measurementDiscount.OcrCode)) throw new Exception(LanguageExtension.i18n("É obrigatorio informar pelo menos um centro de custo"));
        } 

        /// <summary>
        /// Passed straight to the repository without the OcrCode check that Add applies.
        /// </summary>
        public void Update(ContractMeasurementDiscount measurementDiscount)
        {
            _contractMeasurementDiscountRepository.Update(measurementDiscount);
        }

        public void Remove(ContractMeasurementDiscount measurementDiscount)
        {
            _contractMeasurementDiscountRepository.Remove(measurementDiscount);
        }

        public ContractMeasurementDiscount Get(int id)
        {
            return _contractMeasurementDiscountRepository.Get(id);
        }

        public List<ContractMeasurementDiscount> GetAll()
        {
            return _contractMeasurementDiscountRepository.GetAll();
        }

    }
}
