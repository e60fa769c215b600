/*
 * Reads and writes the lines of a measurement apportionment. The filter expressions come from
 * MeasurementApportionmentLineFilter, so this class holds no query logic of its own. Lookups fetch
 * either one line by Id or every line belonging to one parent apportionment, and writes pass null
 * as the base method's second argument.
 */
using System.Collections.Generic;
using ContractOne.Domain;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.Billings;

public class MeasurementApportionmentLineRepository(IConnectionControl connectionControl)
    : BaseRepository<MeasurementApportionmentLine>(connectionControl),
        IMeasurementApportionmentLineRepository
{
    public MeasurementApportionmentLine Get(int id) => GetRecordBy(MeasurementApportionmentLineFilter.Get(id));

    /// <summary>
    /// Returns a List, so callers receive rows that GetListBy has already materialized rather than
    /// a deferred query.
    /// </summary>
    public List<MeasurementApportionmentLine> GetByMeasurementApportionmentId(int measurementApportionmentId)
        => GetListBy(MeasurementApportionmentLineFilter.GetByMeasurementApportionmentId(measurementApportionmentId));

    public void Add(MeasurementApportionmentLine measurementApportionmentLine) 
        => Add(measurementApportionmentLine, null);

    public void Update(MeasurementApportionmentLine measurementApportionmentLine)
        => Update(measurementApportionmentLine, null);

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    { }
}
