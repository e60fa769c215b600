/*
 * Builds or finds the readjust additive tied to a contract modification, and the modification line
 * that points to it. CreateOrGetReadjustAdditiveByModificationLine loads the additive referenced
 * by the modification's readjust-place line. When there is none, it builds a new readjust-type
 * additive filled from the contract. CreateContractModificationLine links a line to an additive by
 * id and total, and GetContractModificationLine fetches the stored line or throws.
 * CreateAdditiveLinesByContractLines rebuilds the additive's lines from the contract lines that
 * are still eligible.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.ContractModifications.Factories
{
    public class ContractModificationReadjustAdditiveService : IContractModificationReadjustAdditiveService
    {
        private readonly ITableAdapterHelper _tableAdapterHelper;

        private readonly IContractAdditiveService _contractAdditiveService;
        private readonly IContractModificationLineService _contractModificationLineService;

        public ContractModificationReadjustAdditiveService(ITableAdapterHelper tableAdapterHelper,
            IContractAdditiveService contractAdditiveService,
            IContractModificationLineService contractModificationLineService)
        {
            _tableAdapterHelper = tableAdapterHelper;
            _contractAdditiveService = contractAdditiveService;
            _contractModificationLineService = contractModificationLineService;
        }

        public ContractAdditive CreateOrGetReadjustAdditiveByModificationLine(
            ContractModification contractModification, Contract contract)
        {
            // Only the first readjust-place line counts; any later ones are ignored.
            var modificationLine = contractModification.Lines.FirstOrDefault(c => c.IsPlaceReadjustAdditive());
            if (modificationLine == null)
            {
                // The type is set to Readjust before the contract data is copied in; a loaded
                // additive keeps the type it was stored with.
                var readjustAdditive = _tableAdapterHelper.CreateObject<ContractAdditive>();
                readjustAdditive.TypeEnum = ContractAdditiveTypeEnum.Readjust;
                readjustAdditive.FillByContract(contract);
                return readjustAdditive;
            }

            return _contractAdditiveService.GetByKey(modificationLine.DocId);
        }
        public ContractModificationLine CreateContractModificationLine(ContractAdditive additive)
        {
            var modificationLine = _tableAdapterHelper.CreateObject<ContractModificationLine>();
            modificationLine.SetPlaceReadjustAdditive();
            // DocId takes the additive's Id as it is now, so the additive should already have its
            // Id when this line is built.
            modificationLine.DocTotal = additive.DocTotal;
            modificationLine.DocId = additive.Id;
            return modificationLine;
        }
        public ContractModificationLine GetContractModificationLine(ContractAdditive additive)
        {
            // The lookup pairs the additive id with the ReadjustAdditive place, so a line stored
            // under another place is not found, and the call throws.
            var modificationLine = _contractModificationLineService.GetByDocIdAndPlace(additive.Id,
                EContractModificationPlace.ReadjustAdditive);
            if (modificationLine == null)
                throw new Exception(
                    "Linha de modificação para aditivo de reajuste Nº [{0}] não encontrada.".Fmt(additive.Id));

            return modificationLine;
        }
        public void CreateAdditiveLinesByContractLines(ContractAdditive contractAdditive, List<ContractLine> lines)
        {
            // Clearing first makes the result depend only on the given lines, so repeated calls do
            // not duplicate lines.
            contractAdditive.Lines.Clear();
            foreach (var contractLine in lines)
            {
                // Skips price-guarantee lines, lines whose balance is zero or negative, and lines
                // under a total disagreement or conclusion. Example: a line with balance 0 is
                // skipped, while one with balance 100 and none of the flags gets a line.
                if (contractLine.IsPriceGuarantee() ||
                    contractLine.LineTotalBalance <= 0 || contractLine.IsDisagreementTotalOrConclusion())
                    continue;

                var additLine = DBContractOne.CreateObject<ContractAdditiveLine>();
                // Each line takes the type of the additive, so it matches the Readjust type set
                // when the additive was created.
                additLine.TypeEnum = contractAdditive.TypeEnum;
                additLine.FillByContractLine(contractLine);
                additLine.FillDatesByContractLine(contractLine);
                contractAdditive.Lines.Add(additLine);
            }
        }
    }
}
