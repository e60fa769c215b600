/*
 * Manages contract down payments at the service level. It adds and updates them, lists them by
 * contract or card code, and compares a payment with the balance.
 */
using ContractOne.DI.Measurements;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractDownPayments
{
    public interface IContractDownPaymentService
    {
        #region METHODS
        void AddDownPayment(ContractDownPayment downPayment);
        void UpdateDownPayment(ContractDownPayment downPayment);
        void ValidClassificationUser(int contractId);
        /// <summary>
        /// isByContract chooses between the two listings that follow.
        /// </summary>
        List<ContractDownPayment> GetDownPayments(bool isByContract, Measurement pMeasurement);
        List<ContractDownPayment> GetAllDownPaysByCardCode(Measurement pMeasurement);
        List<ContractDownPayment> GetDownPaysByContract(Measurement pMeasurement);
        ContractDownPayment GetDownPaymentLinkedToDocumentByContractType(int docEntry, ContractTypeEnum contractType);
        /// <summary>
        /// The two checks differ only at equality: a payment of 100 against a balance of 100 is
        /// greater-or-equal but not greater.
        /// </summary>
        bool IsDownPaymentGreaterThanBalance(ContractDownPayment downPayment);
        bool IsDownPaymentGreaterOrEqualToBalance(ContractDownPayment downPayment);
        decimal GetBalance(ContractTypeEnum contractTypeEnum, int measurementIdToIgnore, int docEntry);
        #endregion
    }
}
