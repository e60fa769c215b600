/*
 * Carries one import run's spreadsheet tables, contract type and history list. There are two
 * constructor families: one sets SheetLine, the other sets SheetGrupedIten and SheetEquipment. In
 * each family, the longer form chains to the shorter one and also sets SheetIds. Any property the
 * chosen constructor does not set stays null until it is assigned, because all are public
 * settable.
 */
using System.Collections.Generic;
using System.Data;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Importations.ImportatinSheet;

public class ImportationSheetParam : IImportationSheetParam
{
    /// <summary>
    /// Line-based layout: SheetGrupedIten and SheetEquipment stay null.
    /// </summary>
    public ImportationSheetParam(DataTable sheetHeader, DataTable sheetLine, DataTable sheetSalesInformation, DataTable sheetUndertaking, DataTable sheetProduct, ContractTypeEnum contractType, List<SheetDataHist> hists)
    {
        SheetHeader = sheetHeader;
        SheetLine = sheetLine;
        SheetSalesInformation = sheetSalesInformation;
        SheetUndertaking = sheetUndertaking;
        SheetProduct = sheetProduct;
        ContractType = contractType;
        Hists = hists;
    }
    public ImportationSheetParam(DataTable sheetHeader, DataTable sheetLine, DataTable sheetSalesInformation, DataTable sheetUndertaking, DataTable sheetProduct, ContractTypeEnum contractType, List<SheetDataHist> hists, List<int> sheetIds)
        : this(sheetHeader, sheetLine, sheetSalesInformation, sheetUndertaking, sheetProduct, contractType, hists)
    {
        // Assigned after the chained constructor has run, so all other properties are already set.
        SheetIds = sheetIds;
    }
    /// <summary>
    /// Equipment layout; this is the form ImportationSheetEquipmentService reads through
    /// SheetGrupedIten and SheetEquipment. SheetLine stays null.
    /// </summary>
    public ImportationSheetParam(DataTable sheetHeader, DataTable sheetGrupedIten, DataTable sheetEquipment, DataTable sheetSalesInformation, DataTable sheetUndertaking, DataTable sheetProduct, ContractTypeEnum contractType, List<SheetDataHist> hists)
    {
        SheetHeader = sheetHeader;
        SheetGrupedIten = sheetGrupedIten;
        SheetEquipment = sheetEquipment;
        SheetSalesInformation = sheetSalesInformation;
        SheetUndertaking = sheetUndertaking;
        SheetProduct = sheetProduct;
        ContractType = contractType;
        Hists = hists;
    }
    public ImportationSheetParam(DataTable sheetHeader, DataTable sheetGrupedIten, DataTable sheetEquipment, DataTable sheetSalesInformation, DataTable sheetUndertaking, DataTable sheetProduct, ContractTypeEnum contractType, List<SheetDataHist> hists, List<int> sheetIds)
        : this(sheetHeader, sheetGrupedIten, sheetEquipment, sheetSalesInformation, sheetUndertaking, sheetProduct, contractType, hists)
    {
        SheetIds = sheetIds;
    }

    public DataTable SheetHeader { get; set; }
    public DataTable SheetLine { get; set; }
    public DataTable SheetGrupedIten { get; set; }
    public DataTable SheetEquipment { get; set; }
    public DataTable SheetSalesInformation { get; set; }
    public DataTable SheetUndertaking { get; set; }
    public DataTable SheetProduct { get; set; }
    public ContractTypeEnum ContractType { get; set; }
    /// <summary>
    /// Stores the caller's list reference itself, so history entries added during import are
    /// visible to whoever passed the list in.
    /// </summary>
    public List<SheetDataHist> Hists { get; set; }
    public List<int> SheetIds { get; set; }
}
