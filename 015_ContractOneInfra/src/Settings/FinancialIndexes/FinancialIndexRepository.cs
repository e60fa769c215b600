/*
 * Reads financial indexes with one SQL text that joins each index to its category, correction type
 * and source names, plus optional state and county names. It also writes an index together with
 * its quotations. GetByKey reuses that text and appends a WHERE on the ID. Add and Delete each run
 * inside one Execute callback that handles the index and each of its quotations.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Linq;

namespace ContractOne.Infra.Settings.FinancialIndexes
{
  public class FinancialIndexRepository : BaseRepository<FinancialIndex>, IFinancialIndexRepository
  {
    /// <summary>
    /// The three INNER JOINs drop any index whose category, correction type or source has no
    /// matching row, so that index appears in neither GetAll nor GetByKey. The LEFT JOINs to OCST
    /// and OCNT only leave StateName or CountyName null.
    /// </summary>
    private string GetAllQuery = ($@"SELECT T0.[ID],
                      T0.[Date],
                      T0.[Symbol],
                      T0.[SourceCounty],
                      T0.[IndexCategory],
                      T1.[Description] AS [CategoryName],
                      T0.[Name],
                      T0.[CorrectionType],
                      T2.[Description] AS [CorrectionName],
                      T0.[CorrectionMode],
                      T0.[DecimalPlacesIndex],
                      T0.[DaysUseful],
                      T0.[SourceIndex],
                      T3.[Description] AS [SourceName],
                      T0.[SourceState],
                      T4.[Name] AS [StateName],
                      T0.[SourceCodeCounty],
                      T5.[Name] AS [CountyName]
               FROM [IV_C1_FinancialIndex] T0
               INNER JOIN [IV_C1_IndexCategory] T1 ON T0.[IndexCategory] = T1.[ID]
               INNER JOIN [IV_C1_CorrectionType] T2 ON T0.[CorrectionType] = T2.[ID]
               INNER JOIN [IV_C1_SourceIndex] T3 ON T0.[SourceIndex] = T3.[ID]
               LEFT JOIN [OCST] T4 ON T0.[SourceState] = T4.[Code]
               LEFT JOIN [OCNT] T5 ON T0.[SourceCodeCounty] = T5.[AbsId]").ToSQLAnsi();
    public FinancialIndexRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    private string GetByKeyQuery(int id)
    {
      var query = new System.Text.StringBuilder(GetAllQuery);
      // The leading space keeps WHERE apart from the last JOIN line. For id 7 the appended part
      // reads " WHERE T0.[ID] = 7" before ToSQLAnsi is applied.
      query.AppendLine($" WHERE T0.[ID] = {id}".ToSQLAnsi());

      return query.ToString();
    }

    public FinancialIndex GetByKey(int id)
    {
      return Get(db =>
      {
        var query = GetByKeyQuery(id);
        return db.Query<FinancialIndex>(query).FirstOrDefault();
      });
    }

    public System.Collections.Generic.IEnumerable<FinancialIndex> GetAll()
    {
      return Get(db =>
      {
        return db.Query<FinancialIndex>(GetAllQuery).ToList();
      });
    }

    public void Add(FinancialIndex financialIndex)
    {
      Execute(db =>
      {
        base.Add(financialIndex);
        // Each quotation takes financialIndex.ID as it stands after base.Add, so the links point
        // at the new row only if that call has set ID.
        financialIndex.Quotations.ForEach(q => { q.FinancialIndex = financialIndex.ID; });
        foreach (var quotation in financialIndex.Quotations)
        {
          db.InsertWithIdentity(quotation);
        }
      });
    }

    public void Update(FinancialIndex financialIndex)
    {
      Update(financialIndex, null);
    }

    public void Delete(FinancialIndex financialIndex)
    {
      Execute(db =>
      {
        // Quotations are deleted before their index, so at no step is a quotation row left whose
        // index is already gone. A null Quotations list throws before anything is deleted.
        foreach (var quotation in financialIndex.Quotations)
        {
          db.Delete(quotation);
        }

        db.Delete(financialIndex);
      });
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }

  }
}
