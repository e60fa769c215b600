/*
 * Holds warehouse assignments per project code. One raw query joins each assignment to OWHS for
 * the warehouse name and filters on PrjCode. That same query serves both a view-model list and a
 * plain entity list, while other reads and writes go through the base repository.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings.UndertakingWarehouses;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.UndertakingWarehouses;

public class UndertakingWarehouseRepository(IConnectionControl connectionControl) : 
    BaseRepository<UndertakingWarehouse>(connectionControl),
    IUndertakingWarehouseRepository
{
    public void Add(UndertakingWarehouse undertakingWarehouse) => Add(undertakingWarehouse, null);

    public void Delete(UndertakingWarehouse undertakingWarehouse) => Remove(null, undertakingWarehouse);

    public List<UndertakingWarehouse> GetAll() => GetAll(null);

    /// <summary>
    /// Doubles each single quote, so ab'c becomes ab''c inside the quoted literal. A null stays
    /// null, which interpolates as an empty string, so the filter becomes PrjCode = ''.
    /// </summary>
    private static string? Escape(string? value) => value?.Replace("'", "''");

    /// <summary>
    /// The inner join leaves out assignments whose WhsCode has no OWHS row. The query selects all
    /// assignment columns plus WhsName.
    /// </summary>
    private string QueryString(string prjCode) =>
        @$"

        SELECT  
		        [T0].*,
		        [T1].[WhsName]
	        FROM
		        [IV_C1_UndertakingWarehouse] [T0]
	        INNER JOIN [OWHS] [T1]
		        ON [T1].[WhsCode] = [T0].[WhsCode]
	        WHERE [T0].[PrjCode] = '{Escape(prjCode)}'
        ".ToSQLAnsi();
    public List<UndertakingWarehouseViewModel> GetAllByPrjCode(string prjCode) =>
        Get(db => db.Query<UndertakingWarehouseViewModel>(QueryString(prjCode)).ToList());
    
    /// <summary>
    /// Reuses the SQL of GetAllByPrjCode but maps the rows to the entity type instead of the view
    /// model.
    /// </summary>
    public List<UndertakingWarehouse> GetByPrjCode(string prjCode) =>
        Get(db => db.Query<UndertakingWarehouse>(QueryString(prjCode)).ToList());    
    
    public UndertakingWarehouse? GetByKey(int key) =>
        GetRecordBy(x => x.Id == key);

    public void Update(UndertakingWarehouse undertakingWarehouse) => Update(undertakingWarehouse, null);

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        return;
    }
}
