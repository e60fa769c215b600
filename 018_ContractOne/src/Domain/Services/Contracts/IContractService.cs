/*
 * The main contract service. It covers persistence of Contract entities, lookups by key and by
 * alternative number, line and tax queries, and predicates over a contract's lines. It also
 * applies measurement lines and discounts, closes contracts and linked document lines, updates
 * measurement and additive totals, and reads or fills user fields according to an eYesNo flag.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractTaxs;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using System.Collections.Generic;
using ContractAdditiveModel = ContractOne.Domain.Contracts.ContractAdditives.ContractAdditive;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IContractService
    {
        void Add(Domain.Contracts.Contract contract);

        /// <summary>
        /// isChangingByContract defaults to true, so calls through this interface that omit it get
        /// true.
        /// </summary>
        void Update(Domain.Contracts.Contract contract, bool isChangingByContract = true);

        void Remove(Domain.Contracts.Contract contract);

        Domain.Contracts.Contract GetByKey(int contractId);

        /// <summary>
        /// The result is a list rather than a single contract, so callers must handle zero or
        /// several matches.
        /// </summary>
        public List<Domain.Contracts.Contract> GetByAlternativeNumber(string alternativeNumber);

        List<ContractTax> GetAllTaxesByContractId(int id);

        /// <summary>
        /// GetByKey, GetContract and GetByContractId have the same signature; the interface alone
        /// does not tell them apart.
        /// </summary>
        Domain.Contracts.Contract GetContract(int contractId);

        Domain.Contracts.Contract GetByContractId(int contractId);

        ContractLine GetLineByKey(int contractLineId);

        List<ContractLine> GetLinesByContract(int contractId);
        
        List<ContractLine> GetMeasurementContractLines(int contractId);

        List<Domain.Contracts.Contract> GetAllContracts();

        bool IsProviderContract(Domain.Contracts.Contract contract);

        bool AllAreLinesFinalized(Domain.Contracts.Contract contract);

        bool AllCalculationsAreDisagreementTotalOrConclusion(Domain.Contracts.Contract contract);

        bool AllLinesWithoutQuantity(Domain.Contracts.Contract contract);

        void Append(MeasurementLine measurementLine);

        void Append(MeasurementDiscount pMeasurementDiscount);

        void UpdateStatusActive(Domain.Contracts.Contract contract);

        void FillByContract(ContractAdditiveModel additive, Domain.Contracts.Contract pContract);

        /// <summary>
        /// Takes the balance, the measurement line and a separate quantity, so the caller supplies
        /// the quantity to apply.
        /// </summary>
        void CorrectQuantity(ContractLineBalance contractLineBalance, MeasurementLine pMeasurementLine, decimal quantityMsr);

        /// <summary>
        /// notValidBalance is optional and defaults to false, so callers may pass only the
        /// contract.
        /// </summary>
        void CloseContractIfNotPending(Domain.Contracts.Contract contract, bool notValidBalance = false);

        void CloseContractIfAmountFinalized(Domain.Contracts.Contract contract);

        void CheckifExistsEnoughBalance(MeasurementDiscount discountLine);

        void Deduct(MeasurementDiscount discountLine);

        void UpdateMeasurmentTotal(int contractId);

        void CloseDocumentsSboLines(Domain.Contracts.Contract contract);

        void InsertSalesOrder(Domain.Contracts.Contract contract);

        /// <summary>
        /// The explicit public modifier is allowed on interface members from C# 8 on, and it
        /// changes nothing here because interface members are public by default.
        /// </summary>
        public void UpdateAdditiveTotal(Domain.Contracts.Contract contract, ContractAdditiveModel contractAdditive);

        decimal GetAdditiveTotal(int contractId);

        void SetProductsAvailableIfDistractOrClosed(Domain.Contracts.Contract contract);

        void CheckPendingLinkedDocument(Domain.Contracts.Contract contract);

        void RealiseLine(Domain.Contracts.Contract contract);

        List<ContractViewModel> GetContractAndItens();

        LastContractDto GetLastContractId();

        /// <summary>
        /// FillUserFieldsTempInContract and GetUserFieldsFromContract take the same contract and
        /// eYesNo flag; the first returns nothing, and the second returns the UserFieldD list.
        /// </summary>
        void FillUserFieldsTempInContract(Domain.Contracts.Contract contract, ContractOne.Common.Sbo.eYesNo existOnSap);

        List<UserFieldD> GetUserFieldsFromContract(Domain.Contracts.Contract contract, ContractOne.Common.Sbo.eYesNo existOnSap);

        bool CheckIfContractIsActive(int contractId);

        decimal GetDownloadedFinancialBalanceOfContract(int contractId);
    }
}
