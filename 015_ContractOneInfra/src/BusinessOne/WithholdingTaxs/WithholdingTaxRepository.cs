/*
 * Reads withholding tax records mapped to OWHT, either a single one by WTCode or a list that can
 * be filtered by name.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.WithholdingTaxs;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.BusinessOne.WithholdingTaxs;

public class WithholdingTaxRepository : BaseRepository<WithholdingTax>, IWithholdingTaxRepository
{
    public WithholdingTaxRepository(IConnectionControl connectionControl) : base(connectionControl)
    {

    }

    public WithholdingTax GetByCode(string wtCode)
    {
        return GetRecordBy(x => x.WTCode == wtCode);
    }

    public List<WithholdingTax> GetAll(string name)
    {
        // A null name skips the filter and calls GetAll() with no arguments.
        if (name is null) return GetAll();
        // Both WTName and name are lowercased before Contains, so the match ignores case. For
        // example, name "ab" finds WTName "XAbY".
        return Get(db => GetTable<WithholdingTax>(db).Where(wt => wt.WTName.ToLower().Contains(name.ToLower())).ToList());
    }


    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var tableName = "OWHT";

        fluentMappingBuilder
            .Entity<WithholdingTax>()
            .HasTableName(tableName);

    }
}
