/*
 * Declares persistence for holidays, with key lookup, a full listing and a GetBy query that takes
 * a Holiday.
 */
namespace ContractOne.Domain.Security.Settings.Holidays;

public interface IHolidayRepository
{
    Holiday GetByKey(int id);

    IEnumerable<Holiday> GetAll();

    IEnumerable<Holiday> GetBy(Holiday holiday);

    void Add(Holiday holiday);

    void Update(Holiday holiday);

    void Delete(Holiday holiday);
}
