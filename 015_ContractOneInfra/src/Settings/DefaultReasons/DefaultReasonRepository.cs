/*
 * Looks up, creates, updates and deletes DefaultReason records by delegating to the base
 * repository, and adds one filtered read that matches the reason text regardless of case.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Settings.DeafultReasons;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Settings.DefaultReasons
{
  public class DefaultReasonRepository : BaseRepository<DefaultReason>, IDefaultReasonRepository
  {
    public DefaultReasonRepository(IConnectionControl connectionControl) : base(connectionControl)
    {

    }

    public List<DefaultReason> GetAll(string reason)
    {
      // Null and empty input both fall through to the unfiltered read, so "" returns every record,
      // not none.
      if (!string.IsNullOrEmpty(reason))
      {
        return GetByReason(reason);
      }

      return base.GetAll(null);
    }

    public DefaultReason GetById(int id)
    {
      return GetById(id, "");
    }

    public int Create(DefaultReason defaultReason)
    {
      return Add(defaultReason);
    }

    public DefaultReason Update(DefaultReason defaultReason)
    {
      // Re-reads the row by Id after writing, so the caller gets what the store now holds rather
      // than the object it passed in.
      Update(defaultReason, null);
      return GetById(defaultReason.Id);
    }

    public void Delete(int id)
    {
      Remove(null, GetById(id));
    }

    private List<DefaultReason> GetByReason(string reason)
    {
      // Both the column and the argument are lowercased, so "Late" matches a stored "late
      // payment".
      return Get(db => GetTable<DefaultReason>(db)
          .Where(defaultReason => defaultReason.Reason.ToLower().Contains(reason.ToLower()))
          .ToList());
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }
  }
}
