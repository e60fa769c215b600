/*
 * Declares the equipment sheet import contract. One overload takes the whole parameter object, and
 * the other takes a header row, a single grouped-item row and its equipment rows. DocumentSheets
 * exposes a list through a getter only.
 */
using System.Collections.Generic;
using System.Data;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Importations.ImportatinSheet;

public interface IImportationSheetEquipmentService
{
    void ImporSheet(IImportationSheetParam importationSheetParam);

    void ImporSheet(DataRow docHead, DataRow sheetGrupedIten, EnumerableRowCollection<DataRow> sheetEquipment,
        ContractTypeEnum contractType, List<SheetDataHist> dataHists);
    
    List<DocumentSheet> DocumentSheets { get; }
    
    void ReImporSheet(IImportationSheetParam importationSheetParam);
    
}
