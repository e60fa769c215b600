/*
 * Declares persistence for contracts: read by id or key, reading the contract type, add, update
 * and adding block history. It also has three DataTable listing queries.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Sbo;
using System.Data;

namespace ContractOne.DI.Contracts.Repositories;

public interface IContractRepository
{
    Contract Get(int id);
    Contract GetByKey(Contract contract);

    ContractTypeEnum GetContractType(int contractId);

    void Add(Contract contract);

    void Update(Contract contract);
    void AddBlockHist(ContractBlockHist contractBlockHist);

    /// <summary>
    /// The listing queries take the user name, the company database and a DimensionService in
    /// addition to their filters.
    /// </summary>
    DataTable GetContracts(
        BillingFilters filters,
        string pUserName,
        string companyDb,
        ContractTypeEnum contractType,
        ClassificationTypeEnum classificationType,
        DimensionService dimensionService);

    /// <summary>
    /// Same parameters as GetContracts, plus the ListAllContract flag.
    /// </summary>
    DataTable GetContractClientActve(
        BillingFilters filters,
        string pUserName,
        string companyDb,
        ContractTypeEnum contractType,
        ClassificationTypeEnum classificationType,
        DimensionService dimensionService,
        bool ListAllContract);
    /// <summary>
    /// Takes IProvisionFilter instead of BillingFilters, and has no contract or classification type
    /// parameters.
    /// </summary>
    DataTable GetContractsToBeneficiaryProvision(IProvisionFilter filters,
        string pUserName,
        string companyDb,
        DimensionService dimensionService);
}
