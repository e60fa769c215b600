/*
 * Manages EmailManager definitions and their companies, optionally lists them within a date range,
 * and validates a custom query string. SendEmailsByEmailManager runs sending with no arguments.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.EmailManagers
{
    public interface IEmailManagerService
    {
        EmailManager GetByKey(int id);
        List<EmailManager> GetAll();
        List<EmailManager> GetAll(DateTime startDate, DateTime endDate);
        List<EmailManagerCompany> GetEmailManagerCompaniesBy(int emailManager);
        void SendEmailsByEmailManager();
        void ValidateCustomQuery(string customQuery);
        void Add(EmailManager emailManager);
        void Update(EmailManager emailManager);
        void Delete(EmailManager emailManager);
    }
}
