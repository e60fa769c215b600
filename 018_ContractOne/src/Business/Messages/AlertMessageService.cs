/*
 * Gives access to a user's alert messages and switches their read state, handing both operations
 * straight to the alert-message repository. No filtering or checking happens at this level.
 */
using ContractOne.Domain;
using ContractOne.Domain.AlertMessage;
using ContractOne.Domain.Company;
using ContractOne.Domain.Services.Message;
using ContractOne.Domain.Services.Users;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Users;
using System.Collections.Generic;

namespace ContractOne.Business.Messages
{
    public class AlertMessageService : IMessageAlertService
    {
        private IAlertMessageRepository _msgRepository;
        private ICompanySourceRepository _sboCompanySource;
        private IConnectionControl _connectionControl;
        private ISboRepository _sboRepository;

        public AlertMessageService(IAlertMessageRepository msgRepository, ICompanySourceRepository sboCompanySource,
            IConnectionControl connectionControl)

        {
            _msgRepository = msgRepository;
            _sboCompanySource = sboCompanySource;
            _connectionControl = connectionControl;
        }


        /// <summary>
        /// Returns the repository's list for userId unchanged; any filtering or ordering happens in
        /// the repository.
        /// </summary>
        public List<AlertMessage> GetMessages(int userId)
        {
            return _msgRepository.GetMessage(userId);
        }

        /// <summary>
        /// Hands the alert and the acting user's id to the repository, and returns the AlertMessage
        /// the repository gives back rather than the argument.
        /// </summary>
        public AlertMessage ToogleRead(AlertMessage alert, int loggedUserId)
        {
            return _msgRepository.ToogleRead(alert, loggedUserId);
        }
    }
}
