/*
 * Passes contract measurement discount operations straight to the injected repository, adding one
 * check on Add: ValidMeasurementDiscount throws when OcrCode is null or empty, so an invalid
 * record never reaches the repository's Add. Reads and removal run no validation.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.MeasurementsDiscount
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
			// Validation runs first so the exception is raised before any repository call is made.
			ValidMeasurementDiscount(measurementDiscount);
					
			_contractMeasurementDiscountRepository.Add(measurementDiscount);
		}

		private void ValidMeasurementDiscount(ContractMeasurementDiscount measurementDiscount)
		{
			if (string.IsNullOrEmpty(measurementDiscount.OcrCode))
				throw new Exception(MessageService.Message(MessageSystem.CostCenterIsNull));
		}

		/// <summary>
		/// Unlike Add, this hands the record to the repository without running
		/// ValidMeasurementDiscount, so an empty OcrCode is not rejected here.
		/// </summary>
		public void Update(ContractMeasurementDiscount measurementDiscount)
		{
			_contractMeasurementDiscountRepository.Update(measurementDiscount);
		}

		public void Remove(ContractMeasurementDiscount measurementDiscount)
		{
			_contractMeasurementDiscountRepository.Remove(measurementDiscount);
		}

		public ContractMeasurementDiscount GetByKey(int id)
		{
			return _contractMeasurementDiscountRepository.GetByKey(id);
		}

		public List<ContractMeasurementDiscount> GetAll()
		{
			return _contractMeasurementDiscountRepository.GetAll();
		}
	}
}
