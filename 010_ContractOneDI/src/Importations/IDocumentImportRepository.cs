/*
 * Declares storage for a document import and its children. The import, its lines, its
 * representatives and its reasons are read by import id. Each line's apportionments and sale rep
 * ranges are read by line id. Remove is overloaded for each of these six types, and another method
 * removes an import together with its lines.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Importations
{
    public interface IDocumentImportRepository
    {
        DocumentImport Get(int id);
        List<DocumentImportLine> GetLines(int docImportId);
        List<DocumentImportRepresentative> GetRepresentatives(int docImportId);
        List<DocumentImportReason> GetReasons(int docImportId);
        List<DocumentImportApportionment> GetDocImportApportionments(int documentImportLineId);
        List<DocumentImportLineSaleRepRange> GetDocImportSaleRepRanges(int documentImportLineId);

        void Remove(DocumentImport documentImport);
        void Remove(DocumentImportLine line);
        void Remove(DocumentImportRepresentative representative);
        void Remove(DocumentImportReason reason);
        void Remove(DocumentImportApportionment documentImportApportionment);
        void Remove(DocumentImportLineSaleRepRange documentImportLineSaleRepRange);
        void RemoveDocumentImportAndLines(DocumentImport docImport);
    }
}
