/*
 * Imports product extra costs from a DataTable and exposes the outcome: the imported records, the
 * records not imported, a flag for the latter and the expected column names. It extends IProcess
 * and declares start, progress and end events. SaveSheetInDirectory takes a target path.
 */
using System.Collections.Generic;
using System.Data;
using ContractOne.DI.Helpers.Events;

namespace ContractOne.DI.ProductExtraCosts.Services;

public interface IProductExtraCostImportationService : IProcess
{
    #region Eventos

    event OnProcessDocumentsHandle OnProcessDoc;
    event OnProcessDocumentsHandle OnStartProcessDoc;
    event OnProcessDocumentsHandle OnEndProcessDoc;

    #endregion
    
    List<ProductExtraCost>       ProductExtraCostImporteds    { get; set; }
    List<ProductExtraCostNotImported> ProductExtraCostNotImporteds { get; set; }
    
    bool HasProductExtraCostNotImported { get; }
    
    List<string> ProductExtraCostColumns { get; }
    
    void SaveSheetInDirectory(string targetPath);

    void SaveProductExtraCost(DataTable dataTable);
}
