/*
 * Operations on contract additives: copying a contract line into an additive line and back, a
 * percent calculation from new and old values, and closing lines of related documents. It also
 * validates an additive against its contract, updates installments and apportionment from the
 * business partner, and queries pending approvals and date conclusions.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IContractAdditiveService
    {
        void FillByContractLine(ContractAdditiveLine contractAddiviteline, ContractLine pContractLine);
        decimal CalcPercentValue(decimal newValue, decimal oldValue);
        ContractLine CreateContractLineFromAdditiveLine(ContractAdditiveLine line);
        void CloseLinesOfDocumentSbo(Contract contract, ContractAdditive additive);
        bool ValidAdditive(int contractId, int additiveId);
        void UpdateInstallmentsBusinessPartner(ContractLine line, AdditiveBusinessPartner additiveBusPartner);
        void CreateDefaultApportionmentIfNecessary(ContractLine line, Contract contract, AdditiveBusinessPartner additiveBusPartner);
        bool ExistAdditivePendingApproval(int contractId);
        List<ContractAdditiveDateConclusion> GetByContractModificationIdAndStatus(int contractModificationId, int placeId);
        /// <summary>
        /// Takes an add model plus the user name and returns the created
        /// ContractAdditiveDateConclusion.
        /// </summary>
        ContractAdditiveDateConclusion AddAdditiveDateConclusion(ContractAdditiveDateConclusionAdd contractAdditiveDateConclusion, string userName);
    }
}
