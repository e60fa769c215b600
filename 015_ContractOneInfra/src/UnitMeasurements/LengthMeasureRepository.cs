/*
 * Loads every row of table OLGT as LengthMeasure objects with a hand-written query, run through
 * the base Get helper on a connection from the injected connection control.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.UnitMeasurements;
public class LengthMeasureRepository : BaseRepository<LengthMeasure>, ILengthMeasureRepository
{
    public LengthMeasureRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public List<LengthMeasure> GetAll()
    {
        var query = $"SELECT * FROM [OLGT]".ToSQLAnsi();
        return this.Get(db => db.Query<LengthMeasure>(query).ToList());
    }


    /// <summary>
    /// Adds no mapping, because GetAll names its table in the SQL itself.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
