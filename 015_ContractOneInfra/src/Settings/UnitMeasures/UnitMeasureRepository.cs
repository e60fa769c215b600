/*
 * Maintains unit measures keyed by Symbol. Update and Delete run hand-built SQL that matches on
 * Symbol and passes string values through Escape, which doubles single quotes. Adds and reads use
 * the base repository, and unit types are read here as well.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings.UnitMeasures;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.UnitMeasures;

public class UnitMeasureRepository(IConnectionControl connectionControl) : BaseRepository<UnitMeasure>(connectionControl), IUnitMeasureRepository
{
    public void Add(UnitMeasure unitMeasure) => Add(unitMeasure, null);

    public void Update(UnitMeasure unitMeasure)
    {
        // Symbol is the match key and is never changed here. Name is escaped because it sits
        // inside quotes, while TypeId and the two decimal-place counts are written unquoted.
        string query =
            @$"UPDATE [IV_C1_UnitMeasure] 
                                SET [Name] = '{Escape(unitMeasure.Name)}', 
                                    [TypeId] = {unitMeasure.TypeId}, 
                                    [DecForQuantity] = {unitMeasure.DecForQuantity}, 
                                    [DecForValue] = {unitMeasure.DecForValue} 
                               WHERE [Symbol] = '{Escape(unitMeasure.Symbol)}'".ToSQLAnsi();

        // Passes null as the second argument of Execute, as the Delete below does.
        Execute(db =>
        {
            db.Execute(query);
        }, null);
    }

    public void Delete(UnitMeasure unitMeasure)
    {
        // Deletes every row with that Symbol, not a single row by id.
        string query = $"DELETE FROM [IV_C1_UnitMeasure] WHERE [Symbol] = '{Escape(unitMeasure.Symbol)}'".ToSQLAnsi();

        Execute(db =>
        {
            db.Execute(query);
        }, null);
    }
    
    public IEnumerable<UnitMeasure> GetAll() => GetAll(null);

    public UnitMeasure GetBySymbol(string symbol) => GetRecordBy(x => x.Symbol == symbol, null);

    public IEnumerable<UnitType> GetUnitTypes() => Get(db => GetTable<UnitType>(db).ToList());

    private static string? Escape(string? value) => value?.Replace("'", "''");

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }
}
