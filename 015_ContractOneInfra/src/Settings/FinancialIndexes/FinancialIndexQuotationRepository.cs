/*
 * Reads financial index quotations with hand-written SQL that joins each quotation to its
 * quotation type's description, and writes them in batches. Both read queries share the same
 * column list and join and differ only in the WHERE clause: one filters by the owning index and
 * the other by the quotation's own ID. Both go through ToSQLAnsi before they run. Batch add and
 * update loop over the base repository's single-object calls, while batch delete passes the whole
 * set at once.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Settings.FinancialIndexes
{
  public class FinancialIndexQuotationRepository : BaseRepository<FinancialIndexQuotation>, IFinancialIndexQuotationRepository
  {

    public FinancialIndexQuotationRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    private string GetByFinancialIndexQuery(int financialIndexId)
    {
      // The id is an int, so interpolation puts only digits and perhaps a minus sign into the
      // text. The LEFT JOIN keeps quotations whose QuotationType has no match and leaves
      // QuotationTypeName null for them.
      return ($@"SELECT T0.[ID],
                      T0.[DateCreate],
                      T0.[FinancialIndex],
                      T0.[DateQotation],
                      T0.[AmountIndex],
                      T0.[QuotationType],
                      T1.[Description] AS [QuotationTypeName],
                      T0.[DecimalPlacesIndex]
               FROM [IV_C1_FinancialIndexQuotation] T0
               LEFT JOIN [IV_C1_QuotationType] T1 ON T0.[QuotationType] = T1.[ID]
               WHERE T0.[FinancialIndex] = {financialIndexId}").ToSQLAnsi();
    }
    private string GetByKeyQuery(int id)
    {
      return ($@"SELECT T0.[ID],
                      T0.[DateCreate],
                      T0.[FinancialIndex],
                      T0.[DateQotation],
                      T0.[AmountIndex],
                      T0.[QuotationType],
                      T1.[Description] AS [QuotationTypeName],
                      T0.[DecimalPlacesIndex]
               FROM [IV_C1_FinancialIndexQuotation] T0
               LEFT JOIN [IV_C1_QuotationType] T1 ON T0.[QuotationType] = T1.[ID]
               WHERE T0.[ID] = {id}").ToSQLAnsi();
    }

    public FinancialIndexQuotation GetByKey(int id)
    {
      return Get(db =>
      {
        var query = GetByKeyQuery(id);
        // FirstOrDefault gives null when no row has that ID.
        return db.Query<FinancialIndexQuotation>(query).FirstOrDefault();
      });
    }

    public IEnumerable<FinancialIndexQuotation> GetByFinancialIndex(int financialIndexId)
    {
      return Get(db =>
      {
        var query = GetByFinancialIndexQuery(financialIndexId);
        return db.Query<FinancialIndexQuotation>(query).ToList();
      });
    }

    public void Add(List<FinancialIndexQuotation> financialIndexQuotations)
    {
      // Each quotation goes through the single-object Add in turn, in list order.
      foreach (var financialIndexQuotation in financialIndexQuotations)
      {
        Add(financialIndexQuotation);
      }
    }

    public void Update(List<FinancialIndexQuotation> financialIndexQuotations)
    {
      foreach (var financialIndexQuotation in financialIndexQuotations)
      {
        Update(financialIndexQuotation);
      }
    }

    public void Delete(List<FinancialIndexQuotation> financialIndexQuotations)
    {
      // Unlike Add and Update, deletion hands the whole list to Remove as one array in a single
      // call.
      Remove(null, financialIndexQuotations.ToArray());
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }
  }
}
