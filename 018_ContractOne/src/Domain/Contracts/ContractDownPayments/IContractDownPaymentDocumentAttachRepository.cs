/*
 * Stores attachments of down-payment documents. Add returns an int, while Remove and Update return
 * nothing. Queries list everything, fetch one by key, or list by down-payment document id.
 */
namespace ContractOne.Domain.Contracts.ContractDownPayments
{
    public interface IContractDownPaymentDocumentAttachRepository
    {
        int Add(ContractDownPaymentDocumentAttach contractDownPayment);

        void Remove(ContractDownPaymentDocumentAttach contractDownPayment);

        void Update(ContractDownPaymentDocumentAttach contractDownPayment);

        List<ContractDownPaymentDocumentAttach> GetAll();

        ContractDownPaymentDocumentAttach GetByKey(int id);

        List<ContractDownPaymentDocumentAttach> GetByContractDownPaymentAttachDocumentId(int contractDownPaymentDocumentId);
    }
}
