/*
 * Declares the main spreadsheet import contract. It lists a file's sheet names and reads one sheet
 * as a DataTable, then validates the file, the columns, the sheet and single fields by DbType. It
 * imports or reimports either from an IImportationSheetParam or from rows already split per
 * section, and fills and saves DocumentSheet objects. It reports progress through three events.
 * The List<string> field properties have the same type as the tableFields argument of
 * ValidSheetColumns.
 */
using System.Collections.Generic;
using System.Data;
using ContractOne.DI.Contracts;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Migration.QueriesFormat.QueriesInterface;

namespace ContractOne.DI.Importations.ImportatinSheet;

public interface IImportationSheetService
{
    #region Eventos

    event OnProcessDocumentsHandle OnProcessDoc;
    event OnProcessDocumentsHandle OnStartProcessDoc;
    event OnProcessDocumentsHandle OnEndProcessDoc;

    #endregion
    
    List<int> IdsToReimport { set; get; }
    
    List<string> ContractFields { get; }

    List<string> LineFields { get; }

    List<string> GrouperItem { get; }

    List<string> Equipment { get; }

    List<string> ContractSalesInformationFields { get; }

    List<string> ContractEnterprisesFields { get; }

    List<string> ProductFields { get; }
    
    List<DocumentSheet> DocumentSheets { get; }

    List<string> GetSheetNames(string fileName);

    /// <summary>
    /// importType defaults to ImportSheet, so a call that omits it reads the sheet as a full
    /// import. ReimportHeader and ReimportLine are the other choices.
    /// </summary>
    DataTable GetSpreadsheet(string fileName, string sheetName, ImportSpreadSheetType importType = ImportSpreadSheetType.ImportSheet);

    /// <summary>
    /// Unlike the row-level overload and ReImporSheet, this overload gives no default for
    /// isCreatingAdditives, so every caller must state it.
    /// </summary>
    void ImporSheet(IImportationSheetParam importationSheetParam, bool isCreatingAdditives);

    /// <summary>
    /// Row-level overload: one header row plus filtered row collections for lines, sales
    /// information, enterprises and products. isCreatingAdditives defaults to false.
    /// </summary>
    void ImporSheet(DataRow docHead, EnumerableRowCollection<DataRow> sheetLines,
        EnumerableRowCollection<DataRow> sheetLinesSelasInfomation, EnumerableRowCollection<DataRow> sheetLinesEnterprises,
        EnumerableRowCollection<DataRow> sheetProducts, ContractTypeEnum contractType,
        List<SheetDataHist> dataHists, bool isCreatingAdditives = false);

    void ReImporSheet(IImportationSheetParam importationSheetParam, bool isCreatingAdditives = false);

    List<int> GetDocImportIds();

    void FillDocumentImport(DocumentSheet docImport, DataRow docSbo);

    void FillDocumentImportLine(DocumentLineSheet documentImportLine, DataRow docLineSbo);

    void SaveSheetInDirectory(string targetPath);

    void SaveSheetEquipmentInDirectory(string targetPath);

    void ValidFile(string fileName);

    void ValidSheetColumns(DataTable sheet, List<string> tableFields);

    void ValidSheet(DataTable sheet);

    void ValidFields(DataRow row, string fieldName, DbType type);

    void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "");

    void SetFieldsOfDocument(DocumentSheet docImport, ContractTypeEnum type);

    /// <summary>
    /// sheetLines and sheetGrupedIten default to null, so a caller may pass only the document, the
    /// header row and the flag.
    /// </summary>
    void SaveDocuments(DocumentSheet docImport, DataRow docHead, bool isCreatingAdditives, EnumerableRowCollection<DataRow> sheetLines = null, DataRow sheetGrupedIten = null);

    void SaveDocumentsEquipment(DocumentSheet docImport, DataRow docHead, EnumerableRowCollection<DataRow> sheetLines = null,
        DataRow sheetGrupedIten = null);
}
