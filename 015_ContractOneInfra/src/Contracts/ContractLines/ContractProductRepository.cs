/*
 * Persists contract products through BaseRepository. Lookups return one product by Id, all
 * products of one contract undertaking, or every row, and add, update and remove work on single
 * entities. The fluent mapping gives the entity its add-on-prefixed table name and a
 * database-generated Id key.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractLines;

public class ContractProductRepository(IConnectionControl connectionControl) : BaseRepository<ContractProduct>(connectionControl),
    IContractProductRepository
{
    public void Add(ContractProduct contractProduct) => Add(contractProduct, null);

    public List<ContractProduct> GetAll() => GetAll(null);

    public ContractProduct GetByKey(int contractProductId) => GetRecordBy(x => x.Id == contractProductId);

    /// <summary>
    /// Runs the same query as GetByKey, so both names return the same record for a given id.
    /// </summary>
    public ContractProduct Get(int id) => GetByKey(id);

    public List<ContractProduct> GetByContractUndertakingId(int contractUndertakingId) =>
        GetListBy(x => x.ContractUndertakingId == contractUndertakingId);

    /// <summary>
    /// The base Remove takes its entity collection second, after the null argument, so the single
    /// line is wrapped in a collection expression.
    /// </summary>
    public void Remove(ContractProduct contractLine) => Remove(null, [contractLine]);

    public void Update(ContractProduct contractLine) => Update(contractLine, null);

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var nomeObjeto = AddonHelper.AddonPrefix(nameof(ContractProduct));

        fluentMappingBuilder.Entity<ContractProduct>()
            .HasTableName(nomeObjeto)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id);
    }
}
