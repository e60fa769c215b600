/*
 * Exposes state records mapped to the OCST table. All rows come through the base GetAll(null), and
 * the rows whose Country column equals the given code come through the base GetListBy filter.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.States;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.BusinessOne.States;

public class StateRepository : BaseRepository<State>, IStateRepository
{
    public StateRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public IEnumerable<State> GetAll()
    {
        return GetAll(null);
    }

    public IEnumerable<State> GetAllByCountryCode(string countryCode)
    {
        // Matching is an equality on Country, so the code must be given exactly as stored.
        return GetListBy(x => x.Country == countryCode);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var tableName = "OCST";

        fluentMappingBuilder
            .Entity<State>()
            .HasTableName(tableName);

    }
}
