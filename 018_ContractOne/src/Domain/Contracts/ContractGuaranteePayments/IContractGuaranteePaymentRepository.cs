/*
 * Stores contract guarantee payments: add, remove, update, list by contract id, and fetch one by
 * key.
 */
namespace ContractOne.Domain.Contracts.ContractGuaranteePayments
{
    public interface IContractGuaranteePaymentRepository
    {
        void Add(ContractGuaranteePayment contractGuaranteePayment);
        void Remove(ContractGuaranteePayment contractGuaranteePayment);
        void Update(ContractGuaranteePayment contractGuaranteePayment);
        List<ContractGuaranteePayment> GetAllByContractId(int contractId);
        ContractGuaranteePayment GetByKey(int id);

    }
}
