/*
 * Reads warehouses through the repository. The list methods pass results straight through, while
 * the single-key lookup turns a null or empty key and a missing warehouse into exceptions with
 * separate messages.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.warehouses;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services.Warehouses;
using System;
using System.Collections.Generic;

namespace ContractOne.Business.Warehouses
{
    public class WarehouseService : IWarehouseService
    {
        private IWarehouseRepository _warehouseRepository;

        public WarehouseService(IWarehouseRepository warehouseRepository)
        {
            _warehouseRepository = warehouseRepository;
        }

        public List<warehouse> GetAll() => _warehouseRepository.GetAll();
        public List<warehouse> GetAllNotExistUndertakingWarehouse() => _warehouseRepository.GetAllNotExistUndertakingWarehouse();

        /// <summary>
        /// Never returns null: an empty key throws InvalidAnyValue before any repository call, and
        /// an unknown key throws NoWarehouse.
        /// </summary>
        public warehouse GeyBykey(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new Exception(MessageService.Message(MessageSystem.InvalidAnyValue));

            var warehouse = _warehouseRepository.GeyBykey(key);
            if (warehouse == null)
                throw new Exception(MessageService.Message(MessageSystem.NoWarehouse));

            return warehouse;
        }
    }
}
