/*
 * Manages financial indexes and their dated quotations. Reads fetch the index and then attach
 * quotations loaded separately by index ID. Writes first run validation that merges the entity's
 * own checks with a business-day check against holiday lines. Update reconciles stored quotations
 * with incoming ones inside a transaction scope before saving the index, and lookups that find
 * nothing throw, which also gates Delete.
 */
using ContractOne.Domain;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.Security.Settings.Holidays;
using ContractOne.Domain.Services.Settings.FinancialIndexes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace ContractOne.Business.Settings.FinancialIndexes
{
    public class FinancialIndexService : IFinancialIndexService
    {
        private readonly IFinancialIndexRepository _financialIndexRepository;
        private readonly IFinancialIndexQuotationRepository _quotationRepository;
        private readonly IHolidayLineRepository _holidayLineRepository;

        public FinancialIndexService(IFinancialIndexRepository financialIndexRepository, IFinancialIndexQuotationRepository quotationRepository, IHolidayLineRepository holidayLineRepository)
        {
            _financialIndexRepository = financialIndexRepository;
            _quotationRepository = quotationRepository;
            _holidayLineRepository = holidayLineRepository;
        }

        public IEnumerable<FinancialIndex> GetAll() => _financialIndexRepository.GetAll();

        /// <summary>
        /// Throws FinancialIndexNotFound for an unknown ID, so callers never receive null, and the
        /// returned index carries its quotations.
        /// </summary>
        public FinancialIndex GetByKey(int id)
        {
            var financialIndex = _financialIndexRepository.GetByKey(id);

            ValidOjbectNull(financialIndex, MessageSystem.FinancialIndexNotFound);
            FillLines(financialIndex);

            return financialIndex;
        }

        public void Add(FinancialIndex financialIndex)
        {
            ValidFinancialIndex(financialIndex);
            financialIndex.SetDecimalPlacesInQuotations();
            _financialIndexRepository.Add(financialIndex);
        }

        public void Update(FinancialIndex financialIndex)
        {
            ValidFinancialIndex(financialIndex);
            financialIndex.SetDecimalPlacesInQuotations();

            // Quotation deletes, updates and inserts and the index update share one ambient
            // transaction; if any call throws, Complete is skipped and disposing the scope rolls
            // back the work enlisted in it.
            using (var transaction = new TransactionScope(TransactionScopeOption.Required))
            {
                UpdateQuotations(financialIndex);
                _financialIndexRepository.Update(financialIndex);
                transaction.Complete();
            }
        }

        public void Delete(int id)
        {
            var financialIndex = GetByKey(id);
            _financialIndexRepository.Delete(financialIndex);
        }

        private void ValidOjbectNull(object obj, MessageSystem msgSystem = MessageSystem.NullObject)
        {
            if (obj == null)
                throw new ContractOneException(msgSystem);
        }

        /// <summary>
        /// Collects every error before throwing: the entity's own Validate result gets one more
        /// entry per quotation on a non-business day, and the whole set is thrown once as a single
        /// Exceptions object.
        /// </summary>
        private void ValidFinancialIndex(FinancialIndex financialIndex)
        {
            ValidOjbectNull(financialIndex);
            Exceptions exceptions = financialIndex.Validate();
            ValidQuotationsDay(financialIndex, exceptions);

            if (exceptions.HasExceptions())
                throw exceptions;
        }

        /// <summary>
        /// Reconciles quotations by ID against the stored copy. Example: stored IDs 1, 2, 3 and
        /// incoming IDs 2, 3, 0 give remove 1, update 2 and 3, and add the 0 entry; several
        /// incoming entries with ID 0 are all added because none match a stored ID.
        /// </summary>
        private void UpdateQuotations(FinancialIndex financialIndex)
        {
            var financialIndexInDb = GetByKey(financialIndex.ID);
            FillLines(financialIndexInDb);

            var linesToRemove = financialIndexInDb.Quotations
                                .Where(lineInDb => !financialIndex.Quotations.Any(q => q.ID.Equals(lineInDb.ID)))
                                .ToList();

            var linesToUpdate = financialIndex.Quotations
                                .Where(quotation => financialIndexInDb.Quotations.Any(q => q.ID.Equals(quotation.ID)))
                                .ToList();

            var linesToAdd = financialIndex.Quotations
                                .Where(quotation => !financialIndexInDb.Quotations.Any(q => q.ID.Equals(quotation.ID)))
                                .ToList();
            // New rows are tied to this index by setting their FinancialIndex field to its ID
            // before insert.
            linesToAdd.ForEach(line => line.FinancialIndex = financialIndex.ID);

            _quotationRepository.Delete(linesToRemove);
            _quotationRepository.Update(linesToUpdate);
            _quotationRepository.Add(linesToAdd);
        }

        /// <summary>
        /// Only runs when DaysUseful is set; each failing quotation adds one message showing its
        /// date as dd/MM/yyyy and its amount in the current culture's currency format.
        /// </summary>
        public void ValidQuotationsDay(FinancialIndex financialIndex, Exceptions exceptions)
        {
            if (financialIndex.DaysUseful)
            {
                foreach (var quotation in financialIndex.Quotations)
                {
                    if (!IsDayUseful(quotation))
                    {
                        exceptions.Add
                        (
                            new ContractOneException(
                                MessageService.Message(MessageSystem.DayUsefulMsg, $"{quotation.DateQotation:dd/MM/yyyy}", $"{quotation.AmountIndex:c}"))
                        );
                    }
                }
            }
        }

        /// <summary>
        /// A day is useful when the quotation does not judge it a weekend and no holiday line
        /// exists for that date.
        /// </summary>
        private bool IsDayUseful(FinancialIndexQuotation quotation)
        {
            DateTime date = quotation.DateQotation;
            return !quotation.IsWeekend(date) && !IsHoliday(date);
        }

        private bool IsHoliday(DateTime date) => _holidayLineRepository.GetByDate(date).Any();

        public IEnumerable<FinancialIndexQuotation> GetQuotationsByFinancialId(int financialIndexId) => _quotationRepository.GetByFinancialIndex(financialIndexId);

        /// <summary>
        /// Replaces Quotations with the repository result for this index ID, which must be a List
        /// at run time for the cast to succeed.
        /// </summary>
        private void FillLines(FinancialIndex financialIndex)
        {
            var quotations = GetQuotationsByFinancialId(financialIndex.ID);
            financialIndex.Quotations = (List<FinancialIndexQuotation>)quotations;
        }
    }
}
