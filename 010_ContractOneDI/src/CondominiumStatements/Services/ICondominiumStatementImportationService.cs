/*
 * Imports condominium statements from a DataTable and reports progress through three events.
 * Imported and rejected statements are kept in two lists, with HasCondominiumStatementNotImported
 * as the check for rejections. CondominiumStatementColumns names the sheet columns, and
 * SaveSheetInDirectory writes a sheet to a target path.
 */
using ContractOne.DI.Helpers.Events;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.CondominiumStatements.Services;

public interface ICondominiumStatementImportationService : IProcess
{
    event OnProcessDocumentsHandle OnProcessDoc;
    event OnProcessDocumentsHandle OnStartProcessDoc;
    event OnProcessDocumentsHandle OnEndProcessDoc;

    List<CondominiumStatement> CondominiumStatementImporteds { get; set; }

    List<CondominiumStatementNotImported> CondominiumStatementNotImporteds { get; set; }

    public bool HasCondominiumStatementNotImported { get; }

    List<string> CondominiumStatementColumns { get; }

    void SaveSheetInDirectory(string targetPath);   

    void SaveCondominiumStatement(DataTable dataTable);
}
