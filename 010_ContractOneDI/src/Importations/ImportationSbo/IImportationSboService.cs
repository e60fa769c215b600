/*
 * Declares import of documents from SBO. SetCompanyDb selects a company database string, and the
 * other methods run, reimport or create documents. Fill and GetDocumentLine map DocumentSbo
 * headers and lines onto DocumentImport objects.
 */
namespace ContractOne.DI.Importations.ImportationSbo
{
    public interface IImportationSboService
    {
        void SetCompanyDb(string companyDb);
        
        void ExecuteImportFromSbo();

        void ReimportDocument(DocumentImport docImport);
        
        /// <summary>
        /// sourceService defaults to true and isCreatorForMeasuremnt to false. FillDocumentImport
        /// takes the same flag.
        /// </summary>
        void ImportDocumentSbo(IntegrationSourceEnum integrationSource, bool sourceService = true, bool isCreatorForMeasuremnt = false);

        void FillDocumentImport(DocumentImport docImport, DocumentSbo documentSbo, bool isCreatorForMeasuremnt = false);

        void FillDocumentImportLine(DocumentImportLine documentImportLine, DocumentLineSbo line);
        DocumentImportLine GetDocumentLine(DocumentImport documentImport, DocumentLineSbo lineSbo);
    }
}
