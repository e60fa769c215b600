/*
 * Reads document imports as DocumentImportDto lists, either by alternative number or by a filter
 * combined with an integration source.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Importations.DocumentImports
{
    /// <summary>
    /// Interface de manipulação de dados de DocumentImport
    /// </summary>
    public interface IDocumentImportRepository
    {
        List<DocumentImportDto> GetByAlternativeNumber(string alternativeNumber);
        /// <summary>
        /// The IntegrationSourceEnum argument is passed apart from DocumentImportFilter, so the
        /// caller chooses the source on each call.
        /// </summary>
        List<DocumentImportDto> GetDocumentImportByFilter(DocumentImportFilter filter, Domain.Importations.DocumentImports.IntegrationSourceEnum integrationSourceEnum);
    }
}
