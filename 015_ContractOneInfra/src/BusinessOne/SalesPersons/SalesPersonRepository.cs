/*
 * Reads sales person records mapped to the OSLP table. GetAll issues its own SQL that selects only
 * SlpCode and SlpName, while GetById uses the base repository's single-record lookup on SlpCode.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.SalesPersons;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ContractOne.Infra.BusinessOne.SalesPersons;

public class SalesPersonRepository : BaseRepository<SalesPerson>, ISalesPersonRepository
{
    public SalesPersonRepository(IConnectionControl connectionControl) : base(connectionControl)
    {

    }

    public List<SalesPerson> GetAll()
    {
        // Only SlpCode and SlpName are selected, so no other SalesPerson property is filled from
        // this query.
        var queryString = "SELECT [OSLP].[SlpCode], [OSLP].[SlpName] FROM [OSLP]"
            .ToSQLAnsi();
        return Get(db => db.Query<SalesPerson>(queryString).ToList());
    }

    public SalesPerson GetById(int id)
    {
        return GetRecordBy(x => x.SlpCode == id);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var tableName = "OSLP";

        fluentMappingBuilder
            .Entity<SalesPerson>()
            .HasTableName(tableName);

    }
}
