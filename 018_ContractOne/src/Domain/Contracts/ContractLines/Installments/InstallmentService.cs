/*
 * Domain service for installments that wraps the repository and turns missing results into
 * not-found exceptions. GetByIds deduplicates and batches the requested ids, then checks that
 * every one came back.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;
namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    public class InstallmentService : IInstallmentService
    {
        private readonly IInstallmentRepository _installmentRepository;

        public InstallmentService(IInstallmentRepository installmentRepository)
        {
            _installmentRepository = installmentRepository;
        }

        public Installment Get(int id)
        {
            var installments = _installmentRepository.Get(id);

            if (installments == null)
                throw new InstallmentDoesNotFoundException(id);

            return installments;
        }

        /// <summary>
        /// The repository signals a missing installment by returning DateTime.MinValue, which is
        /// turned into InstallmentDoesNotFoundException.
        /// </summary>
        public DateTime GetDateBillingFromInstallment(int id)
        {
            var dateBilling = _installmentRepository.GetDateBilling(id);

            if (dateBilling == DateTime.MinValue)
                throw new InstallmentDoesNotFoundException(id);

            return dateBilling;
        }

        public List<Installment> GetInstalmentsByMeasurement(int measurementId)
        {
            return _installmentRepository.GetInstalmentsByMeasurement(measurementId);
        }
        public List<Installment> GetInstallmentsByMeasurementIds(IEnumerable<int> measurementIds)
        {
            return _installmentRepository.GetInstallmentsByMeasurementIds(measurementIds);
        }


        public List<Installment> GetByIds(IEnumerable<int> ids)
        {
            List<Installment> installments = new();
            List<int> preparedIds = new();

            // GroupBy keeps one key per distinct id in first-seen order, so each id is requested
            // only once.
            var groupedByIds = ids.GroupBy(id => id);
            foreach (var group in groupedByIds)
            {
                preparedIds.Add(group.Key);

                // Requests go out in batches of 2000 distinct ids. For example, 4500 ids produce
                // calls of 2000, 2000 and then 500.
                if (preparedIds.Count == 2000)
                {
                    installments.AddRange(_installmentRepository.GetByIds(preparedIds));
                    preparedIds.Clear();
                }
            }
            // This final call always runs, and it receives an empty list when the input is empty
            // or its distinct count is a multiple of 2000.
            installments.AddRange(_installmentRepository.GetByIds(preparedIds));
            // Validation uses the original input rather than the deduplicated ids, so duplicates
            // are checked as well.
            ValidateReturnedInstallments(ids, installments);

            return installments;
        }

        public void Add(Installment installment)
        {
            _installmentRepository.Add(installment);
        }

        public void Update(Installment installment)
        {
            _installmentRepository.Update(installment);
        }

        public List<Installment> GetInstalmentsByContractLine(int contractLineId)
        {
            return _installmentRepository.GetInstalmentsByContractLine(contractLineId);
        }
        private void ValidateReturnedInstallments(IEnumerable<int> inputIds, List<Installment> returnedInstallments)
        {
            var returnedIds = returnedInstallments.Select(i => i.Id);

            // Any requested id missing from the result causes a throw, with the missing ids joined
            // by ", " in input order. A duplicated missing id appears once per occurrence, for
            // example 7, 7.
            var notFoundIds = inputIds.Where(id => !returnedIds.Contains(id)).ToList();
            var notfoundInstallmentIds = string.Join(", ", notFoundIds);
            if (notFoundIds.Any())
                throw new InstallmentsNotFoundException(installmentIds: notfoundInstallmentIds);
        }
    }
}
