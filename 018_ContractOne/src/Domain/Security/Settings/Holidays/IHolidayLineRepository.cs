/*
 * Declares reading holiday lines by holiday id or by date, and adding, updating or deleting them
 * in lists.
 */
namespace ContractOne.Domain.Security.Settings.Holidays;

public interface IHolidayLineRepository
{
    IEnumerable<HolidayLine> GetByHolidayId(int holidayId);

    void Add(List<HolidayLine> holidayLines);

    void Update(List<HolidayLine> holidayLines);
    
    void Delete(List<HolidayLine> holidayLines);

    IEnumerable<HolidayLine> GetByDate(DateTime date);
}
