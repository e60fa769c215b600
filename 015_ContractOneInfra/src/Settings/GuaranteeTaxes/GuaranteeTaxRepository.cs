/*
 * Maps GuaranteeTax to a table named by AddonHelper.AddonPrefix with a database-generated Id. It
 * wraps the base repository's add, read-all, read-by-id, remove and update calls in
 * single-argument methods.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Security.Settings.GuaranteeTaxes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Settings.GuaranteeTaxes
{
  public class GuaranteeTaxRepository : BaseRepository<GuaranteeTax>, IGuaranteeTaxRepository
  {
    public GuaranteeTaxRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public void Add(GuaranteeTax guaranteeTax)
    {
      // The null is the base Add's second argument, left unset here just as in Remove and Update
      // below.
      Add(guaranteeTax, null);
    }

    public List<GuaranteeTax> GetAll()
    {
      return GetAll(null);
    }

    public GuaranteeTax GetById(int id)
    {
      return GetRecordBy(x => x.Id == id);
    }

    public void Remove(GuaranteeTax guaranteeTax)
    {
      Remove(null, guaranteeTax);
    }

    public void Update(GuaranteeTax guaranteeTax)
    {
      Update(guaranteeTax, null);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
      var tableName = AddonHelper.AddonPrefix("GuaranteeTax");
      // This is the same mapping as DiscountGroup's, with the primary key and identity declared in
      // the other order, and both name Id.
      fluentMappingBuilder.Entity<GuaranteeTax>()
                          .HasTableName(tableName)
                          .HasPrimaryKey(x => x.Id, -1)
                          .HasIdentity(x => x.Id);

    }
  }
}
