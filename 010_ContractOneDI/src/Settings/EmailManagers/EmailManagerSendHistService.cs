/*
 * Thin service over the injected history repository: each of its three queries forwards its
 * arguments unchanged and returns the repository's list, with no filtering, caching or null checks
 * of its own.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.EmailManagers
{
    public class EmailManagerSendHistService : IEmailManagerSendHistService
    {
        private IEmailManagerSendHistRepository _emailManagerSendHistRepository;
        public EmailManagerSendHistService(IEmailManagerSendHistRepository emailManagerSendHistRepository)
        {
            _emailManagerSendHistRepository = emailManagerSendHistRepository;
        }

        public List<EmailManagerSendHist> GetAll()
        {
            return _emailManagerSendHistRepository.GetAll();
        }
        /// <summary>
        /// Both dates and the id pass straight through; how the bounds and the id are applied is
        /// decided by the repository.
        /// </summary>
        public List<EmailManagerSendHist> GetByDate(DateTime Inicialdate, DateTime FinalDate, int id)
        {
            return _emailManagerSendHistRepository.GetByDate(Inicialdate, FinalDate, id);
        }
        public List<EmailManagerSendHist> GetById(int id)
        {
            return _emailManagerSendHistRepository.GetById(id);
        }
    }
}
