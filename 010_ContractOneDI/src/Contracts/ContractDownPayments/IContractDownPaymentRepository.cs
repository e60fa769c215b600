/*
 * Stores and reads contract down payments and the balances around them. It also holds a company
 * lookup, a per-measurement mode check, card-code listings and a document load.
 */
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using Obberel.DI.B1.Documents;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractDownPayments
{
    public interface IContractDownPaymentRepository
    {
        #region METHODS
        CompanySource GetCompany(int companyId);
        /// <summary>
        /// measurementIdToIgnore lets the balance leave one measurement's amounts out.
        /// </summary>
        decimal GetBalance(string companyDb, ContractTypeEnum contractTypeEnum, int measurementIdToIgnore, int docEntry);
        decimal GetTotalCommittedBalance(string companyDb, ContractTypeEnum contractTypeEnum, int contractId);
        bool IsByMeasurementDownPayment(Measurement pMeasurement);
        List<ContractDownPaymentSboViewModel> GetDownPaymentsByCardCode(Measurement pMeasurement, eDocumentObjectType docObjType);
        List<ContractDownPayment> GetAll(int contractId);
        ContractDownPayment GetDownPaymentLinkedToDocumentByContractType(int docEntry, ContractTypeEnum contractType);
        void Update(ContractDownPayment downPayment);
        void Add(ContractDownPayment downPayment);
        /// <summary>
        /// Returns bool and fills the passed Document, so the result must be checked before reading
        /// it.
        /// </summary>
        bool GetByKey(int docEntry, Document document);
        #endregion
    }
}
