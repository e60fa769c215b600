/*
 * Marks a contract's document attachments as sent, and later records signed files returned for
 * them. The sent path loads every document of the contract and gathers their attachments. It moves
 * eligible ones to Sent and returns each attachment with its archive file. The signed path first
 * validates the incoming result list and stops if there are errors. Otherwise it cross-checks
 * contract, document and attachment ids, loads the attachments and their archives in bulk, and
 * puts each signed file on its archive. Each attachment and archive pair is then saved in its own
 * transaction.
 */
using ContractOne.Domain.Contracts.ContractDocuments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Common.Verifications;
using ContractOne.Infra.Archives;
using FluentValidation;

namespace ContractOne.Domain.Business_Contracts;

public class ContractDocumentAttachmentService : IContractDocumentAttachmentsService
{
    private readonly IContractDocumentRepository _contractDocumentRepository;
    private readonly IContractDocumentAttachRepository _contractDocumentAttachRepository;
    private readonly IArchiveRepository _archiveRepository;
    private readonly IContractService _contractService;
    private readonly IConnectionControl _connectionControl;
    private readonly IValidator<List<ContractDocumentAttachResult>> _contractDocumentAttachResults;
    /// <summary>
    /// Created once in the constructor, so every call to the signing path on the same service
    /// instance adds its messages to this one response object.
    /// </summary>
    private readonly ContractOneResultResponse _contractOneResultResponse;

    public ContractDocumentAttachmentService(
        IContractDocumentRepository contractDocumentRepository,
        IContractDocumentAttachRepository contractDocumentAttachRepository,
        IArchiveRepository archiveRepository,
        IContractService contractService,
        IConnectionControl connectionControl,
        IValidator<List<ContractDocumentAttachResult>> contractDocumentAttachResults)
    {
        _contractDocumentRepository = contractDocumentRepository;
        _contractDocumentAttachRepository = contractDocumentAttachRepository;
        _archiveRepository = archiveRepository;
        _contractService = contractService;
        _connectionControl = connectionControl;
        _contractDocumentAttachResults = contractDocumentAttachResults;
        _contractOneResultResponse = new ContractOneResultResponse();
    }

    public List<ContractDocumentAttachResult> SetContractDocumentAttachsAsSent(int contractId)
    {
        // An empty result or a null result throws, but a contract whose documents have no
        // attachments gives back an empty list.
        List<ContractDocument> documents = _contractDocumentRepository.GetAllContractDocumentsByContractId(contractId);
        List<ContractDocumentAttach> attachments = new List<ContractDocumentAttach>();

        if (Verify.IsNull(documents) || !documents.Any())
        {
            throw new Exception(MessageService.Message(MessageSystem.ContractDocumentNotFound, contractId.ToString()));
        }

        foreach (var document in documents)
        {
            List<ContractDocumentAttach> contractAttachments = _contractDocumentAttachRepository.GetFilteredAttachesByDocumentId(document.Id);
            if (!Verify.IsNull(contractAttachments) && contractAttachments.Any())
            {
                attachments.AddRange(contractAttachments);
            }
        }

        // The returned list holds every gathered attachment, including those that were skipped and
        // did not move to Sent, because each one has its archive loaded first.
        SetDocumentAttachSent(attachments);
        return FillDocumentAttachmentsResults(attachments, contractId);
    }

    public ContractOneResultResponse SetContractDocumentAttachsAsSigned(List<ContractDocumentAttachResult> attachmentResults)
    {
        // Any error found here is returned as a response, but a null or empty list throws instead.
        var checkAttachmentResult = CheckAttachmentResults(attachmentResults);

        if (checkAttachmentResult.HasError())
        {
            return checkAttachmentResult;
        }

        // This runs only after validation has passed, and the success message is already in the
        // response at this point. An exception thrown here or during the update propagates, and
        // the caller does not get that response.
        var contractAttachments = FillContractDocumentAttachs(attachmentResults);
        UpdateAttachment(contractAttachments);
        return checkAttachmentResult;
    }

    private void SetDocumentAttachSent(List<ContractDocumentAttach> attachments)
    {
        foreach (var item in attachments)
        {
            // The archive is loaded so the returned result carries the file; only attachments not
            // bound to a sign provider and still None or Open move to Sent.
            item.Archives ??= _archiveRepository.GetByKey(item.ArchiveId);
            if (Verify.IsNullOrZero(item.SignProviderId))
            {
                if (item.IsStatusNone() || item.IsStatusOpen())
                {
                    item.SetStatusSent();
                    item.ReleaseDate = DateTime.Now;
                    _contractDocumentAttachRepository.Update(item);
                }
            }
        }
    }

    private void SetDocumentAttachSigned(
        ContractDocumentAttach attachment,
        ContractDocumentAttachResult attachmentsResult,
        Dictionary<int, Archive> archivesDictionary)
    {
        // Only an attachment that is already Sent and has no sign provider can be signed, which
        // mirrors the sent path's rule.
        if (!attachment.IsStatusSent())
        {
            throw new Exception(MessageService.Message(MessageSystem.AttachmentHasNotyetSent, attachment.Id.ToString()));
        }

        if (!Verify.IsNullOrZero(attachment.SignProviderId))
        {
            throw new Exception(MessageService.Message(MessageSystem.AttachmentLinkToProvider, attachment.Id.ToString()));
        }

        MemoryStream memoryStream = new MemoryStream(attachmentsResult.File);
        attachment.ReleaseDate = DateTime.Now;
        // Status and release date are set before the archive lookup. If the archive id is not in
        // the dictionary, or the lookup finds a null or zero entry, Archives keeps whatever it
        // already held.
        attachment.SetStatusSigned();

        if (archivesDictionary.TryGetValue(attachment.ArchiveId, out Archive archive) && !Verify.IsNullOrZero(archive))
        {
            archive.SetFileMemory(memoryStream);
            attachment.Archives = archive;
        }
    }

    private static List<ContractDocumentAttachResult> FillDocumentAttachmentsResults(List<ContractDocumentAttach> attachments, int contractId)
    {
        // Reads x.Archives.File directly, so this relies on SetDocumentAttachSent having filled
        // Archives for every item.
        return attachments.Select(x => new ContractDocumentAttachResult
        {
            Id = x.Id,
            ContractId = contractId,
            ContractDocumentId = x.ContractDocumentId,
            File = x.Archives.File,
        }).ToList();
    }

    private List<ContractDocumentAttach> FillContractDocumentAttachs(List<ContractDocumentAttachResult> attachmentResults)
    {
        // Loads the contract, the document and the attachment for each result one at a time. It
        // throws on the first missing record or on the first mismatch between them.
        CheckAll(attachmentResults);

        var attachmentIds = attachmentResults.Select(attachmentResult => attachmentResult.Id).ToList();
        var attachments = _contractDocumentAttachRepository.GetAllByDocumentAttachResults(attachmentIds);
        // Only an empty or null list throws here. If only some of the ids are found, the ones
        // found go ahead.
        CheckAttachmentInDb(attachments, attachmentIds);

        var archiveIds = attachments.Select(attachment => attachment.ArchiveId).Distinct().ToList();
        var archives = _archiveRepository.GetAllByKeys(archiveIds);
        CheckArchiveInDb(archives);

        // ToDictionary throws ArgumentException if two results share an Id.
        var attachmentResultsById = attachmentResults.ToDictionary(result => result.Id);
        var archivesById = archives.ToDictionary(archive => archive.Id);

        // Attachments are limited to ids present in the results. ToArray forces the lazy Select to
        // run now, so SetDocumentAttachSigned mutates and checks each attachment before the list
        // is returned.
        return attachments
            .Where(attachment => attachmentResultsById.ContainsKey(attachment.Id))
            .Select(attachment =>
            {
                SetDocumentAttachSigned(attachment, attachmentResultsById[attachment.Id], archivesById);
                return attachment;
            }).ToArray().ToList();
    }

    private void CheckAll(List<ContractDocumentAttachResult> attachmentResults)
    {
        foreach (var attachmentResult in attachmentResults)
        {
            var contract = _contractService.GetContract(attachmentResult.ContractId);
            var document = _contractDocumentRepository.GetByKey(attachmentResult.ContractDocumentId);
            var attachment = _contractDocumentAttachRepository.GetByKey(attachmentResult.Id);


            if (Verify.IsNull(contract))
            {
                throw new Exception(MessageService.Message(MessageSystem.ContractNorFoundWithId, attachmentResult.ContractId.ToString()));
            }
            if (Verify.IsNull(document))
            {
                throw new Exception(MessageService.Message(MessageSystem.ContractDocumentNotFoundWith, attachmentResult.ContractDocumentId.ToString()));
            }
            if (Verify.IsNull(attachment))
            {
                throw new Exception(MessageService.Message(MessageSystem.ContractDocumentAttachmentNotFoundWith, attachmentResult.Id.ToString()));
            }

            // The first check ties the document to the contract, and the second ties the
            // attachment to the document, so every id in a result must belong to the same chain.
            if (document.ContractId != contract.Id)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentWithContractError, contract.Id.ToString(), document.Id.ToString()));
            }

            if (document.Id != attachment.ContractDocumentId)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentWithAttachtError, document.Id.ToString(), attachment.Id.ToString()));
            }
        }
    }

    private void CheckAttachmentInDb(List<ContractDocumentAttach> attachments, List<int> attachmentIds)
    {
        if (attachments == null || !attachments.Any())
        {
            throw new Exception(MessageService.Message(MessageSystem.TheReportedAttachmentWereNotFound));
        }
    }

    private void CheckArchiveInDb(List<Archive> archives)
    {
        if (archives == null || !archives.Any())
        {
            throw new Exception(MessageService.Message(MessageSystem.FilesNotFound));
        }
    }

    private ContractOneResultResponse CheckAttachmentResults(List<ContractDocumentAttachResult> attachmentResults)
    {
        if (attachmentResults == null || !attachmentResults.Any())
        {
            throw new Exception(MessageService.Message(MessageSystem.ContractDocumentAttachNotInformed));
        }

        var validation = _contractDocumentAttachResults.Validate(attachmentResults);

        if (!validation.IsValid)
        {
            // Errors are grouped by the part of the property path before the first dot. For
            // example, "attachResults[2].File" gives the key "attachResults[2]", and stripping the
            // text around the number gives index 2. That index picks out the attachment whose Id
            // goes in the message. The parsing depends on the validator naming its properties with
            // that prefix.
            var contractOneResults = validation.Errors
            .GroupBy(error => error.PropertyName.Split('.')[0])
            .Select(group =>
            {
                var allErrors = group.Select(error => error.ErrorMessage).ToList();
                var attachment = attachmentResults[int.Parse(group.Key.Replace("attachResults[", "").Replace("]", ""))];

                return new ResultResponse(
                    MessageType.Error.ToString(),
                    MessageService.Message(MessageSystem.ErrorsFoundInTheAttachmentRecord, attachment.Id.ToString()),
                    string.Join(", ", allErrors));
            }).ToList();

            _contractOneResultResponse.AddRange(contractOneResults);
        }
        else
        {
            // Caso a validação seja bem-sucedida
            _contractOneResultResponse.result.Add(new ResultResponse(
                MessageType.Success.ToString(),
                MessageService.Message(MessageSystem.AllAttachmentsSignedSuccessfully)));
        }

        return _contractOneResultResponse;
    }

    private void UpdateAttachment(List<ContractDocumentAttach> contractDocumentAttach)
    {
        // Each attachment gets its own transaction. If a later item fails, the earlier items stay
        // committed, and only the failing pair is rolled back before the exception is rethrown.
        contractDocumentAttach.ForEach(attachment =>
        {
            using (IConnectionControl trans = _connectionControl.StartTrans())
            {
                try
                {
                    _contractDocumentAttachRepository.Update(attachment);
                    // The attachment row and its archive are written together. The archive holds
                    // the signed file that SetDocumentAttachSigned placed on it.
                    _archiveRepository.Update(attachment.Archives);
                    trans.Complete();
                }
                catch (Exception)
                {
                    trans.RollBack();
                    throw;
                }
            }
        });
    }
}
