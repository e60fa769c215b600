/*
 * Reads, creates and updates layout archive rows through the repository, and stamps each write
 * with the server date and the connected user's name. Get throws ArvhiveNotFoundException when no
 * row has the id. Update goes through Get, so an unknown id fails before anything is written.
 */
using System.IO;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Common;
using ContractOne.Domain.LayoutDefinitions.Exceptions;

namespace ContractOne.Domain.LayoutDefinitions;

public class LayoutDefinitionArchiveService : ILayoutDefinitionArchiveService
{
    private readonly IServerDate _serverDate;
    private readonly IConnectedUser _connectedUser;
    private readonly ILayoutDefinitionArchiveRepository _archiveRepository;

    public LayoutDefinitionArchiveService(IServerDate serverDate, IConnectedUser connectedUser, ILayoutDefinitionArchiveRepository archiveRepository) {
        _serverDate = serverDate;
        _connectedUser = connectedUser;
        _archiveRepository = archiveRepository;
    }
    public LayoutDefinitionArchive Get(int id)
    {
        var archive = _archiveRepository.Get(id) ?? throw new ArvhiveNotFoundException(id);
        return archive;
    }

    public int Add(MemoryStream FileMemory) {
        var archive = new LayoutDefinitionArchive
        {
            UpdatedAt = _serverDate.GetServerDate(),
            UpdatedBy = _connectedUser.UserName
        };
        archive.SetFileMemory(FileMemory);
        _archiveRepository.Add(archive);
        // The id is read after the repository Add, so it is whatever the object's Id holds once
        // Add returns. LayoutDefinitionService.Add stores it as the definition's ArchiveId.
        return archive.Id;
    }

    public void Update(int id, MemoryStream FileMemory) {
        var archive = Get(id);
        archive.UpdatedAt = _serverDate.GetServerDate();
        archive.UpdatedBy = _connectedUser.UserName;
        archive.SetFileMemory(FileMemory);
        _archiveRepository.Update(archive);
    }
}
