/*
 * Builds or finds the disagreement document tied to a contract modification, and the modification
 * line that points to it. CreateOrGetDisagreementByModificationLine loads the disagreement
 * referenced by the modification's disagreement-place line. When no such line exists, it builds a
 * new partial disagreement from the contract. CreateContractModificationLine makes a line that
 * refers back to a disagreement by id and total, and GetContractModificationLine fetches the
 * stored one or throws. CreateDisagreementLinesByContractLines replaces a disagreement's lines
 * with one selected, added-state line per contract line.
 */
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.ContractModifications.Factories
{
    public class ContractModificationDisagreementService : IContractModificationDisagreementService
    {
        private readonly ITableAdapterHelper _tableAdapterHelper;

        private readonly IDisagreementContractService _disagreementContractService;
        private readonly IContractModificationLineService _contractModificationLineService;
        public ContractModificationDisagreementService(ITableAdapterHelper tableAdapterHelper,
            IDisagreementContractService disagreementContractService,
            IContractModificationLineService contractModificationLineService)
        {
            _tableAdapterHelper = tableAdapterHelper;
            _disagreementContractService = disagreementContractService;
            _contractModificationLineService = contractModificationLineService;
        }

        public DisagreementContract CreateOrGetDisagreementByModificationLine(
            ContractModification contractModification, Contract contract)
        {
            // Only the first disagreement-place line counts; any later ones are ignored.
            var modificationLine = contractModification.Lines.FirstOrDefault(c => c.IsPlaceDisagreement());
            if (modificationLine == null)
            {
                // No existing link means a new disagreement is built. It copies the contract's id,
                // business partner, company and alternate number before the type and sequence
                // number are set.
                var disagreement = _tableAdapterHelper.CreateObject<DisagreementContract>();
                disagreement.ContractId = contract.Id;
                disagreement.CardCode = contract.CardCode;
                disagreement.CardName = contract.CardName;
                disagreement.CompanyId = contract.CompanyId;
                disagreement.AlternateNumber = contract.AlternateNumber;
                disagreement.SetTypeParcial();
                disagreement.SetSequenceNumber();
                return disagreement;
            }

            // The modification line's DocId is used as the disagreement's key.
            return _disagreementContractService.GetByKey(modificationLine.DocId);
        }

        public ContractModificationLine CreateContractModificationLine(DisagreementContract disagreement)
        {
            var modificationLine = _tableAdapterHelper.CreateObject<ContractModificationLine>();
            modificationLine.SetPlaceDisagreement();
            // DocTotal and DocId are copied as they are at call time, so the line points at the
            // right document only if the disagreement's Id is already set.
            modificationLine.DocTotal = disagreement.DocTotal;
            modificationLine.DocId = disagreement.Id;
            return modificationLine;
        }

        public ContractModificationLine GetContractModificationLine(DisagreementContract disagreement)
        {
            // Looks up the stored line by the disagreement's id together with the Disagreement
            // place. A missing line throws with the id in the message.
            var modificationLine = _contractModificationLineService.GetByDocIdAndPlace(disagreement.Id,
                EContractModificationPlace.Disagreement);
            if (modificationLine == null)
                throw new Exception(
                    "Linha de modificação para distrato Nº [{0}] não encontrada.".Fmt(disagreement.Id));

            return modificationLine;
        }

        public void CreateDisagreementLinesByContractLines(DisagreementContract disagreement, List<ContractLine> lines,
            Contract contract)
        {
            // Clearing first means that repeated calls replace the lines, including any loaded
            // earlier, instead of appending duplicates.
            disagreement.Lines.Clear();
            foreach (var contractLine in lines)
            {
                var disagLine = DBContractOne.CreateObject<DisagreementContractLine>();
                disagLine.FillByContractLine(contractLine, contract);
                // Each new line is explicitly marked as added and selected, whatever the state of
                // the contract line.
                disagLine.StateRecord = Obberel.DI.eState.Added;
                disagLine.Sel = true;
                disagreement.Lines.Add(disagLine);
            }
        }
    }
}
