/*
 * Defines the data-access contract for AlertMessage records, each request keyed by an int user id.
 */
using ContractOne.Domain;
using System.Collections.Generic;

namespace ContractOne.Domain.AlertMessage
{
    public interface IAlertMessageRepository
    {
        List<AlertMessage> GetMessage(int UserID);
        AlertMessage ToogleRead(AlertMessage alertMessage, int loggedUserId);
    }
}
