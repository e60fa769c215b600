namespace ContractOne.DI.Importations.ImportatinSheet;

/// <summary>
/// Which worksheet layout is read: a full import, or a reimport of only headers or only lines.
/// </summary>
public enum ImportSpreadSheetType
{
    ImportSheet,
    ReimportHeader,
    ReimportLine,
    // The name the undertaking import's tests use: a sheet of the undertaking library (undertakings, branches, products) is read as a full import.
    Librarie = ImportSheet
}
