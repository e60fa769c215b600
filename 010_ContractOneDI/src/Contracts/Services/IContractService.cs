/*
 * Declares the contract service. DataTable queries for billing and for beneficiary provision are
 * filtered by user name, company database and a DimensionService. Single contracts are read by id
 * or key. Lifecycle writes cover adding or updating as final or draft, updating with validation,
 * resending to approval, correcting, and blocking or unblocking. SaveContractBlockedOrUnblocked
 * takes the same ContractBlockHist type that CreateBlockHist returns for a contract.
 */
using ContractOne.DI.Accountings;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.StatusHelper;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using log4net.Core;
using Obberel.DI;
using SAPbobsCOM;
using System.Data;

namespace ContractOne.DI.Contracts.Services
{
    public interface IContractService
    {
        /// <summary>
        /// The contract type and classification type enums narrow the query alongside the
        /// BillingFilters.
        /// </summary>
        DataTable GetContracts(BillingFilters filters, string pUserName, string companyDb, ContractTypeEnum contractType, ClassificationTypeEnum classificationType, DimensionService dimensionService);
        DataTable GetContractsToBeneficiaryProvision(IProvisionFilter filters, string pUserName, string companyDb, DimensionService dimensionService);
        Contract Get(int contractId);
        Contract GetContractByKey(int contractId);
        ContractTypeEnum GetContractType(int contractId);
        void Add(Contract contract);
        void AddDraft(Contract contract);
        void Update(Contract contract);
        void UpdateDraft(Contract contract);
        void UpdateContractAndValid(Contract contract);
        void ReSendToApproval(Contract contract);
        void Corrected(Contract contract);
        void Block(int contractId, string reason);
        /// <summary>
        /// Unlike Block, the reason may be omitted here.
        /// </summary>
        void UnBlock(int contractId, string reason = "");
        void SaveContractBlockedOrUnblocked(Contract contract, ContractBlockHist blockHist);
        ContractBlockHist CreateBlockHist(Contract contract);
        void FillUserFieldsTempInContract(Contract contract);
    }
}
