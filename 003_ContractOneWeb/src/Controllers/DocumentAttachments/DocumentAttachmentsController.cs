/*
 * Reads and updates document attachments for contracts and measurements under
 * api/DocumentAttachments, and [Authorize] on the class covers every action. The place value, an
 * alias for DocumentAttachmentPlaceEnum, picks which pair of repositories loads documents and then
 * their attachments; only Contract and MeasurementDocument are served, and every other place
 * answers 400. Single archives come from the archive repository by key. Marking contract
 * attachments as sent or signed is delegated to the attachments service, and its results are
 * returned as they come.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractDocuments;
using ContractOne.Domain.Enums;
using ApprovalPlaceEnum = ContractOne.Web.Controllers.DocumentAttachments.DocumentAttachmentPlaceEnum;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Infra.Archives;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.DocumentAttachments;

[Authorize]
[ApiController]
[Route("api/DocumentAttachments")]
public class DocumentAttachmentsController : ControllerBase
{
    private readonly IContractDocumentRepository _contractDocumentRepository;
    private readonly IContractDocumentAttachRepository _contractDocumentAttachRepository;
    private readonly IMeasurementDocumentRepository _measurementDocumentRepository;
    private readonly IMeasurementDocumentAttachRepository _measurementDocumentAttachRepository;
    private readonly IArchiveRepository _archiveRepository;
    private readonly IContractDocumentAttachmentsService _contractDocumentAttachmentsService;

    public DocumentAttachmentsController(IContractDocumentRepository contractDocumentRepository, IContractDocumentAttachRepository contractDocumentAttachRepository, IMeasurementDocumentRepository measurementDocumentRepository, IMeasurementDocumentAttachRepository measurementDocumentAttachRepository, IArchiveRepository archiveRepository, IContractDocumentAttachmentsService contractDocumentAttachmentsService)
    {
        _contractDocumentRepository = contractDocumentRepository;
        _contractDocumentAttachRepository = contractDocumentAttachRepository;
        _measurementDocumentRepository = measurementDocumentRepository;
        _measurementDocumentAttachRepository = measurementDocumentAttachRepository;
        _archiveRepository = archiveRepository;
        _contractDocumentAttachmentsService = contractDocumentAttachmentsService;
    }

    [HttpPost]
    [Route("DocumentAttachments")]
    public IActionResult DocumentAttachments(int docId, ApprovalPlaceEnum place)
    {
        // docId and place are simple types, so [ApiController] binds them from the query string; a
        // missing docId binds as 0 and gets the same 400 as an explicit 0.
        if (docId == 0)
        {
            return BadRequest(MessageSystem.MissingParameters);
        }

        switch (place)
        {
            case ApprovalPlaceEnum.Contract:

                var documentAttachmentsListContract = _contractDocumentRepository.GetAllContractDocumentsByContractId(docId);

                // There is one attachment query per document, so a contract with four documents
                // costs five repository calls; each document's Attachments property is replaced by
                // the fetched list before the whole list is returned.
                documentAttachmentsListContract.ForEach(document =>
                {
                    document.Attachments =
                        _contractDocumentAttachRepository.GetAllContractDocumentAttachesByContractId(document.Id);
                });


                return Ok(documentAttachmentsListContract);

            // ContractDocument is the only place answered with the NotSupported message, though it
            // is still a 400 like the others.
            case ApprovalPlaceEnum.ContractDocument:
                return BadRequest(MessageSystem.NotSupported);

            case ApprovalPlaceEnum.MeasurementDocument:

                // In this branch docId is treated as a measurement id, and each document's own Id
                // is used to fetch its attachments, mirroring the contract branch.
                var documentAttachmentsListMeausermentDocument = _measurementDocumentRepository.GetByMeasurementId(docId);

                documentAttachmentsListMeausermentDocument.ForEach(document =>
                {
                    document.Attachments =
                        _measurementDocumentAttachRepository.GetByMeasurementDocumentId(document.Id);
                });



                return Ok(documentAttachmentsListMeausermentDocument);

            case ApprovalPlaceEnum.MeasurementDocumentLine:
            case ApprovalPlaceEnum.ContractLine:
            case ApprovalPlaceEnum.MeasurementDocumentReason:
            case ApprovalPlaceEnum.ContractApprovalFlow:
            case ApprovalPlaceEnum.MeasurementApprovalFlow:
            case ApprovalPlaceEnum.ContractTax:
                return BadRequest(MessageSystem.MissingParameters);
                
            default:
                return BadRequest(MessageSystem.MissingParameters);
                
        }
        
    }

    [HttpGet]
    [Route("GetDocumentAttachment/{archiveId}")]
    public IActionResult GetDocumentAttachment([FromRoute] int archiveId)
    {
        // A route id of 0 is rejected up front; if GetByKey returns null for another id, Ok(null)
        // produces a 204 reply.
        if (archiveId == 0)
        {
            return BadRequest(MessageSystem.MissingParameters);
        }

        var archive = _archiveRepository.GetByKey(archiveId);

        return Ok(archive);

    }
    
    [HttpPost]
    [Route("setContractDocAttachAsSent")]
    public IActionResult SetContractDocumentAttachAsSent(int contractId)
    {

        // contractId is bound from the query string, and whatever the service returns for it
        // becomes the 200 body.
        var contractDocuments = _contractDocumentAttachmentsService.SetContractDocumentAttachsAsSent(contractId);

        return Ok(contractDocuments);
        
    }
    
    [HttpPost]
    [Route("setContractDocAttachAsSigned")]
    public IActionResult SetContractDocumentAttachAsSigned(List<ContractDocumentAttachResult> contractDocumentAttachResult)
    {

        // The list is read from the JSON request body, as [ApiController] infers for a complex
        // parameter, and handed to the service in a single call.
        var result = _contractDocumentAttachmentsService.SetContractDocumentAttachsAsSigned(contractDocumentAttachResult);

        return Ok(result);
        
    }
}
