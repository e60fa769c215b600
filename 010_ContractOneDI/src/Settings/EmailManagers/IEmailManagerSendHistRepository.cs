/*
 * Reads email send-history rows: all of them, by id, or within a date range for one id. Each call
 * returns a list.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.EmailManagers
{
    public interface IEmailManagerSendHistRepository
    {
        List<EmailManagerSendHist> GetAll();
        List<EmailManagerSendHist> GetById(int id);
        List<EmailManagerSendHist> GetByDate(DateTime InicialDate, DateTime FinalDate, int id);
    }
}
