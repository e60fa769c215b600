/*
 * Stores and loads per-user screen layouts, where each LayoutDefinition row keys a user, form type
 * and view type to an archive row holding the file. GetMemoryStreamByQueryParam validates the key
 * and returns the linked archive's bytes as a stream, or null when nothing is linked. Save either
 * updates the archive of the last matching definition or, when none exists, adds a new archive and
 * definition inside one transaction. TransferToActiveUsers repeats Save for every other active
 * user with the same stream.
 */
using System.IO;
using System.Linq;
using ContractOne.Domain.Common;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.LayoutDefinitions.Exceptions;
using ContractOne.Domain.Sbo.Users;
using JetBrains.Annotations;

namespace ContractOne.Domain.LayoutDefinitions;

[UsedImplicitly]
public class LayoutDefinitionService : ILayoutDefinitionService
{
    private readonly IServerDate _serverDate;
    private readonly IUserSboRepository _userSboRepository;
    private readonly ITransactionControl _transactionControl;
    private readonly ILayoutDefinitionRepository _layoutDefinitionRepository;
    private readonly ILayoutDefinitionArchiveService _layoutDefinitionArchiveService;

    public LayoutDefinitionService(IServerDate serverDate, IUserSboRepository userSboRepository, ITransactionControl transactionControl, ILayoutDefinitionRepository layoutDefinitionRepository, ILayoutDefinitionArchiveService layoutDefinitionArchiveService) {
        _serverDate = serverDate;
        _userSboRepository = userSboRepository;
        _transactionControl = transactionControl;
        _layoutDefinitionRepository = layoutDefinitionRepository;
        _layoutDefinitionArchiveService = layoutDefinitionArchiveService;
    }

    public MemoryStream GetMemoryStreamByQueryParam(LayoutDefinitionQueryParam queryParam) {
        ValidateLayoutDefinitionQueryParam(queryParam);
        var archive = _layoutDefinitionRepository.GetLinkedArchive(queryParam);
        // A missing layout is not an error here: the caller gets null rather than an empty stream.
        if(archive == null) return null;
        archive.GetFileMemoryFromFile();
        return archive.FileMemory;
    }

    public void Save(CreateLayoutDefinitionDto createLayoutDefinition, MemoryStream fileMemory) {
        ValidateCreateLayoutDefinitionDto(createLayoutDefinition);
        var queryParam = new LayoutDefinitionQueryParam
        {
            UserName = createLayoutDefinition.UserName,
            FormType = createLayoutDefinition.FormType,
            ViewType = createLayoutDefinition.ViewType
        };
        // When several rows share the key, only the last one in the repository's order has its
        // archive updated, and the others stay as they are.
        var entity = _layoutDefinitionRepository.GetByQueryParam(queryParam).LastOrDefault();
        if(entity == null)
            Add(createLayoutDefinition, fileMemory);
        else
        {
            // Get throws ArvhiveNotFoundException when the definition's ArchiveId has no row.
            // Update then loads the archive again by the same id before writing.
            var archive = _layoutDefinitionArchiveService.Get(entity.ArchiveId);
            _layoutDefinitionArchiveService.Update(archive.Id, fileMemory);
        }
    }

    public void TransferToActiveUsers(CreateLayoutDefinitionDto createLayoutDefinition, MemoryStream fileMemory) {
        // The source user is skipped by an exact, case-sensitive comparison of USER_CODE with the
        // DTO's UserName, so that user's own layout is not rewritten.
        var users = _userSboRepository.GetActiveUsers().Where(c=>c.USER_CODE != createLayoutDefinition.UserName);
        foreach (var user in users)
        {
            var createDto = new CreateLayoutDefinitionDto
            {
                UserName = user.USER_CODE,
                FormType = createLayoutDefinition.FormType,
                ViewType = createLayoutDefinition.ViewType
            };
            // Every user gets the same MemoryStream instance. SetFileMemory copies it with
            // ToArray, which ignores Position, so each user receives the same bytes. Save
            // validates each DTO, so a None type or blank name throws on the first user.
            Save(createDto, fileMemory);
        }
    }

    private void Add(CreateLayoutDefinitionDto createLayoutDefinition, MemoryStream layout) {
        // The archive insert and the definition insert share this transaction. If Validate or the
        // repository Add throws, Complete is not reached before trans is disposed at the end of
        // the method.
        using var trans = _transactionControl.StartTrans();
        var archiveId = _layoutDefinitionArchiveService.Add(layout);
        var layoutDefinition = new LayoutDefinition
        {
            ArchiveId = archiveId,
            CreatedAt = _serverDate.GetServerDate(),
            UserName = createLayoutDefinition.UserName,
            FormTypeEnum = createLayoutDefinition.FormType,
            ViewTypeEnum = createLayoutDefinition.ViewType
        };
        // This runs after the archive is added because Validate requires ArchiveId above zero.
        layoutDefinition.Validate();
        _layoutDefinitionRepository.Add(layoutDefinition);
        trans.Complete();
    }
    /// <summary>
    /// Checks only None and a blank user. Values outside the enums are caught by
    /// LayoutDefinition.Validate, and only on the add path.
    /// </summary>
    private static void ValidateCreateLayoutDefinitionDto(CreateLayoutDefinitionDto createLayoutDefinition) {
        if(createLayoutDefinition.FormType == LayoutDefinitionFormTypeEnum.None)
            throw new UndefinedFormTypeException();
        if(createLayoutDefinition.ViewType == LayoutDefinitionViewTypeEnum.None)
            throw new UndefinedViewTypeException();
        if(string.IsNullOrWhiteSpace(createLayoutDefinition.UserName))
            throw new InvalidUserException();
    }
    private static void ValidateLayoutDefinitionQueryParam(LayoutDefinitionQueryParam queryParam) {
        if(queryParam.FormType == LayoutDefinitionFormTypeEnum.None)
            throw new UndefinedFormTypeException();
        if(queryParam.ViewType == LayoutDefinitionViewTypeEnum.None)
            throw new UndefinedViewTypeException();
        if(string.IsNullOrWhiteSpace(queryParam.UserName))
            throw new InvalidUserException();
    }
}
