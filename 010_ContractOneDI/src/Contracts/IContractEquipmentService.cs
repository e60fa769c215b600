/*
 * Handles equipment on contracts: saving, adding, updating and reading equipment, and building
 * equipment from a data row for a company database. It also validates lines and serial numbers,
 * groups an item into a contract line, fills a line collection, and sets or clears the date and
 * total amount over a list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ContractOne.DI.Contracts {

    public interface IContractEquipmentService {
        /// <summary>
        /// The serial-query flag defaults to false, both here and in CreateEquipment.
        /// </summary>
        void SaveEquipments(IList<ContractEquipment> lines, Contract contract, bool isQuerySapStdItemSerial = false);
        void Add(ContractEquipment equipment);
        void Update(ContractEquipment equipment);
        List<ContractEquipment> Get(int id);
        List<ContractEquipment> GetAll();
        List<ContractEquipment> addoncontrctEquipmentLine(Contract contract, List<ContractEquipment> lista);
        ContractEquipment CreateEquipment(System.Data.DataRow row, string companyDb, bool isQuerySapStdItemSerial = false);
        List<string> EquipmentColumns { get; }
        void validateLines(ContractEquipment equipment);
        bool ExistSerialNumber(ContractEquipment equipment);
        ContractLine GroupItem(int quantity, string ItemCode, string ItemName, string unit, System.DateTime birthday, int user, Contract currContract);
        /// <summary>
        /// Takes an ObservableCollection, whose change notifications reach any bound views when the
        /// collection is changed.
        /// </summary>
        void FillContractLine(ObservableCollection<ContractLine> contractLinesList, ContractLine contractLine);
        void SetDateAndToralAmount(List<ContractEquipment> list);
        void ClearDateAndToralAmount();
        void SaveSheetInDirectory(string targetPath);
        void ValidIfSerialNumberIsVinculedDataBase(List<ContractEquipment> gridEditEquipment);
    }
}
