/*
 * Declares batch execution of imports. Execute and ExecuteMeasurement accept a null list by
 * default, while ReimportDocuments needs a list and a company database.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Importations.ImportationSbo
{
    public interface IImportationService
    {
        void Execute(List<DocumentImport> selectedDocImport = null);

        void ExecuteMeasurement(List<DocumentImport> selectedDocImport = null);

        void ReimportDocuments(List<DocumentImport> documents, string companyDb);
    }
}
