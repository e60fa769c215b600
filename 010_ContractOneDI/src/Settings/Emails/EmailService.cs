/*
 * Sends application mail and records who was notified. Every send path turns a settings object
 * into an EmailAccount and wraps recipient, subject and body in a MailContent, attaching the
 * embedded logo when an HTML body references it. Both go to the injected IMailSender, which
 * defaults to MailKitSender. The asynchronous path runs the sender on a pool thread, logs any
 * failure and then calls the callback. Settings come from the add-on's own table or from SBO user
 * tables, and both loaders decrypt the stored secrets; the history methods each write one
 * EmailManagerSendHist row.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.DI.Settings.EmailManagers.Results;
using Obberel.DI;
using log4net;
using System;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings.SettingEmail;
using System.Threading.Tasks;
using ContractOne.DI.Security;
using ContractOne.DI.Migration.SBO;

namespace ContractOne.DI.Settings.Emails
{
    public class EmailService : IEmailService
    {
        /// <summary>
        /// Subject for test sends. It is also passed as the custom message placed in the test body.
        /// </summary>
        private const string TestingSubject = "E-mail de Teste";
        /// <summary>
        /// An HTML body must reference this id as cid:logo_contract_plus for CreateContent to
        /// attach the embedded logo.
        /// </summary>
        private const string LogoContentId = "logo_contract_plus";
        private const string LogoMediaType = "image/png";

        private readonly ILog Logger = LogManager.GetLogger(typeof(EmailService).Name);
        private readonly IMailSender _mailSender;

        /// <summary>
        /// The parameterless constructor wires the MailKit-based sender; the other constructor lets
        /// the caller supply any IMailSender.
        /// </summary>
        public EmailService()
            : this(new MailKitSender())
        {
        }

        public EmailService(IMailSender mailSender)
        {
            _mailSender = mailSender;
        }

        #region ENVIO DE EMAIL

        public void SendMail(String emailTo, String subject, String message, bool htmlBody)
        {
            // Settings are read from the database on every call, so a settings change applies to
            // the next send. Validation and send errors propagate to the caller.
            Send(EmailAccount.From(GetEmailSetting()), emailTo, subject, message, htmlBody);
        }

        public void SendMail(String emailTo, String subject, String message, bool htmlBody, SettingEmail.SettingEmail emailSetting)
        {
            Send(EmailAccount.From(emailSetting), emailTo, subject, message, htmlBody);
        }

        public void SendMailAsync(String emailTo, String subject, String message, bool htmlBody, Action callBack)
        {
            // A null or empty recipient is skipped silently here, while the synchronous overloads
            // pass it on to the sender.
            if (String.IsNullOrEmpty(emailTo))
                return;

            // Settings are loaded and validated on the caller's thread, so those errors throw from
            // this call. Only failures inside the background send are logged.
            SendAsync(EmailAccount.From(GetEmailSetting()), emailTo, subject, message, htmlBody, callBack);
        }

        public void SendMailAsync(String emailTo, String subject, String message, bool htmlBody, Action callBack, SettingEmail.SettingEmail emailSetting)
        {
            if (String.IsNullOrEmpty(emailTo))
                return;

            SendAsync(EmailAccount.From(emailSetting), emailTo, subject, message, htmlBody, callBack);
        }

        public void SendMailTesting(EmailSetting emailSetting, string emailTo)
        {
            // Test send with the fixed subject and the standard HTML template. It runs
            // synchronously so any error reaches the caller.
            Send(EmailAccount.From(emailSetting), emailTo, TestingSubject, GetHtmlBody(TestingSubject), true);
        }

        public void SendMailTesting(SettingEmail.SettingEmail settingEmail, string emailTo)
        {
            Send(EmailAccount.From(settingEmail), emailTo, TestingSubject, GetHtmlBody(TestingSubject), true);
        }

        private void Send(EmailAccount account, String emailTo, String subject, String message, bool htmlBody)
        {
            _mailSender.Send(account, CreateContent(emailTo, subject, message, htmlBody));
        }

        private void SendAsync(EmailAccount account, String emailTo, String subject, String message, bool htmlBody, Action callBack)
        {
            // Content is built before the task starts, so the background work only performs the
            // send.
            MailContent content = CreateContent(emailTo, subject, message, htmlBody);

            // The task is not returned, so callers learn of completion only through the callback.
            Task.Run(() => _mailSender.Send(account, content))
                .ContinueWith(task =>
                {
                    // ContinueWith runs after either success or failure. GetBaseException unwraps
                    // the AggregateException to the error the sender threw.
                    if (task.IsFaulted)
                        Logger.Error("Falha ao enviar e-mail para [" + emailTo + "].", task.Exception?.GetBaseException());

                    // The callback runs in both cases, after logging, and may be null.
                    callBack?.Invoke();
                });
        }

        private static MailContent CreateContent(String emailTo, String subject, String message, bool htmlBody)
        {
            var content = new MailContent
            {
                To = emailTo,
                Subject = subject,
                Body = message,
                IsHtml = htmlBody
            };

            // The logo is attached only for an HTML body that contains the cid reference. A
            // plain-text body, or an HTML body without the reference, is sent with no inline
            // image.
            if (htmlBody && message != null && message.Contains("cid:" + LogoContentId))
            {
                content.InlineImages.Add(new MailInlineImage
                {
                    ContentId = LogoContentId,
                    Content = Properties.Resources.logo_contract_plus,
                    MediaType = LogoMediaType
                });
            }

            return content;
        }

        #endregion

        #region ENVIO DE EMAIL TEMPLATE

        public String GetHtmlBody(string customMessage)
        {
            // Fills the template's contract fields with "-" placeholders and today's date as
            // day/month/year. The slash in the format string becomes the current culture's date
            // separator.
            return GetHtmlBody("Alerta", "-", "-", "-", DateTime.Today.ToString("dd/MM/yyyy"), customMessage);
        }

        public String GetHtmlBody(string tipoEmail, string contrato, string bp, string filial, string data, string detalhes)
        {
            // Each Replace swaps every occurrence, in this order, so a token inside an earlier
            // value is replaced too: details text containing {ANO} ends up showing the current
            // year. Null values become empty text.
            var body = Properties.Resources.EmailMessageTemplate1
                .Replace("{TIPO_EMAIL}", tipoEmail ?? string.Empty)
                .Replace("{CONTRATO}", contrato ?? string.Empty)
                .Replace("{CLIENTE_FORNECEDOR}", bp ?? string.Empty)
                .Replace("{FILIAL}", filial ?? string.Empty)
                .Replace("{DATA}", data ?? string.Empty)
                .Replace("{DETALHES}", detalhes ?? string.Empty)
                .Replace("{ANO}", DateTime.Today.Year.ToString());

            return body;
        }

        public EmailSetting GetEmailSetting()
        {
            var emailSetting = Factory.DBContractOne.CreateObject<EmailSetting>();
            var setting = Factory.DBContractOne.CreateObject<Setting>();

            // Selects the SMTP, address, SSL, port, copy, credential and OAuth columns of the
            // settings table under the alias T0.
            var query = new TableQuery(setting, false, "T0");
            query.Fields.Add(setting.Collumns[Setting.FieldsName.EmailSmtp]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.Email]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.EmailPassword]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.EmailSsl]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.EmailPort]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.EmailCopy]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.EmailUseDefaultCredentials]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.AuthType]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.OAuthProvider]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.OAuthClientId]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.OAuthClientSecret]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.OAuthTenantId]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.OAuthRefreshToken]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.OAuthAccount]);
            query.Fields.Add(setting.Collumns[Setting.FieldsName.OAuthAuthorizedAt]);

            // Only the first row is used. The lines below dereference it, so a settings row has to
            // exist.
            var result = emailSetting.FillCollection<EmailSetting>(query).FirstOrDefault();
            // The password and the OAuth secrets are stored encrypted: the password through
            // CryptoHelper, the client secret and refresh token through SecretProtector. The
            // returned object holds them decrypted.
            result.EmailPassword = CryptoHelper.DecryptString(result.EmailPassword);
            result.OAuthClientSecret = SecretProtector.Decrypt(result.OAuthClientSecret);
            result.OAuthRefreshToken = SecretProtector.Decrypt(result.OAuthRefreshToken);

            return result;
        }

        public SettingEmail.SettingEmail GetSettingEmail()
        {
            // Reads the same settings from SBO user tables through the company connection, then
            // decrypts the same three fields as GetEmailSetting.
            var company = Contracts.ContractSboService.GetSboCompany();
            var sboRepo = new UserTableRepository(company);
            var service = new SettingEmailService(sboRepo);
            var emailSetting = service.GetSettingEmail();
            emailSetting.EmailPassword = CryptoHelper.DecryptString(emailSetting.EmailPassword);
            emailSetting.OAuthClientSecret = SecretProtector.Decrypt(emailSetting.OAuthClientSecret);
            emailSetting.OAuthRefreshToken = SecretProtector.Decrypt(emailSetting.OAuthRefreshToken);

            return emailSetting;
        }

        public bool IsEmail(string strEmail)
        {
            if (string.IsNullOrWhiteSpace(strEmail))
                return false;

            try
            {
                // valida formato básico e evita vírgulas, espaços, etc.
                var addr = new MailAddress(strEmail.Trim());
                // MailAddress also accepts forms with a display name in angle brackets, but its
                // Address is then only the bracketed part. That no longer equals the input, so
                // such forms are rejected.
                if (addr.Address != strEmail.Trim()) return false;

                // regex extra para um formato mais restrito
                var pattern = @"^([0-9a-zA-Z]([-.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";
                // The regex then requires several things: local part and domain labels that start
                // and end with a letter or digit, at least one dot, labels of at least two
                // characters, and a final part of 2 to 9 letters. A plus sign in the local part
                // fails.
                return Regex.IsMatch(strEmail.Trim(), pattern);
            }
            catch
            {
                // MailAddress throws on unparsable input, and any exception counts as not an
                // address.
                return false;
            }
        }

        #endregion


        #region LOG DE EMAILS BASEADO NO EMAILMANAGER

        /// <summary>
        /// Each Save overload writes one history row for a recipient. This one links only the email
        /// manager; the overloads below add a contract, then status ids and a message.
        /// </summary>
        public void Save(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int EmailManagerId)
        {
            var EmailManagerSendHist = Factory.DBContractOne.CreateObject<EmailManagerSendHist>();
            EmailManagerSendHist.CreateDate = date;
            EmailManagerSendHist.Email = emailManagerEmailResult.Email;
            EmailManagerSendHist.UserCode = emailManagerEmailResult.UserCode;
            EmailManagerSendHist.UserName = emailManagerEmailResult.UserName;
            EmailManagerSendHist.EmailManagerId = EmailManagerId;
            EmailManagerSendHist.Add();
        }

        public void Save(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int EmailManagerId, int contractId)

        {
            var EmailManagerSendHist = Factory.DBContractOne.CreateObject<EmailManagerSendHist>();
            EmailManagerSendHist.CreateDate = date;
            EmailManagerSendHist.Email = emailManagerEmailResult.Email;
            EmailManagerSendHist.UserCode = emailManagerEmailResult.UserCode;
            EmailManagerSendHist.UserName = emailManagerEmailResult.UserName;
            EmailManagerSendHist.EmailManagerId = EmailManagerId;
            EmailManagerSendHist.ContractId = contractId;
            EmailManagerSendHist.Add();
        }

        /// <summary>
        /// Only this overload and the SaveError methods store a message, cut by GetLogMessage. The
        /// default empty message is stored as an empty string.
        /// </summary>
        public void Save(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int EmailManagerId, int contractId, int contractStatusId, int contractStatusChangeId, string message = "")
        {
            var EmailManagerSendHist = Factory.DBContractOne.CreateObject<EmailManagerSendHist>();
            EmailManagerSendHist.CreateDate = date;
            EmailManagerSendHist.Email = emailManagerEmailResult.Email;
            EmailManagerSendHist.UserCode = emailManagerEmailResult.UserCode;
            EmailManagerSendHist.UserName = emailManagerEmailResult.UserName;
            EmailManagerSendHist.EmailManagerId = EmailManagerId;
            EmailManagerSendHist.ContractId = contractId;
            EmailManagerSendHist.ContractStatusId = contractStatusId;
            EmailManagerSendHist.ContractStatusChangeId = contractStatusChangeId;
            EmailManagerSendHist.Message = GetLogMessage(message);
            EmailManagerSendHist.Add();
        }

        public void SaveError(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int emailManagerId, int contractId, string message)
        {
            var emailManagerSendHist = Factory.DBContractOne.CreateObject<EmailManagerSendHist>();
            emailManagerSendHist.CreateDate = date;
            emailManagerSendHist.Email = emailManagerEmailResult.Email;
            emailManagerSendHist.UserCode = emailManagerEmailResult.UserCode;
            emailManagerSendHist.UserName = emailManagerEmailResult.UserName;
            emailManagerSendHist.EmailManagerId = emailManagerId;
            emailManagerSendHist.ContractId = contractId;
            emailManagerSendHist.Message = GetLogMessage(message);
            emailManagerSendHist.Add();
        }

        /// <summary>
        /// Error entry with no recipient, so Email, UserCode and UserName stay unset on the row.
        /// </summary>
        public void SaveError(DateTime date, int emailManagerId, int contractId, string message)
        {
            var emailManagerSendHist = Factory.DBContractOne.CreateObject<EmailManagerSendHist>();
            emailManagerSendHist.CreateDate = date;
            emailManagerSendHist.EmailManagerId = emailManagerId;
            emailManagerSendHist.ContractId = contractId;
            emailManagerSendHist.Message = GetLogMessage(message);
            emailManagerSendHist.Add();
        }

        private static string GetLogMessage(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return string.Empty;

            // Keeps at most 254 characters, so a 300-character message is stored as its first 254.
            // Null or whitespace-only text becomes empty.
            return message.Length > 254 ? message.Substring(0, 254) : message;
        }

        /// <summary>
        /// Same history row as Save, but linked to a measurement instead of status ids. The two
        /// methods below do the same for a guarantee payment and a contract line.
        /// </summary>
        public void SaveMeasurementHist(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int emailManagerId, int contractId, int measurementId)
        {
            var EmailManagerSendHist = Factory.DBContractOne.CreateObject<EmailManagerSendHist>();
            EmailManagerSendHist.CreateDate = date;
            EmailManagerSendHist.Email = emailManagerEmailResult.Email;
            EmailManagerSendHist.UserCode = emailManagerEmailResult.UserCode;
            EmailManagerSendHist.UserName = emailManagerEmailResult.UserName;
            EmailManagerSendHist.EmailManagerId = emailManagerId;
            EmailManagerSendHist.ContractId = contractId;
            EmailManagerSendHist.MeasurementId = measurementId;
            EmailManagerSendHist.Add();
        }

        public void SaveGuaranteePaymentHist(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int emailManagerId, int contractId, int guaranteePaymentId)
        {
            var EmailManagerSendHist = Factory.DBContractOne.CreateObject<EmailManagerSendHist>();
            EmailManagerSendHist.CreateDate = date;
            EmailManagerSendHist.Email = emailManagerEmailResult.Email;
            EmailManagerSendHist.UserCode = emailManagerEmailResult.UserCode;
            EmailManagerSendHist.UserName = emailManagerEmailResult.UserName;
            EmailManagerSendHist.EmailManagerId = emailManagerId;
            EmailManagerSendHist.ContractId = contractId;
            EmailManagerSendHist.GuaranteePaymentId = guaranteePaymentId;
            EmailManagerSendHist.Add();
        }

        public void SaveReadjustmentHist(EmailManagerEmailResult emailManagerEmailResult, DateTime date, int emailManagerId, int contractId, int contractLineId)
        {
            var EmailManagerSendHist = Factory.DBContractOne.CreateObject<EmailManagerSendHist>();
            EmailManagerSendHist.CreateDate = date;
            EmailManagerSendHist.Email = emailManagerEmailResult.Email;
            EmailManagerSendHist.UserCode = emailManagerEmailResult.UserCode;
            EmailManagerSendHist.UserName = emailManagerEmailResult.UserName;
            EmailManagerSendHist.EmailManagerId = emailManagerId;
            EmailManagerSendHist.ContractId = contractId;
            EmailManagerSendHist.ContractLineId = contractLineId;
            EmailManagerSendHist.Add();
        }

        #endregion
    }    
}
