/*
 * Service mirror of the classification repository, with the same two reads.
 */
using ContractOne.Domain.Contracts.Classifications.DTOs;

namespace ContractOne.Domain.Contracts.Classifications;

public interface IClassificationService
{
    Classification Get(int id);
    ClassificationAllowFutureDeliveyInvoiceDTO GetClassificationFutureDeliveyInvoiceDTO(int contractId);
}
