/*
 * Bundles the inputs of a sheet import: one DataTable per sheet section (header, lines, grouped
 * items, equipment, sales information, undertakings, products), the contract type, a history list
 * and a list of sheet ids.
 */
using System.Collections.Generic;
using System.Data;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Importations.ImportatinSheet
{
    /// <summary>
    /// Interface para a parametrização de filtros para importação planilha
    /// </summary>
    public interface IImportationSheetParam
    {
        /// <summary>
        /// Every member has both get and set, so a caller fills the object piece by piece before
        /// passing it to ImporSheet or ReImporSheet.
        /// </summary>
        public DataTable SheetHeader { get; set; }

        public DataTable SheetLine { get; set; }

        public DataTable SheetGrupedIten { get; set; }

        public DataTable SheetEquipment { get; set; }

        public DataTable SheetSalesInformation { get; set; }

        public DataTable SheetUndertaking { get; set; }

        public DataTable SheetProduct { get; set; }

        public ContractTypeEnum ContractType { get; set; }

        public List<SheetDataHist> Hists { get; set; }
        
        public List<int> SheetIds { get; set; }
    }
}
