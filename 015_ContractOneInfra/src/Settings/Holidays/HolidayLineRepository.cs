/*
 * Reads and writes holiday lines through the base repository. The list methods loop over their
 * items and hand each one to the base Add, Update or Remove in turn. The date lookup instead runs
 * a hand-written SQL query against the holiday line table.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings.Holidays;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.Holidays;

public class HolidayLineRepository(IConnectionControl connectionControl) : BaseRepository<HolidayLine>(connectionControl), IHolidayLineRepository
{
    public IEnumerable<HolidayLine> GetByHolidayId(int holidayId) => 
        GetListBy(x => x.HolidayID == holidayId);
    /// <summary>
    /// Lines are added in list order, with one base call per line; an empty list makes no call.
    /// Update and Delete below follow the same pattern.
    /// </summary>
    public void Add(List<HolidayLine> holidayLines)
    {
        foreach (var holidayLine in holidayLines)
        {
            Add(holidayLine, null);
        }
    }

    public void Update(List<HolidayLine> holidayLines)
    {
        foreach (var holidayLine in holidayLines)
        {
            Update(holidayLine, null);
        }
    }

    public void Delete(List<HolidayLine> holidayLines)
    {
        foreach (var holidayLine in holidayLines)
        {
            Remove(null, holidayLine);
        }
    }

    /// <summary>
    /// The date is written inline as yyyy-MM-dd, so its time of day is dropped: a value at 14:30 on
    /// some day is compared as that day alone. BETWEEN includes both StrDate and EndDate.
    /// </summary>
    private string GetByDateQuery(DateTime date) =>
        $@"SELECT * FROM [IV_C1_HolidayLine] AS HL 
                            WHERE '{date:yyyy-MM-dd}' BETWEEN HL.[StrDate] AND HL.[EndDate]".ToSQLAnsi();

    public IEnumerable<HolidayLine> GetByDate(DateTime date) =>
            Get(db =>  db.Query<HolidayLine>(GetByDateQuery(date)).ToList());

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
