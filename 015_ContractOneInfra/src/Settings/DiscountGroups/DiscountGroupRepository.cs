/*
 * Maps DiscountGroup to a table whose name comes from AddonHelper.AddonPrefix, with a
 * database-generated Id. It exposes add, delete, update, read-all, read-by-id and a description
 * filter, and each of these delegates to the base repository.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Security.Settings.DiscountGroups;
using ContractOne.Domain.Settings.DiscountGroups;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Settings.DiscountGroups
{
  public class DiscountGroupRepository : BaseRepository<DiscountGroup>, IDiscountGroupRepository
  {
    public DiscountGroupRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public void Add(DiscountGroup discountGroup)
    {
      Add(discountGroup, null);
    }

    public void Delete(DiscountGroup discountGroup)
    {
      Remove(null, discountGroup);
    }

    public List<DiscountGroup> GetAll()
    {
      return GetAll(null);
    }

    public DiscountGroup GetByKey(int id)
    {
      return GetRecordBy(x => x.Id == id);
    }

    public void Update(DiscountGroup discountGroup)
    {
      Update(discountGroup, null);
    }

    public List<DiscountGroup> FilterByDescription(string description)
    {
      return Get(db =>
      {
        var discountsGroups = GetTable<DiscountGroup>(db);

        // Only null skips the filter, and an empty string goes on to the Contains test below.
        if (description == null) return discountsGroups.ToList();

        // The argument is lowercased once outside the query and the column inside it, so the match
        // ignores case.
        var lowerDescription = description.ToLower();
        return discountsGroups.Where(DiscountGroup => DiscountGroup.Description.ToLower().Contains(lowerDescription)).ToList();
      });
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
      var tableName = AddonHelper.AddonPrefix("DiscountGroup");
      // HasIdentity leaves Id to the database on insert, and the -1 is the order argument of
      // HasPrimaryKey.
      fluentMappingBuilder.Entity<DiscountGroup>()
                          .HasTableName(tableName)
                          .HasIdentity(x => x.Id)
                          .HasPrimaryKey(x => x.Id, -1);
    }
  }
}
