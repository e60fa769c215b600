/*
 * Exposes tax code records mapped to the OSTC table. All of them come through the base GetAll with
 * a null argument, and those whose Rate equals zero come through the base GetListBy filter.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.SalesTaxCode;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.BusinessOne.SalesTaxCode;

public class TaxCodeRepository : BaseRepository<TaxCode>, ITaxCodeRepository
{
    public TaxCodeRepository(IConnectionControl connectionControl) : base(connectionControl)
    {

    }

    public IEnumerable<TaxCode> GetAll()
    {
        return GetAll(null);
    }

    public IEnumerable<TaxCode> GetAllTaxCodeWithRateZero()
    {
        // The predicate is an exact equality with zero, so any nonzero rate is left out.
        return GetListBy(x => x.Rate == 0);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var tableName = "OSTC";

        fluentMappingBuilder
            .Entity<TaxCode>()
            .HasTableName(tableName);

    }
}
