/*
 * Fetches integration history DTOs for a start and end date. GetIntegrationDataHistsByDateAdd runs
 * ValidateDates first and passes both dates to the injected repository only if that check does not
 * throw.
 */
using ContractOne.Domain.Exeptions;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Importations.ImportationSbo
{
    public class IntegrationDataHistService : IIntegrationDataHistService
    {
        private readonly IIntegrationDataHistRepository _integrationDataHistRepository;

        public IntegrationDataHistService(IIntegrationDataHistRepository integrationDataHistRepository)
        {
            _integrationDataHistRepository = integrationDataHistRepository;
        }

        public List<IntegrationDataHistDto> GetIntegrationDataHistsByDateAdd(DateTime startDate, DateTime endDate)
        {
            ValidateDates(startDate, endDate);

            return _integrationDataHistRepository.GetIntegrationDataHistsByDateAdd(startDate, endDate);
        }

        /// <summary>
        /// Gathers one error per unset date into a single Exceptions collection and throws it only
        /// after both checks, so a caller passing two default dates sees both messages at once.
        /// Only DateTime.MinValue counts as unset, and the order of the two dates is not checked
        /// here.
        /// </summary>
        public void ValidateDates(DateTime startDate, DateTime endDate)
        {
            var exceptions = new Exeptions.Exceptions();

            if (startDate == DateTime.MinValue)
            {
                exceptions.Add(new ContractOneException(MessageSystem.StartDateMustBeValidDate));
            }

            if (endDate == DateTime.MinValue)
            {
                exceptions.Add(new ContractOneException(MessageSystem.EndDateMustBeValidDate));
            }

            if (exceptions.HasExceptions(false))
            {
                throw exceptions;
            }
        }
    }
}
