/*
 * Service layer for undertaking warehouse records that wraps a repository with validation,
 * existence checks and message collection. Every write operation records its outcome as error or
 * information entries in one response object that is created in the constructor and shared by all
 * calls. Add, Update and Delete each check for null first, then validate or look the record up,
 * and reach the repository only when no error was found. SaveFromList and saveFromListByProject
 * compare an incoming list with the stored records by Id and then call Delete, Update and Add in
 * that order.
 */
namespace ContractOne.Business.Settings.UndertakingWarehouses
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ContractOne.Domain;
    using ContractOne.Domain.Enums;
    using ContractOne.Domain.Exeptions;
    using ContractOne.Domain.Security.Settings.UndertakingWarehouses;
    using ContractOne.Domain.Services.Settings.UndertakingWarehouses;

    public class UndertakingWarehouseService : IUndertakingWarehouseService
    {
        private IUndertakingWarehouseRepository _undertakingWarehouseRepository;
        /// <summary>
        /// Created once per service instance and never cleared, so messages from successive calls
        /// pile up in it, and every method returns this same object.
        /// </summary>
        private ContractOneResultResponse _ixreNiaResultResponse;

        public UndertakingWarehouseService(IUndertakingWarehouseRepository undertakingWarehouse)
        {
            _undertakingWarehouseRepository = undertakingWarehouse;
            _ixreNiaResultResponse = new ContractOneResultResponse();
        }

        public ContractOneResultResponse Add(UndertakingWarehouse undertakingWarehouse)
        {
            if (null == undertakingWarehouse)
            {
                _ixreNiaResultResponse.result.Add(
                    new ResultResponse
                    (MessageType.Error.ToString(), MessageService.Message(MessageSystem.NullUndertakingWarehouse, ""), ""));
                return _ixreNiaResultResponse;
            }

            // The entity's own validation result; its messages are copied into the shared
            // response, but only its errors stop the insert.
            var ixreNiaResultResponse = undertakingWarehouse.Validate();

            if (ixreNiaResultResponse.result.Count() > 0)
            {
                _ixreNiaResultResponse.AddRange(ixreNiaResultResponse.result);
            }

            // Exceptions thrown by the repository are turned into an error entry that carries the
            // exception message and WhsCode, so callers get a response instead of an exception.
            try
            {
                if (ixreNiaResultResponse.HasError())
                {
                    return _ixreNiaResultResponse;
                }

                _undertakingWarehouseRepository.Add(undertakingWarehouse);

                _ixreNiaResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(),
                                        MessageService.Message(MessageSystem.UpdateSuccessFull, undertakingWarehouse.WhsCode), undertakingWarehouse.WhsCode));

            }
            catch (Exception e)
            {
                _ixreNiaResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), e.Message, undertakingWarehouse.WhsCode));
            }

            return _ixreNiaResultResponse;
        }

        public ContractOneResultResponse Delete(UndertakingWarehouse undertakingWarehouse)
        {
            if (null == undertakingWarehouse)
            {
                _ixreNiaResultResponse.result.Add(
                    new ResultResponse
                    (MessageType.Error.ToString(), MessageService.Message(MessageSystem.NullUndertakingWarehouse, ""), ""));
                return _ixreNiaResultResponse;
            }

            // Existence is checked by loading every record and matching on Id, so each Delete
            // costs a full read of the repository.
            var undertakingWarehouses = _undertakingWarehouseRepository.GetAll();

            ContractOneResultResponse ixreNiaResultResponse = new ContractOneResultResponse();

            if (!undertakingWarehouses.Any(c => c.Id == undertakingWarehouse.Id))
            {
                ixreNiaResultResponse.result.Add
                (new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NoUndertakingWarehouse, undertakingWarehouse.WhsCode), undertakingWarehouse.WhsCode));
            }

            // The Id mismatch is the only error this local response can hold, so it is copied over
            // only when it is present.
            if (ixreNiaResultResponse.HasError())
            {
                _ixreNiaResultResponse.result.AddRange(ixreNiaResultResponse.result);
            }

            try
            {
                if (ixreNiaResultResponse.HasError())
                {
                    return _ixreNiaResultResponse;
                }

                // Reached only when the record was found by Id; a failure inside the repository is
                // caught below.
                _undertakingWarehouseRepository.Delete(undertakingWarehouse);

                _ixreNiaResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(),
                                     MessageService.Message(MessageSystem.DeletedSuccesFull, undertakingWarehouse.WhsCode), undertakingWarehouse.WhsCode));

            }
            catch (Exception e)
            {
                _ixreNiaResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), e.Message, undertakingWarehouse.WhsCode));
            }

            return _ixreNiaResultResponse;
        }

        public List<UndertakingWarehouse> GetAll()
        {
            return _undertakingWarehouseRepository.GetAll();
        }

        public List<UndertakingWarehouseViewModel> GetAllByPrjCode(string prjCode)
        {

            return _undertakingWarehouseRepository.GetAllByPrjCode(prjCode);
        }

        public List<UndertakingWarehouse> GetByPrjCode(string prjCode)
        {
            return _undertakingWarehouseRepository.GetByPrjCode(prjCode);
        }

        /// <summary>
        /// Unlike the write methods, a missing key raises an exception here instead of adding an
        /// error entry.
        /// </summary>
        public UndertakingWarehouse GetByKey(int key)
        {
            var undertakingWarehouse = _undertakingWarehouseRepository.GetByKey(key);
            if (null == undertakingWarehouse)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoUndertakingWarehouse));
            }

            return undertakingWarehouse;
        }

        /// <summary>
        /// Treats the incoming list as the full desired set and reconciles it with the whole table
        /// by Id.
        /// </summary>
        public ContractOneResultResponse SaveFromList(List<UndertakingWarehouse> undertakingWarehouses)
        {
            var undertakingWarehousesInDb = GetAll();

            // For example, stored Ids {1,2,3} and incoming Ids {2,4} give removed {1,3}, updated
            // {2} and added {4}.
            var removedundertakingWarehouses = undertakingWarehousesInDb.Where(tax => !undertakingWarehouses.Any(u => u.Id.Equals(tax.Id))).ToList();
            var updateundertakingWarehouses = undertakingWarehouses.Where(tax => undertakingWarehousesInDb.Any(u => u.Id.Equals(tax.Id))).ToList();
            var addundertakingWarehouses = undertakingWarehouses.Where(tax => !undertakingWarehousesInDb.Any(u => u.Id.Equals(tax.Id))).ToList();


            // Deletes run before updates and adds; each call appends its own messages, and a
            // failed item does not stop the loop.
            foreach (var undertakingWarehouse in removedundertakingWarehouses)
            {
                this.Delete(undertakingWarehouse);
            }

            foreach (var undertakingWarehouse in updateundertakingWarehouses)
            {
                this.Update(undertakingWarehouse);
            }

            foreach (var undertakingWarehouse in addundertakingWarehouses)
            {
                this.Add(undertakingWarehouse);
            }

            // Holds the combined messages of every delete, update and add above, plus anything
            // left from earlier calls on this service.
            return _ixreNiaResultResponse;
        }

        /// <summary>
        /// Like SaveFromList, but only records returned for the given project code can be removed,
        /// while updates and adds are still matched against every stored record.
        /// </summary>
        public ContractOneResultResponse saveFromListByProject(List<UndertakingWarehouse> undertakingWarehouses, string nomeDoProjeto)
        {
            var undertakingWarehousesInDb = GetAll();

            // For example, if the project holds {1,2}, another project holds {5}, and the incoming
            // Ids are {2,5,7}: 1 is removed, 2 and 5 are updated, and 7 is added.
            var removedundertakingWarehouses = GetByPrjCode(nomeDoProjeto).Where(tax => !undertakingWarehouses.Any(u => u.Id.Equals(tax.Id))).ToList();
            var updateundertakingWarehouses = undertakingWarehouses.Where(tax => undertakingWarehousesInDb.Any(u => u.Id.Equals(tax.Id))).ToList();
            var addundertakingWarehouses = undertakingWarehouses.Where(tax => !undertakingWarehousesInDb.Any(u => u.Id.Equals(tax.Id))).ToList();


            foreach (var undertakingWarehouse in removedundertakingWarehouses)
            {
                this.Delete(undertakingWarehouse);
            }

            foreach (var undertakingWarehouse in updateundertakingWarehouses)
            {
                this.Update(undertakingWarehouse);
            }

            foreach (var undertakingWarehouse in addundertakingWarehouses)
            {
                this.Add(undertakingWarehouse);
            }

            return _ixreNiaResultResponse;
        }

        public ContractOneResultResponse Update(UndertakingWarehouse undertakingWarehouse)
        {
            if (null == undertakingWarehouse)
            {
                _ixreNiaResultResponse.result.Add(
                    new ResultResponse
                    (MessageType.Error.ToString(), MessageService.Message(MessageSystem.NullUndertakingWarehouse, ""), ""));
                return _ixreNiaResultResponse;
            }

            // Validation messages and the existence check below go into this one local response,
            // so either of them can block the update.
            var ixreNiaResultResponse = undertakingWarehouse.Validate();


            // The Id must already be stored; a record with an unknown Id gets a
            // NoUndertakingWarehouse error instead of being inserted.
            if (!_undertakingWarehouseRepository.GetAll().Any(c => c.Id == undertakingWarehouse.Id))
            {
                ixreNiaResultResponse.result.Add
                (new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NoUndertakingWarehouse, undertakingWarehouse.WhsCode), undertakingWarehouse.WhsCode));
            }


            // Non-error messages such as warnings are copied too, even when the update goes ahead.
            if (ixreNiaResultResponse.result.Count() > 0)
            {
                _ixreNiaResultResponse.AddRange(ixreNiaResultResponse.result);
            }


            try
            {
                if (ixreNiaResultResponse.HasError())
                {
                    return _ixreNiaResultResponse;
                }

                // Runs only when neither validation nor the existence check produced an error.
                _undertakingWarehouseRepository.Update(undertakingWarehouse);

                _ixreNiaResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(),
                    MessageService.Message(MessageSystem.UpdateSuccessFull, undertakingWarehouse.WhsCode), undertakingWarehouse.WhsCode));

            }
            catch (Exception e)
            {
                _ixreNiaResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), e.Message, undertakingWarehouse.WhsCode));
            }

            return _ixreNiaResultResponse;
        }
    }
}
