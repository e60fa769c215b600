/*
 * Reads warehouse records mapped to OWHS, with WhsCode as the primary key. GetAll and GeyBykey go
 * through the base repository, while GetAllNotExistUndertakingWarehouse runs raw SQL that leaves
 * out warehouses already listed in IV_C1_UndertakingWarehouse.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.warehouses;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ContractOne.Infra.BusinessOne.Warehouses;

public class WarehouseRepository : BaseRepository<warehouse>, IWarehouseRepository
{
    public WarehouseRepository(IConnectionControl connectionControl) : base(connectionControl)
    {

    }

    public List<warehouse> GetAll()
    {
        return GetAll(null);
    }

    /// <summary>
    /// As an expression-bodied property, the text is rebuilt and passed through ToSQLAnsi on every
    /// read. The NOT EXISTS keeps a warehouse only when no IV_C1_UndertakingWarehouse row has its
    /// WhsCode.
    /// </summary>
    private string _query => @"
        SELECT 
            [T0].[WhsCode],
            [T0].[WhsName]
            FROM [OWHS] [T0]
	            WHERE NOT EXISTS (
                SELECT * FROM [IV_C1_UndertakingWarehouse] AS [T1] 
	                WHERE [T1].[WhsCode] = [T0].[WhsCode])
        ".ToSQLAnsi();

    public List<warehouse> GetAllNotExistUndertakingWarehouse()
    {
        return Get(db => db.Query<warehouse>(_query).ToList());
    }

    public warehouse GeyBykey(string key)
    {
        return GetRecordBy(x => x.WhsCode == key);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var tableName = "OWHS";

        // Declaring WhsCode as the primary key gives the entity a key column, and GeyBykey filters
        // on that same column.
        fluentMappingBuilder
            .Entity<warehouse>()
            .HasTableName(tableName)
            .HasPrimaryKey(x => x.WhsCode);
    }
}
