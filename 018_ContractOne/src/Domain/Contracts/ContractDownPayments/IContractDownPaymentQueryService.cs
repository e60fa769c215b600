/*
 * Reports whether a document is canceled, given the company database, DocEntry and contract.
 */
namespace ContractOne.Domain.Contracts.ContractDownPayments
{
    public interface IContractDownPaymentQueryService
    {
        bool HasDocCanceled(string companyDb, int docEntry, int contractId);
    }
}
