/*
 * Service view of document imports: lookup by alternative number, a filtered list for webhook
 * imports, and the import status options returned as EnumResult items.
 */
using System.Collections.Generic;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Importations.DocumentImports
{
    public interface IDocumentImportService
    {
        #region metodos

        public List<DocumentImportDto> GetByAlternativeNumber(string alternativeNumber);
      
        public List<DocumentImportDto> GetDocumentImportsByWebHook(DocumentImportFilter filter);
        public List<EnumResult> GetImportStatusEnumList();
        #endregion
    }
}
