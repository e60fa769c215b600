/*
 * Reads product tree records from the OITT table. GetAll and GetByKey go through the base
 * repository's lookups on the mapped entity, while IsProductTree runs raw SQL against the Name
 * column.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.ProductTrees;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ContractOne.Infra.BusinessOne.ProductTrees;

public class ProductTreeRepository : BaseRepository<ProductTree>, IProductTreeRepository
{
    public ProductTreeRepository(IConnectionControl connectionControl) : base(connectionControl)
    {

    }

    public List<ProductTree> GetAll()
    {
        return GetAll(null);
    }

    public ProductTree GetByKey(string itemCode)
    {
        return GetRecordBy(x => x.Code == itemCode);
    }

    public bool IsProductTree(string itemCode)
    {
        // Single quotes in itemCode are doubled before the value is embedded, so A'B becomes A''B
        // inside the literal. This check matches on [Name], not on the Code column that GetByKey
        // filters.
        var queryString =
           $"SELECT * FROM OITT WHERE [Name] = '{itemCode?.Replace("'", "''")}'".ToSQLAnsi();

        // Any() is true as soon as one OITT row comes back.
        return Get(db => db.Query<ProductTree>(queryString).Any());
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var tableName = "OITT";

        fluentMappingBuilder
            .Entity<ProductTree>()
            .HasTableName(tableName);
    }
}
