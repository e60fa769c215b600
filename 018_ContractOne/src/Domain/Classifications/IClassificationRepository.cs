/*
 * Declares storage for Classification records and contract-related lookups. Add returns an int,
 * while Update and Remove return nothing.
 */
namespace ContractOne.Domain.Classifications
{
    public interface IClassificationRepository
    {
        int Add(Classification classification);

        void Update(Classification classification);

        void Remove(Classification classification);

        Classification GetById(int id);

        /// <summary>
        /// name defaults to null, so callers may omit it.
        /// </summary>
        List<Classification> GetAll(string name = null);

        AdapterId GetClassificationIdByContractId(int contractId);

        /// <summary>
        /// Both contract lookups take a contract id and return a DTO rather than a Classification.
        /// </summary>
        ClassificationAllowFutureDeliveyInvoiceDTO GetClassificationFutureDeliveyInvoiceDTO(int contractId);

        bool ExistContractLinkedAtClassification(int classificationId);
    }
}
