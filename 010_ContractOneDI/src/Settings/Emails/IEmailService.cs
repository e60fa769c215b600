/*
 * Sends mail, builds HTML bodies, validates addresses, reads email settings and records send
 * results. Sending calls come in pairs: one without and one with an explicit
 * SettingEmail.SettingEmail argument. Two settings types coexist, EmailSetting and
 * SettingEmail.SettingEmail. The testing and getter methods offer one member for each type.
 */
using System;
using ContractOne.DI.Settings.EmailManagers.Results;

namespace ContractOne.DI.Settings.Emails
{
    public interface IEmailService
    {
        /// <summary>
        /// htmlBody defaults to true, so a plain-text message must pass false explicitly.
        /// </summary>
        void SendMail(string emailTo, string subject, string message, bool htmlBody = true);
        void SendMail(string emailTo, string subject, string message, bool htmlBody, ContractOne.DI.Settings.SettingEmail.SettingEmail emailSetting);
        /// <summary>
        /// The async variants return void instead of a Task; the Action argument is the callback
        /// they receive.
        /// </summary>
        void SendMailAsync(string emailTo, string subject, string message, bool htmlBody, Action callBack);
        void SendMailAsync(string emailTo, string subject, string message, bool htmlBody, Action callBack, ContractOne.DI.Settings.SettingEmail.SettingEmail emailSetting);
        void SendMailTesting(EmailSetting emailSetting, string emailTo);
        void SendMailTesting(ContractOne.DI.Settings.SettingEmail.SettingEmail emailSetting, string emailTo);
        string GetHtmlBody(string customMessage);
        string GetHtmlBody(string tipoEmail, string contrato, string bp, string filial, string data, string detalhes);
        bool IsEmail(string strEmail);
        EmailSetting GetEmailSetting();
        ContractOne.DI.Settings.SettingEmail.SettingEmail GetSettingEmail();
        /// <summary>
        /// The Save overloads grow from a manager id to contract, status and status-change ids. The
        /// longest also takes an optional message.
        /// </summary>
        void Save(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int EmailManagerId);
        void Save(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int EmailManagerId, int contractId);
        void Save(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int EmailManagerId, int contractId, int contractStatusId, int contractStatusChangeId, string message = "");
        void SaveError(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int emailManagerId, int contractId, string message);
        /// <summary>
        /// This SaveError overload takes no EmailManagerEmailResult, only a date, the ids and a
        /// message.
        /// </summary>
        void SaveError(DateTime date, int emailManagerId, int contractId, string message);
        /// <summary>
        /// The three history savers differ only in their last id: measurement, guarantee payment or
        /// contract line.
        /// </summary>
        void SaveMeasurementHist(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int emailManagerId, int contractId, int measurementId);
        void SaveGuaranteePaymentHist(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int emailManagerId, int contractId, int guaranteePaymentId);
        void SaveReadjustmentHist(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int emailManagerId, int contractId, int contractLineId);
    }
}
