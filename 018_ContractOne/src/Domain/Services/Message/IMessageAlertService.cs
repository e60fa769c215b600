/*
 * Fetches a user's alert messages by user id and offers ToogleRead, which returns an AlertMessage
 * for an alert and the logged user's id.
 */
using ContractOne.Domain.AlertMessage;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Message
{
    public interface IMessageAlertService
    {
        List<AlertMessage.AlertMessage> GetMessages(int userId);
        AlertMessage.AlertMessage ToogleRead(AlertMessage.AlertMessage alert, int loggedUserId);
    }
}
