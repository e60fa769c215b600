using ContractOne.Domain;
using ContractOne.Domain.AlertMessage;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Sbo;

/// <summary>
/// The ERP's alert inbox (OAIB, one row per alert and recipient) with each alert's message (OALR).
/// </summary>
public class AlertMessageRepository : BaseRepository<AlertMessage>, IAlertMessageRepository
{
    private const string Yes = "Y";
    private const string No = "N";

    public AlertMessageRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    /// <summary>
    /// The user's alerts that were not deleted, newest first, each with its message.
    /// </summary>
    public List<AlertMessage> GetMessage(int UserID)
    {
        return GetWithTable(tabela => tabela
            .LoadWith(x => x.Message)
            .Where(x => x.UserSign == UserID && x.Deleted != Yes)
            .OrderByDescending(x => x.RecDate)
            .ThenByDescending(x => x.RecTime)
            .ToList());
    }

    /// <summary>
    /// Flips WasRead of the logged user's copy of the alert and returns the alert with the new
    /// state.
    /// </summary>
    public AlertMessage ToogleRead(AlertMessage alertMessage, int loggedUserId)
    {
        var wasRead = alertMessage.WasRead == Yes ? No : Yes;

        Execute(db => GetTable(db)
            .Where(x => x.AlertCode == alertMessage.AlertCode && x.UserSign == loggedUserId)
            .Set(x => x.WasRead, wasRead)
            .Update());

        alertMessage.WasRead = wasRead;
        return alertMessage;
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        fluentMappingBuilder
            .Entity<AlertMessage>()
            .HasTableName("OAIB")
            .HasPrimaryKey(x => new { x.AlertCode, x.UserSign })
            .Ignore(x => x.RecFullDate)
            .Association(x => x.Message, x => x.AlertCode, m => m.Code);

        fluentMappingBuilder
            .Entity<Message>()
            .HasTableName(Message.TABLE)
            .HasPrimaryKey(x => x.Code);
    }
}
