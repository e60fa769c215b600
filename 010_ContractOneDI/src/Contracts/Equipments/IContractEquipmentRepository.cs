/*
 * Persistence for contract equipment. It adds, updates and deletes single items and reads them by
 * id or all at once. It checks serial numbers and item existence, and lists serial numbers for an
 * item code.
 */
using ContractOne.DI.Contracts.Equipments;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Sbo.SerialNumbers;
using System.Collections.Generic;


namespace ContractOne.DI.Contracts.Equipments
{
    public interface IContractEquipmentRepository
    {
        void Add(ContractEquipment equipment);
        void Update(ContractEquipment equipment);
        void Delete(ContractEquipment equipment);
        /// <summary>
        /// Reading by a single id returns a list, not one ContractEquipment.
        /// </summary>
        List<ContractEquipment> Get(int id);
        List<ContractEquipment> GetAll();
        bool ExistSerialNumber(ContractEquipment equipment);
        /// <summary>
        /// Returns nothing, so any failure must show as an exception; it also takes the company
        /// database name.
        /// </summary>
        void checkItemExistenceInDatabase( string itemCode, string companyDb);
        List<SerialNumbersForItems> GetSerialNumber(string itemCode);
    }
}
