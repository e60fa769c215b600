/*
 * Builds or finds the service additive tied to a contract modification, and the modification line
 * that points to it. CreateOrGetServiceAdditiveByModificationLine loads the additive referenced by
 * the modification's service-place line. When there is none, it builds a new service-type additive
 * filled from the contract. CreateContractModificationLine links a line to the additive by id and
 * total, and GetContractModificationLine fetches the stored line or throws. This class builds no
 * additive lines itself.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using Obberel.Framework;
using System;
using System.Linq;

namespace ContractOne.DI.Contracts.ContractModifications.Factories
{
    public class ContractModificationServiceAdditiveService : IContractModificationServiceAdditiveService
    {
        private readonly ITableAdapterHelper _tableAdapterHelper;

        private readonly IContractAdditiveService _contractAdditiveService;
        private readonly IContractModificationLineService _contractModificationLineService;

        public ContractModificationServiceAdditiveService(ITableAdapterHelper tableAdapterHelper,
            IContractAdditiveService contractAdditiveService,
            IContractModificationLineService contractModificationLineService)
        {
            _tableAdapterHelper = tableAdapterHelper;
            _contractAdditiveService = contractAdditiveService;
            _contractModificationLineService = contractModificationLineService;
        }

        public ContractAdditive CreateOrGetServiceAdditiveByModificationLine(
            ContractModification contractModification, Contract contract)
        {
            // Only the first service-place line counts; any later ones are ignored.
            var modificationLine = contractModification.Lines.FirstOrDefault(c => c.IsPlaceServiceAdditive());
            if (modificationLine == null)
            {
                var serviceAdditive = _tableAdapterHelper.CreateObject<ContractAdditive>();
                serviceAdditive.TypeEnum = ContractAdditiveTypeEnum.Service;
                serviceAdditive.FillByContract(contract);
                return serviceAdditive;
            }

            // The modification line's DocId is used as the additive's key.
            return _contractAdditiveService.GetByKey(modificationLine.DocId);
        }

        public ContractModificationLine CreateContractModificationLine(ContractAdditive additive)
        {
            var modificationLine = _tableAdapterHelper.CreateObject<ContractModificationLine>();
            modificationLine.SetPlaceServiceAdditive();
            // DocTotal and DocId are copied at call time, so changes to the additive made
            // afterwards do not reach this line.
            modificationLine.DocTotal = additive.DocTotal;
            modificationLine.DocId = additive.Id;
            return modificationLine;
        }

        public ContractModificationLine GetContractModificationLine(ContractAdditive additive)
        {
            // The lookup pairs the additive id with the ServiceAdditive place, so a readjust line
            // for the same id is not returned.
            var modificationLine = _contractModificationLineService.GetByDocIdAndPlace(additive.Id,
                EContractModificationPlace.ServiceAdditive);
            if (modificationLine == null)
                throw new Exception(
                    "Linha de modificação para aditivo de serviço Nº [{0}] não encontrada.".Fmt(additive.Id));

            return modificationLine;
        }
    }
}
