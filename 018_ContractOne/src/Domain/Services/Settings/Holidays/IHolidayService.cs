/*
 * Maintains holidays, reading their lines separately through GetLines by holiday id; single
 * deletes take an id, while RemoveFromList takes Holiday objects.
 */
using ContractOne.Domain.Security.Settings.Holidays;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.Holidays
{
    public interface IHolidayService
    {
        Holiday GetByKey(int id);
        IEnumerable<Holiday> GetAll();
        IEnumerable<HolidayLine> GetLines(int holidayId);
        void Add(Holiday holiday);
        void Update(Holiday holiday);
        void Delete(int id);
        void RemoveFromList(List<Holiday> holidays);
    }
}
