/*
 * Stores documents of contract down payments: an int-returning Add, Remove, Update, an unfiltered
 * list, a list by down-payment id, and lookup by key.
 */
namespace ContractOne.Domain.Contracts.ContractDownPayments
{
    public interface IContractDownPaymentDocumentRepository
    {
        int Add(ContractDownPaymentDocument contractDownPayment);

        void Remove(ContractDownPaymentDocument contractDownPayment);

        void Update(ContractDownPaymentDocument contractDownPayment);

        List<ContractDownPaymentDocument> GetAll();

        List<ContractDownPaymentDocument> GetContractDownPayment(int contractDownPaymentId);

        ContractDownPaymentDocument GetByKey(int id);
    }
}
