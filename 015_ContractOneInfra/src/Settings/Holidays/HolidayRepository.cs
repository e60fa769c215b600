/*
 * Reads holidays with one SQL text that adds country, state and county names through LEFT JOINs,
 * and writes a holiday together with its lines. GetByKey appends a WHERE on the ID to that text,
 * and GetBy filters GetAll's result in memory rather than in SQL. Add inserts the holiday first so
 * that its new ID can be copied onto each line before the lines are inserted.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings.Holidays;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace ContractOne.Infra.Settings.Holidays
{
  public class HolidayRepository : BaseRepository<Holiday>, IHolidayRepository
  {
    public HolidayRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    private string GetByKeyQuery(int id)
    {
      // Reads the GetAllQuery field, which its initializer fills when the object is built, so its
      // place below this method does not matter.
      var query = new StringBuilder(GetAllQuery);
      query.AppendLine($" WHERE T0.[ID] = {id}".ToSQLAnsi());

      return query.ToString();
    }
    /// <summary>
    /// Each join is LEFT, so a holiday with no matching country, state or county row still comes
    /// back, with that name null.
    /// </summary>
    private string GetAllQuery = ("SELECT T0.[ID],\r\n" +
            "                     T0.[Description],\r\n" +
            "                     T0.[Year],\r\n" +
            "                     T0.[Country],\r\n" +
            "                     T1.[Name] AS [CountryName],\r\n" +
            "                     T0.[State],\r\n" +
            "                     T2.[Name] AS [StateName],\r\n" +
            "                     T0.[County],\r\n" +
            "                     T3.[Name] AS [CountyName]\r\n" +
            "              FROM [IV_C1_Holiday] T0\r\n" +
            "              LEFT JOIN [OCRY] T1 ON T0.[Country] = T1.[Code]\r\n" +
            "              LEFT JOIN [OCST] T2 ON T0.[State] = T2.[Code]\r\n" +
            "              LEFT JOIN [OCNT] T3 ON T0.[County] = T3.[AbsId]").ToSQLAnsi();

    public Holiday GetByKey(int id)
    {
      return Get(db =>
      {
        var query = GetByKeyQuery(id);
        var holiday = db.Query<Holiday>(query)
                        .FirstOrDefault();

        return holiday;
      });
    }

    /// <summary>
    /// Finds other holidays with the same country, state, county and year, excluding the record
    /// itself, so an edit does not collide with its own row. Read through GetAll's query, which
    /// selects the joined names the mapping keeps as columns.
    /// </summary>
    public IEnumerable<Holiday> GetBy(Holiday holiday)
    {
      // GetAll has already loaded every holiday into a list, so this Where runs in memory and runs
      // again each time the result is enumerated.
      return GetAll().Where(h => h.Country == holiday.Country &&
                            h.State == holiday.State &&
                            h.County == holiday.County &&
                            h.Year == holiday.Year &&
                            h.ID != holiday.ID);
    }

    public IEnumerable<Holiday> GetAll()
    {
      return Get(db =>
      {
        return db.Query<Holiday>(GetAllQuery).ToList();
      });
    }

    public void Add(Holiday holiday)
    {
      Execute(db =>
      {
        // InsertWithIdentity returns the generated key as an object, and To<int> turns it into the
        // int ID. If the new row gets ID 12, every line's HolidayID becomes 12 before that line is
        // inserted.
        holiday.ID = db.InsertWithIdentity(holiday).To<int>();
        holiday.Lines.ForEach(l => { l.HolidayID = holiday.ID; });
        foreach (var line in holiday.Lines)
        {
          db.InsertWithIdentity(line);
        }
      });
    }

    public void Update(Holiday holiday)
    {
      Update(holiday, null);
    }

    public void Delete(Holiday holiday)
    {
      Execute(db =>
      {
        // The holiday row is deleted first and its lines after it, all within the same Execute
        // callback.
        db.Delete(holiday);
        foreach (var line in holiday.Lines)
        {
          db.Delete(line);
        }
      });
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }

  }
}
