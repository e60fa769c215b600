/*
 * Manages holidays and their dated lines. Reads fetch the holiday and then attach its lines.
 * Writes validate the holiday and reject any whose repository GetBy lookup matches an existing
 * record. Update reconciles stored lines with incoming ones in a transaction scope before saving
 * the header. Missing holidays raise HolidayNotFound with the requested ID in the message, which
 * also makes Delete and RemoveFromList throw for unknown IDs.
 */
using ContractOne.Domain;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.Holidays;
using ContractOne.Domain.Services.Settings.Holidays;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;


namespace ContractOne.Business.Settings.Holidays
{
    public class HolidayService : IHolidayService
    {
        private IHolidayRepository _holidayRepository;
        private IHolidayLineRepository _holidayLineRepository;

        public HolidayService(IHolidayRepository holidayRepository, IHolidayLineRepository holidayLineRepository)
        {
            _holidayRepository = holidayRepository;
            _holidayLineRepository = holidayLineRepository;
        }

        public Holiday GetByKey(int id)
        {
            var holiday = _holidayRepository.GetByKey(id);

            if (holiday == null)
            {
                throw new ContractOneException(MessageService.Message(MessageSystem.HolidayNotFound, id.ToString()));
            }

            FillLines(holiday);

            return holiday;
        }

        public IEnumerable<Holiday> GetAll() => _holidayRepository.GetAll();

        public void Add(Holiday holiday)
        {
            ValidHoliday(holiday);
            _holidayRepository.Add(holiday);
        }

        public void Update(Holiday holiday)
        {
            // Validation runs before the transaction scope opens, so a rejected holiday starts no
            // line changes.
            ValidHoliday(holiday);
            using (var transaction = new TransactionScope(TransactionScopeOption.Required))
            {
                UpdateLines(holiday);
                _holidayRepository.Update(holiday);
                transaction.Complete();
            }
        }

        public void Delete(int id)
        {
            Holiday holidayInDb = GetByKey(id);
            _holidayRepository.Delete(holidayInDb);
        }

        public IEnumerable<HolidayLine> GetLines(int holidayId) => _holidayLineRepository.GetByHolidayId(holidayId);

        private void FillLines(Holiday holiday)
        {
            var lines = GetLines(holiday.ID);
            holiday.Lines = lines.ToList();
        }

        private void ValidOjbectNull(object obj)
        {
            if (obj == null)
                throw new ContractOneException(MessageSystem.NullObject);
        }

        private void ValidHoliday(Holiday holiday)
        {
            ValidOjbectNull(holiday);
            Exceptions exceptions = holiday.Validate();

            var existHoliday = _holidayRepository.GetBy(holiday).Count();

            if (existHoliday > 0)
                exceptions.Add(new ContractOneException(MessageSystem.DuplicateHoliday));

            if (exceptions.HasExceptions())
                throw exceptions;
        }

        /// <summary>
        /// Reconciles by ID against stored lines: stored lines absent from the input are deleted,
        /// matching ones are updated, and only input lines with ID 0 are inserted, with HolidayID
        /// set to the parent. Example: stored 4, 5 and input 5, 0 give delete 4, update 5, and
        /// insert the new line.
        /// </summary>
        private void UpdateLines(Holiday holiday)
        {
            var holidayLinesInDb = GetByKey(holiday.ID).Lines;

            var linesToRemove = holidayLinesInDb
                                .Where(lineInDb => !holiday.Lines.Any(l => l.ID.Equals(lineInDb.ID)))
                                .ToList();

            var linesToUpdate = holiday.Lines
                                .Where(line => holidayLinesInDb.Any(l => l.ID.Equals(line.ID)))
                                .ToList();

            var linesToAdd = holiday.Lines
                                .Where(line => line.ID == 0 && !holidayLinesInDb.Any(l => l.ID.Equals(line.ID)))
                                .ToList();

            linesToAdd.ForEach(line => line.HolidayID = holiday.ID);

            // Deletes go first, then updates, then inserts, all inside the caller's transaction
            // scope.
            _holidayLineRepository.Delete(linesToRemove);
            _holidayLineRepository.Update(linesToUpdate);
            _holidayLineRepository.Add(linesToAdd);
        }

        /// <summary>
        /// Deletes one by one; an unknown ID throws from GetByKey and stops the loop before later
        /// holidays are reached.
        /// </summary>
        public void RemoveFromList(List<Holiday> holidays)
        {
            foreach (var holiday in holidays)
                Delete(holiday.ID);
        }
    }
}
