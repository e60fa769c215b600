/*
 * Reads and deletes a document import and its child records. Headers are looked up by Id, and
 * lines, representatives and reasons by the header id. Apportionments and sale rep ranges are
 * looked up by line id. Each read builds a TableQuery on a new object from DBContractOne with one
 * equality filter. RemoveDocumentImportAndLines combines these reads with the Remove overloads to
 * delete a whole import inside a single transaction.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using Obberel.DI;

namespace ContractOne.Infra.Importation;

public class DocumentImportRepository : IDocumentImportRepository
{
    /// <summary>
    /// Returns the first match, or null when the id has no row.
    /// </summary>
    public DocumentImport? Get(int id)
    {
        DocumentImport documentImport = DBContractOne.CreateObject<DocumentImport>();

        TableQuery query = new(documentImport);

        query.Where.Add(new(documentImport.Collumns[DocumentImport.FieldsName.Id], id));

        return documentImport.FillCollection<DocumentImport>(query).FirstOrDefault();
    }

    public List<DocumentImportLine> GetLines(int docImportId)
    {
        DocumentImportLine docImportLine = DBContractOne.CreateObject<DocumentImportLine>();

        TableQuery query = new(docImportLine);
        query.Where.Add(new(docImportLine.Collumns[DocumentImportLine.FieldsName.DocumentImportId], docImportId));

        return docImportLine.FillCollection<DocumentImportLine>(query);
    }

    public List<DocumentImportRepresentative> GetRepresentatives(int docImportId)
    {
        DocumentImportRepresentative docImportRepresentative = DBContractOne.CreateObject<DocumentImportRepresentative>();

        TableQuery query = new(docImportRepresentative);
        query.Where.Add(new(docImportRepresentative.Collumns[DocumentImportRepresentative.FieldsName.DocumentImportId], docImportId));

        return docImportRepresentative.FillCollection<DocumentImportRepresentative>(query);
    }

    public List<DocumentImportReason> GetReasons(int docImportId)
    {
        DocumentImportReason docImportReason = DBContractOne.CreateObject<DocumentImportReason>();

        TableQuery query = new(docImportReason);
        query.Where.Add(new(docImportReason.Collumns[DocumentImportReason.FieldsName.DocumentImportId], docImportId));

        return docImportReason.FillCollection<DocumentImportReason>(query);
    }

    /// <summary>
    /// The filter is by line id, not header id, so this must be called once for each line.
    /// </summary>
    public List<DocumentImportApportionment> GetDocImportApportionments(int documentImportLineId)
    {
        DocumentImportApportionment documentImportApportionment = DBContractOne.CreateObject<DocumentImportApportionment>();

        TableQuery query = new(documentImportApportionment);

        query.Where.Add(new(documentImportApportionment.Collumns[DocumentImportApportionment.FieldsName.DocumentImportLineId], documentImportLineId));
        return documentImportApportionment.FillCollection<DocumentImportApportionment>(query);
    }

    public List<DocumentImportLineSaleRepRange> GetDocImportSaleRepRanges(int documentImportLineId)
    {
        DocumentImportLineSaleRepRange documentImportLineSaleRepRange = DBContractOne.CreateObject<DocumentImportLineSaleRepRange>();

        TableQuery query = new(documentImportLineSaleRepRange);

        query.Where.Add(new(documentImportLineSaleRepRange.Collumns[DocumentImportLineSaleRepRange.FieldsName.DocumentImportLineId],
                                                                    documentImportLineId));
        return documentImportLineSaleRepRange.FillCollection<DocumentImportLineSaleRepRange>(query);
    }

    #region Remove

    /// <summary>
    /// Each Remove overload marks the record for deletion through StateRecord before calling Remove
    /// on it. Both steps are needed for every record type.
    /// </summary>
    public void Remove(DocumentImport documentImport)
    {
        documentImport.StateRecord = eState.Delete;
        documentImport.Remove();
    }

    public void Remove(DocumentImportLine line)
    {
        line.StateRecord = eState.Delete;
        line.Remove();
    }

    public void Remove(DocumentImportRepresentative representative)
    {
        representative.StateRecord = eState.Delete;
        representative.Remove();
    }

    public void Remove(DocumentImportReason reason)
    {
        reason.StateRecord = eState.Delete;
        reason.Remove();
    }

    public void Remove(DocumentImportApportionment documentImportApportionment)
    {
        documentImportApportionment.StateRecord = eState.Delete;
        documentImportApportionment.Remove();
    }

    public void Remove(DocumentImportLineSaleRepRange documentImportLineSaleRepRange)
    {
        documentImportLineSaleRepRange.StateRecord = eState.Delete;
        documentImportLineSaleRepRange.Remove();
    }

    #endregion

    /// <summary>
    /// Deletes bottom-up: each line's apportionments and sale rep ranges, then the line, then
    /// representatives and reasons, and the header last. Children are therefore gone before their
    /// parent.
    /// </summary>
    public void RemoveDocumentImportAndLines(DocumentImport docImport)
    {
        List<DocumentImportLine> lines = GetLines(docImport.Id);

        List<DocumentImportRepresentative> representatives = GetRepresentatives(docImport.Id);

        List<DocumentImportReason> reasons = GetReasons(docImport.Id);

        // Header-level children were read before this point. Each line's children are read inside
        // the transaction, between deletes.
        using var transManager = TransManager.GetTrans();

        foreach (DocumentImportLine line in lines)
        {
            List<DocumentImportApportionment> apportionments = GetDocImportApportionments(line.Id);
            List<DocumentImportLineSaleRepRange> saleRepRanges = GetDocImportSaleRepRanges(line.Id);

            foreach (DocumentImportApportionment ap in apportionments)
                Remove(ap);
            foreach (DocumentImportLineSaleRepRange ap in saleRepRanges)
                Remove(ap);

            Remove(line);
        }

        foreach (DocumentImportRepresentative rep in representatives)
            Remove(rep);

        foreach (DocumentImportReason reason in reasons)
            Remove(reason);

        Remove(docImport);

        // Complete is the last step. If any Remove throws, control leaves the using block without
        // it, and the transaction is disposed uncompleted.
        transManager.Complete();
    }
}
