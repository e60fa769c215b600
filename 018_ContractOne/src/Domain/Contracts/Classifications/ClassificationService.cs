/*
 * Wraps the classification repository so that callers get a result or an exception, never a null.
 * Get looks up by classification id, and GetClassificationFutureDeliveyInvoiceDTO looks up the
 * invoice flags by contract id. Each throws its own not-found exception when the repository
 * returns null.
 */
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.Classifications.Exceptions;

namespace ContractOne.Domain.Contracts.Classifications;

public class ClassificationService : IClassificationService
{
    private readonly IClassificationRepository _classificationRepository;

    public ClassificationService(IClassificationRepository classificationRepository)
        => _classificationRepository = classificationRepository;
    
    
    public Classification Get(int id) 
    {
        var classification = _classificationRepository.Get(id);
        if (classification == null) throw new ClassificationNotFoundException(id);
        return classification;
    }

    /// <summary>
    /// The argument is a contract id, and the exception reports that contract id.
    /// </summary>
    public ClassificationAllowFutureDeliveyInvoiceDTO GetClassificationFutureDeliveyInvoiceDTO(int contractId)
    {
        var classificationAllowFutureDeliveyInvoiceDTO = _classificationRepository.GetClassificationFutureDeliveyInvoiceDTO(contractId);
        if (classificationAllowFutureDeliveyInvoiceDTO == null) throw new ClassificationByContractNotFoundException(contractId);
        return classificationAllowFutureDeliveyInvoiceDTO;
    }
}
