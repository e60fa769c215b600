/*
 * Checks a measurement against its contract before it is stored. It enforces the rules on changing
 * the partner, the conclusion date and required attachments, and throws on the first rule that is
 * broken.
 */
using ContractOne.Domain.Contracts;
using System;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements.MeasurementDocuments;
using ContractOne.Domain.Measurements.Exceptions;

using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Measurements
{
    public class MeasurementValidationService : IMeasurementValidationService
    {
        private readonly IContractLineService _contractLineService;
		
        public MeasurementValidationService(IContractLineService contractLineService)
        {
			_contractLineService = contractLineService;
        }
        public void ValidateByContract(Measurement measurement, Contract contract)
        {
            // Changing the partner is allowed only when the contract permits it or is a consumer
            // contract.
            if (contract.CardCode != measurement.CardCode && ! contract.AllowChangePartner && ! contract.IsConstumerContract())
                throw new Exception(i18n("Este contrato não permite que o parceiro seja alterado."));

            // Only the date parts are compared, so a measurement added on the conclusion day
            // itself is still accepted.
            if (measurement.DateAdd.Date > contract.DateConclusion.Date)
                 throw new UnableToRegisterNewMeasurementException(contract.Id);

            ValidDocumentDocument(measurement);
        }

       
        public void ValidDocumentDocument(Measurement measurement)
        {
            var measurementDocuments =  measurement.Documents.Where(c=>c.NeedAttachInTheLastMeasurement).ToList();

            if (!measurementDocuments.Any())
                return;

            // Attachments are required only on provider contracts, and only when the measurement's
            // DocTotal equals the sum of the contract lines, which the check treats as the final
            // measurement.
            if (measurement.IsContractTypeProvider())
            {
                decimal lineTotal = _contractLineService.GetContractLinesSum(measurement.ContractId);
                if (measurement.DocTotal != lineTotal)
                    return;

                foreach (var measurementDocument in measurementDocuments)
                {
                    // Every flagged document needs at least one attachment.
                    if (!measurementDocument.Attachments.Any())
                        throw new Exception(i18n("Necessário informar documento na finalização do contrato."));
                }
            }
        }

    }
}
