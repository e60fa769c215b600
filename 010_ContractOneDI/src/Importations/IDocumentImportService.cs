/*
 * Declares reading an import by id, reading its lines and reasons, filling apportionments and sale
 * reports into an import's lines, and removing an import by id.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Importations
{
    public interface IDocumentImportService
    {
        DocumentImport Get(int id);
        List<DocumentImportLine> GetLines(int docImportId);
        List<DocumentImportReason> GetReasons(int docImportId);
        void FillApportionmentsInLines(DocumentImport documentImport);
        void FillSaleReportsInLines(DocumentImport documentImport);
        void Remove(int id);
    }
}
