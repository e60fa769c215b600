/*
 * Service mirror of the send-history repository, with the same three list reads, including the
 * date range by id.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.EmailManagers
{
    public interface IEmailManagerSendHistService
    {
        List<EmailManagerSendHist> GetAll();
        List<EmailManagerSendHist> GetById(int id);
        List<EmailManagerSendHist> GetByDate(DateTime Inicialdate, DateTime FinalDate, int id);
    }
}
