/*
 * Maintains UndertakingWarehouse records with a ContractOneResultResponse result for each write,
 * lookups by key or by prjCode string, and two batch saves.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.UndertakingWarehouses;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.UndertakingWarehouses
{
    public interface IUndertakingWarehouseService
    {
        ContractOneResultResponse Add(UndertakingWarehouse undertakingWarehouse);
        ContractOneResultResponse Delete(UndertakingWarehouse undertakingWarehouse);
        ContractOneResultResponse Update(UndertakingWarehouse undertakingWarehouse);
        List<UndertakingWarehouse> GetAll();
        /// <summary>
        /// Returns view models rather than entities, for the same prjCode filter that GetByPrjCode
        /// uses.
        /// </summary>
        List<UndertakingWarehouseViewModel> GetAllByPrjCode(string prjCode);
        List<UndertakingWarehouse> GetByPrjCode(string prjCode);
        UndertakingWarehouse? GetByKey(int key);
        ContractOneResultResponse SaveFromList(List<UndertakingWarehouse> undertakingWarehouses);

        /// <summary>
        /// Works like SaveFromList on a list of warehouses but also takes a project name string,
        /// nomeDoProjeto.
        /// </summary>
        ContractOneResultResponse saveFromListByProject(List<UndertakingWarehouse> undertakingWarehouses, string nomeDoProjeto);
    }
}
