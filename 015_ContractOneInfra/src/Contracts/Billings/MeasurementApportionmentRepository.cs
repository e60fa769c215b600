using ContractOne.Domain;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.Billings;

public class MeasurementApportionmentRepository(IConnectionControl connectionControl)
    : BaseRepository<MeasurementApportionment>(connectionControl),
        IMeasurementApportionmentRepository
{
    public MeasurementApportionment Get(int id) => GetRecordBy(x => x.Id == id);

    /// <summary>
    /// Filters on the enum's integer value because the entity stores StatusId as int. Renumbering
    /// the enum would no longer match stored rows.
    /// </summary>
    public List<MeasurementApportionment> GetMrsAppByContractIdAndStatus(int contractId, MeasurementApportionmentStatusEnum msrAppStatusEnum)
        => GetListBy(x => x.ContractId == contractId
                          && x.StatusId == (int)msrAppStatusEnum);

    public void Add(MeasurementApportionment measurementApportionment) => Add(measurementApportionment, null);

    public void Update(MeasurementApportionment measurementApportionment) => Update(measurementApportionment, null);

    /// <summary>
    /// Left empty, so this entity gets no fluent table name here.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    { }
}
