using ContractOne.Domain;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.Sbo.Documents;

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

    public List<MeasurementApportionment> GetByIds(IEnumerable<int> ids)
    {
        var idList = ids.ToList();
        return GetListBy(x => idList.Contains(x.Id));
    }

    public List<MeasurementApportionment> GetByBillingId(int billingId) => GetListBy(x => x.BillingId == billingId);

    public List<MeasurementApportionment> GetByContractId(int contractId) => GetListBy(x => x.ContractId == contractId);

    /// <summary>
    /// Ordered by Id, so callers see the apportionments in the order they were created.
    /// </summary>
    public List<MeasurementApportionment> GetByMeasurementId(int measurementId)
        => Get(db => GetTable(db).Where(x => x.MeasurementId == measurementId).OrderBy(x => x.Id).ToList());

    /// <summary>
    /// The invoice (not cancelled) whose line carries the apportionment id; 0 when there is none.
    /// </summary>
    public int GetInvoiceLinkedOnMeasurementApportionment(int measurementApportionmentId)
    {
        return Get(db =>
        {
            // Line and Document are bound to the invoice tables on this connection for this query.
            var mappingBuilder = new FluentMappingBuilder(new MappingSchema());
            Line.DefineMappingScheme(mappingBuilder, eDocObjectType.oInvoices);
            Document.DefineMappingScheme(mappingBuilder, eDocObjectType.oInvoices);
            db.AddMappingSchema(mappingBuilder.Build().MappingSchema);

            return (from line in db.GetTable<Line>()
                    join doc in db.GetTable<Document>() on line.DocEntry equals doc.DocEntry
                    where doc.Canceled == "N" && line.U_MsrApportmntId == measurementApportionmentId
                    select line.DocEntry).FirstOrDefault();
        });
    }

    public bool ExistMeasurementApportionmentWaitingRelease(int measurementId)
        => Get(db => GetTable(db).Any(x => x.MeasurementId == measurementId
                                           && x.StatusId == (int)MeasurementApportionmentStatusEnum.WaitingRelease));

    /// <summary>
    /// Moves a billing-allowed apportionment to payment provisioned with its billing; returns the
    /// rows changed (0 when it is missing or no longer allowed for billing).
    /// </summary>
    public int UpdateToProvisionAllowedMeasurementApportionment(MeasurementApportionment measurementApportionment)
        => Get(db => GetTable(db)
            .Where(x => x.Id == measurementApportionment.Id && x.StatusId == (int)MeasurementApportionmentStatusEnum.BillingAllowed)
            .Set(x => x.BillingId, measurementApportionment.BillingId)
            .Set(x => x.StatusId, (int)MeasurementApportionmentStatusEnum.PaymentProvisioned)
            .Update());

    public void Add(MeasurementApportionment measurementApportionment) => Add(measurementApportionment, null);

    public void Update(MeasurementApportionment measurementApportionment) => Update(measurementApportionment, null);

    /// <summary>
    /// Left empty, so this entity gets no fluent table name here.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    { }
}
