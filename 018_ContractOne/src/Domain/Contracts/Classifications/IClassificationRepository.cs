/*
 * Reads a classification by id, and by contract id a DTO named for allowing future-delivery
 * invoices.
 */
using ContractOne.Domain.Contracts.Classifications.DTOs;

namespace ContractOne.Domain.Contracts.Classifications;

public interface IClassificationRepository
{
    Classification Get(int id);
    ClassificationAllowFutureDeliveyInvoiceDTO GetClassificationFutureDeliveyInvoiceDTO(int contractId);
}
