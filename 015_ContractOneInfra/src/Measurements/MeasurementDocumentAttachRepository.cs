/*
 * Stores attachments of measurement documents through the base repository. It offers lookup by id,
 * a list of the attachments of one parent document, and a check for attachments still awaiting a
 * document. Unlike the list lookup, the pending check answers with a single boolean and does not
 * hand back the matching rows.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using MeasurementDocumentAttach = ContractOne.Domain.Measurements.MeasurementDocuments.MeasurementDocumentAttach;
using MeasurementDocumentAttachApprovalStatusEnum = ContractOne.Domain.Measurements.MeasurementDocuments.MeasurementDocumentAttachApprovalStatusEnum;

namespace ContractOne.Infra.Measurements;

public class MeasurementDocumentAttachRepository : BaseRepository<MeasurementDocumentAttach>, IMeasurementDocumentAttachRepository
{
    public MeasurementDocumentAttachRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public void Add(MeasurementDocumentAttach measurementDocumentAttach)
    {
        base.Add(measurementDocumentAttach);
    }

    public MeasurementDocumentAttach GetByKey(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    public List<MeasurementDocumentAttach> GetByMeasurementDocumentId(int measurementDocumentId)
    {
        return GetListBy(x => x.MeasurementDocumentId == measurementDocumentId);
    }

    /// <summary>
    /// Returns true as soon as one attachment of the given document has ApprovalStatus equal to
    /// PendingDocument; a document with no attachments, or with none pending, yields false. The
    /// enum is cast to int because the status property is compared as an int.
    /// </summary>
    public bool ExistAttachPending(int msrDocumentId)
    {
        return Get(db => GetTable<MeasurementDocumentAttach>(db)
            .Any(c => c.MeasurementDocumentId == msrDocumentId && c.ApprovalStatus == (int)MeasurementDocumentAttachApprovalStatusEnum.PendingDocument));
    }

    public void Remove(MeasurementDocumentAttach measurementDocumentAttach)
    {
        base.Remove(null, measurementDocumentAttach);
    }

    public void Update(MeasurementDocumentAttach measurementDocumentAttach)
    {
        base.Update(measurementDocumentAttach);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }
}
