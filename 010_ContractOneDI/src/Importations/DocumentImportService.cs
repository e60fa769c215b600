/*
 * Provides application-level access to document imports on top of IDocumentImportRepository, which
 * it receives in its constructor and uses for all data access. Get turns a missing import into an
 * exception, and the list getters pass straight through. The Fill methods attach child rows to the
 * lines of an import that is already loaded. Remove goes through Get, so it fails for unknown ids,
 * and for imports already marked imported, before any deletion is attempted.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Importations
{
    public class DocumentImportService : IDocumentImportService
    {
        private readonly IDocumentImportRepository _documentImportRepository;
        
        public DocumentImportService(IDocumentImportRepository documentImportRepository)
        {
            _documentImportRepository = documentImportRepository;
        }
        
        public DocumentImport Get(int id)
        {
            DocumentImport documentImport = _documentImportRepository.Get(id);
            // A null from the repository becomes a generic Exception, so Get never returns null.
            if(documentImport == null)
                throw new Exception("Documento de importação não encontrado");
            
            return documentImport;
        }
  
        public List<DocumentImportLine> GetLines(int docImportId)
        {
            return _documentImportRepository.GetLines(docImportId);
        }

        public List<DocumentImportRepresentative> GetRepresentatives(int docImportId)
        {
            return _documentImportRepository.GetRepresentatives(docImportId);
        }

        public List<DocumentImportReason> GetReasons(int docImportId)
        {
            return _documentImportRepository.GetReasons(docImportId);
        }
        
        public void FillApportionmentsInLines(DocumentImport documentImport)
        {
            // This makes one repository call per line, so an import with 20 lines costs 20
            // lookups. A null Lines list makes the foreach throw NullReferenceException.
            foreach (var line in documentImport.Lines)
            {
                // Adiciona Rateios na linha da importação
                List<DocumentImportApportionment> docImpApps = _documentImportRepository.GetDocImportApportionments(line.Id);
                // This replaces whatever list the line already held.
                line.Apportionments = docImpApps;
            }
        }

        public void FillSaleReportsInLines(DocumentImport documentImport)
        {
            foreach (var line in documentImport.Lines)
            {
                // Adiciona faixas de relatório de vendas na linha da importação
                List<DocumentImportLineSaleRepRange> repRanges = _documentImportRepository.GetDocImportSaleRepRanges(line.Id);
                line.SaleRepRanges = repRanges;
            }
        }
        
        public void Remove(int id)
        {
            // Get throws for a missing id, so the imported check below never sees null.
            var documentImport = Get(id);
            if(documentImport.IsImported())
                throw new Exception("Nâo é possível remover documento de importação com status importado");
            
            // This is reached only when the import is not marked imported.
            _documentImportRepository.RemoveDocumentImportAndLines(documentImport);
        }
    }
}
