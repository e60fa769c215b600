/*
 * Reads every row of the SRGC table in the SBO-COMMON database as CompanyDataBase objects, picking
 * the table path's dialect from Runtime.IsHana and passing the text through ToSQLAnsi before it
 * runs.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings.CompanyDataBases;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Settings.CompanyDataBases
{
  public class CompanyDataBaseRepository : BaseRepository<CompanyDataBase>, ICompanyDataBaseRepository
  {
    public CompanyDataBaseRepository(IConnectionControl connectionControl) : base(connectionControl)
    {

    }

    public List<CompanyDataBase> GetAllDataBases()
    {
      string queryString;
      // HANA takes the schema.table form, while the other branch uses SQL Server's database..table
      // form, which leaves out the schema name.
      if (Runtime.IsHana) queryString = "SELECT * FROM [SBO-COMMON].[SRGC]".ToSQLAnsi();
      else queryString = "SELECT * FROM [SBO-COMMON]..[SRGC]".ToSQLAnsi();

      return Get(db =>
      {

        return db.Query<CompanyDataBase>(queryString).ToList();
      });

    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }
  }
}
