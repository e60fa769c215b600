/*
 * Runs the configured e-mail alert templates against contract data and sends messages to the
 * resolved recipients, and also offers create, read, update and delete operations for the
 * templates and a check of a template's custom SQL script. SendEmailsByEmailManager loads the
 * active templates, splits them by alert kind and calls eight process methods in a fixed order.
 * Each process queries the matching rows, resolves recipients through GetEmailAddresses, fills the
 * subject and message tags, wraps them in the HTML body from the e-mail service, sends, and writes
 * a send-history or error-history row. Failures are contained per address, per contract and per
 * template. The exception is authentication, reauthentication and configuration errors, which stop
 * the whole run and are recorded through the send-failure service. Send history also shapes later
 * runs: measurements, retentions, readjustment lines and status changes already recorded for a
 * template are left out of that template's next query.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings.EmailManagers.Exceptions;
using ContractOne.DI.Settings.EmailManagers.Results;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.ContractStatusChanges;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Measurements;
using log4net;
using ContractOne.DI.Settings.Emails.OAuth;

namespace ContractOne.DI.Settings.EmailManagers
{
    /// <summary>
    /// Implements IEmailManagerService and keeps no per-run state besides the logger and the three
    /// injected collaborators. Each SendEmailsByEmailManager call therefore reloads the templates
    /// and recomputes every date window from the server date.
    /// </summary>
    public class EmailManagerService : IEmailManagerService
    {
        /// <summary>
        /// Alias names shared by the SELECT list of GetContractStatusChangeQuery and the row.Field
        /// reads in GetEmailManagerResultByContractStatusChange. Both sides use these constants; a
        /// literal typed in only one place would make DataRow.Field throw for a missing column.
        /// </summary>
        private const string CONTRACT_STATUS_CHANGE_ID_COLUMN = "ContractStatusChangeId";
        private const string CONTRACT_STATUS_ID_COLUMN = "ContractStatusId";
        private const string PREVIOUS_CONTRACT_STATUS_ID_COLUMN = "PreviousContractStatusId";
        private const string CHANGE_DATE_COLUMN = "ChangeDate";
        /// <summary>
        /// Process descriptions used only as message text: GetEmailManagerErrorMessage inserts them
        /// when a whole template fails, and one Debug line about missing company links uses the
        /// installment one. None of them is ever compared against data.
        /// </summary>
        private const string PROCESS_DATE_END = "data final do contrato";
        private const string PROCESS_BIRTHDAY_DATE = "aniversário da linha do contrato";
        private const string PROCESS_INSTALLMENT_NOT_RELEASED = "parcelas não liberadas";
        private const string PROCESS_CONTRACT_STATUS_CHANGE = "alteração de status de contrato";
        private const string PROCESS_MEASUREMENT_PENDING_APPROVAL = "medições pendentes de aprovação";
        private const string PROCESS_GUARANTEE_PAYMENT_PENDING_APPROVAL = "retenções pendentes de aprovação";
        private const string PROCESS_CUSTOM_QUERY = "script personalizado";
        private const string PROCESS_CONTRACT_NOT_READJUSTED = "contratos não reajustados";
        /// <summary>
        /// Day/month/year format for every date shown to a recipient: the body date, tag values
        /// such as measurement or retention creation dates, the status change date, contract dates
        /// read from raw rows and the readjustment table cells.
        /// </summary>
        private const string DATE_TEMPLATE_FORMAT = "dd/MM/yyyy";
        /// <summary>
        /// Standard N2 numeric format for the retention total tag: two decimals with the group
        /// separator of the current culture. For example, 1234.5 becomes 1,234.50 under an
        /// invariant-style culture or 1.234,50 under a Brazilian one.
        /// </summary>
        private const string DECIMAL_TEMPLATE_FORMAT = "N2";
        /// <summary>
        /// Literal formats for dates written directly into hand-built SQL text.
        /// GetDateDataBaseFormat picks the space-separated one when SqlFormat.IsHana() is true and
        /// the T-separated one otherwise.
        /// </summary>
        private const string DATE_DATABASE_FORMAT_SQL_SERVER = "yyyy-MM-ddTHH:mm:ss";
        private const string DATE_DATABASE_FORMAT_HANA = "yyyy-MM-dd HH:mm:ss";
        private const string TABLE_ITEMS_FONT = "font-family:'Trebuchet MS', Arial, sans-serif;";
        /// <summary>
        /// Inline CSS for the readjustment items table built by GetTableItemsHtml. The date cell
        /// style differs from the normal cell style by a red bold font and no wrapping.
        /// </summary>
        private const string TABLE_ITEMS_STYLE = "width:100%;border-collapse:collapse;margin-top:12px;font-size:12px;font-family:'Trebuchet MS', Arial, sans-serif;";
        private const string TABLE_ITEMS_HEADER_STYLE = "background:#f7f4f0;border:1px solid #e8e0d5;color:#a07850;font-size:10px;font-weight:700;text-align:left;text-transform:uppercase;padding:8px 10px;font-family:'Trebuchet MS', Arial, sans-serif;";
        private const string TABLE_ITEMS_CELL_STYLE = "border:1px solid #e8e0d5;color:#2e1400;padding:8px 10px;font-family:'Trebuchet MS', Arial, sans-serif;";
        private const string TABLE_ITEMS_DATE_CELL_STYLE = "border:1px solid #e8e0d5;color:#dd1500;font-weight:700;padding:8px 10px;white-space:nowrap;font-family:'Trebuchet MS', Arial, sans-serif;";
        /// <summary>
        /// Email type label passed to the HTML body builder for custom-script templates, in place
        /// of the contract-end label that is that overload's default.
        /// </summary>
        private const string CUSTOM_QUERY_EMAIL_TYPE = "Personalizada";
        /// <summary>
        /// Text stored in error history for addresses rejected by IsEmail. Every use passes it
        /// through LanguageExtension.i18n before it is logged or stored.
        /// </summary>
        private const string INVALID_EMAIL_MESSAGE = "E-mail inválido.";
        /// <summary>
        /// Each instance gets the log4net logger registered under the class's short type name, so
        /// all instances write to the same logger.
        /// </summary>
        private readonly ILog Logger = LogManager.GetLogger(typeof(EmailManagerService).Name);
        /// <summary>
        /// Used for address checks (IsEmail), sending, rendering the HTML body, and every
        /// send-history and error-history write.
        /// </summary>
        private IEmailService _emailService;
        /// <summary>
        /// Runs custom scripts and supplies the server date used for history timestamps and the
        /// body date. The date windows of the alert queries come from DataBaseAdapter.GetServerDate
        /// instead.
        /// </summary>
        private IDataBaseHelperRepository _iDataBaseHelperRepository;
        /// <summary>
        /// Receives the interruption message when a run stops early, and is cleared after a run
        /// that finishes all eight processes.
        /// </summary>
        private ISendFailureService _sendFailureService;

        /// <summary>
        /// Convenience constructor that supplies a new SendFailureService, so callers that provide
        /// only the e-mail service and the repository still get failure recording.
        /// </summary>
        public EmailManagerService(IEmailService emailService, IDataBaseHelperRepository iDataBaseHelperRepository)
            : this(emailService, iDataBaseHelperRepository, new SendFailureService())
        {
        }

        /// <summary>
        /// Stores the collaborators without null checks. A null argument surfaces only when the
        /// first method that uses it runs.
        /// </summary>
        public EmailManagerService(IEmailService emailService, IDataBaseHelperRepository iDataBaseHelperRepository, ISendFailureService sendFailureService)
        {
            this._emailService = emailService;
            this._iDataBaseHelperRepository = iDataBaseHelperRepository;
            this._sendFailureService = sendFailureService;
        }

        #region CRUD
        public EmailManager GetByKey(int id)
        {
            return DBContractOne.GetByKey<EmailManager>(id);
        }

        public List<EmailManager> GetAll()
        {
            return DBContractOne.GetAll<EmailManager>();
        }

        /// <summary>
        /// Returns only templates whose Inactive flag equals the No value. This is the list
        /// SendEmailsByEmailManager works from, so deactivating a template stops its alerts from
        /// the next run on.
        /// </summary>
        public List<EmailManager> GetActives()
        {
            return DBContractOne.GetAll<EmailManager>(new KeyValuePair<string, object>(EmailManager.FieldsName.Inactive, (int)eYesNo.No));
        }

        /// <summary>
        /// Filters by creation date only when both bounds pass Verify.IsValidDate; if either is
        /// invalid, the query has no condition and every template is returned. The range runs from
        /// the FirstHour of startDate to the LastHour of endDate, so a start equal to the end still
        /// spans that day's FirstHour to its LastHour.
        /// </summary>
        public List<EmailManager> GetAll(DateTime startDate, DateTime endDate)
        {
            EmailManager header = DBContractOne.CreateObject<EmailManager>();
            var query = new TableQuery(header, false);

            if (Verify.IsValidDate(startDate) && Verify.IsValidDate(endDate))
                query.Where.Add(new QueryParam(header.Collumns[EmailManager.FieldsName.CreateDate], eCondition.Between, startDate.FirstHour(), endDate.LastHour()));

            return header.FillCollection<EmailManager>(query);
        }

        /// <summary>
        /// Returns the branch links of one template by its id. An empty list means the alert
        /// queries add no branch condition for that template.
        /// </summary>
        public List<EmailManagerCompany> GetEmailManagerCompaniesBy(int emailManager)
        {
            return DBContractOne.GetAll<EmailManagerCompany>(new KeyValuePair<string, object>(EmailManagerCompany.FieldsName.EmailManagerId, emailManager));
        }

        /// <summary>
        /// Projects the links to their BPLId values, which the alert queries compare with the
        /// company BusinessPlaceId column. Duplicates are kept, and an empty list turns the branch
        /// filter off.
        /// </summary>
        private List<int> GetCompaniesIdBy(EmailManager emailManager)
        {
            return GetEmailManagerCompaniesBy(emailManager.Id)
                .Select(c => c.BPLId)
                .ToList();
        }

        /// <summary>
        /// Each write runs inside a TransManager transaction. Complete is called only after the
        /// entity call returns, so an exception leaves the using block with an uncompleted
        /// transaction.
        /// </summary>
        public void Add(EmailManager emailManager)
        {
            using (var tran = TransManager.GetTrans())
            {
                emailManager.Add();
                tran.Complete();
            }
        }

        public void Update(EmailManager emailManager)
        {
            using (var tran = TransManager.GetTrans())
            {
                emailManager.Update();
                tran.Complete();
            }
        }

        /// <summary>
        /// Reloads the template by Id inside the transaction and removes that fresh instance. Only
        /// the caller object's Id matters; its other field values are not used for the removal.
        /// </summary>
        public void Delete(EmailManager emailManager)
        {
            using (var tran = TransManager.GetTrans())
            {
                EmailManager remove = GetByKey(emailManager.Id);
                remove.Remove();
                tran.Complete();
            }
        }

        /// <summary>
        /// Checks a script in three steps: static rules on the text, an actual run against the
        /// database, then rules on the returned table. A script that cannot run surfaces as
        /// CustomQueryExecutionException from the middle step, before any result rule is applied.
        /// </summary>
        public void ValidateCustomQuery(string customQuery)
        {
            CustomQueryValidator.Validate(customQuery);
            var result = ExecuteCustomQuery(customQuery);
            CustomQueryValidator.ValidateResult(result);
        }

        /// <summary>
        /// Wraps any repository exception in CustomQueryExecutionException, with the original
        /// exception as argument. Both the validation path and the sending path therefore see one
        /// exception type for a script that fails to run.
        /// </summary>
        private DataTable ExecuteCustomQuery(string customQuery)
        {
            try
            {
                return _iDataBaseHelperRepository.ExecuteQuery(customQuery);
            }
            catch (Exception ex)
            {
                throw new CustomQueryExecutionException(ex);
            }
        }
        #endregion

        #region Send Emails
        /// <summary>
        /// Entry point of an automatic run. It reads the active templates once, and a template
        /// whose predicates report several alert kinds is processed once in each matching list.
        /// </summary>
        public void SendEmailsByEmailManager()
        {
            Logger.Debug("Iniciando pesquisa por templates de e-mail....");

            List<EmailManager> allEmail = GetActives();
            var emailToDateEnd = allEmail.Where(c => c.IsAlertContractDateEnd()).ToList();
            var emailToLineBirthday = allEmail.Where(c => c.IsAlertLineBirthdayDate()).ToList();
            var emailToInstallmentNotReleased = allEmail.Where(c => c.IsAlertInstallmentNotReleased()).ToList();
            var emailToContractStatusChange = allEmail.Where(c => c.IsAlertContractStatusChange()).ToList();
            var emailToMeasurementPendingApproval = allEmail.Where(c => c.IsAlertMeasurementPendingApproval()).ToList();
            var emailToGuaranteePaymentPendingApproval = allEmail.Where(c => c.IsAlertGuaranteePaymentPendingApproval()).ToList();
            var emailToCustomQuery = allEmail.Where(c => c.IsAlertCustom()).ToList();
            var emailToContractNotReadjusted = allEmail.Where(c => c.IsAlertContractNotReadjusted()).ToList();

            // Logging only. Nothing below depends on these checks; an empty list simply makes its
            // process loop zero times.
            if (allEmail.IsEmpty())
                Logger.Debug("Nenhum template de e-mail ativo encontrado.");
            else
            {
                if (emailToDateEnd.IsEmpty())
                    Logger.Debug("Nenhum template de e-mail referente a data final do contrato encontrado.");
                if (emailToLineBirthday.IsEmpty())
                    Logger.Debug("Nenhum template de e-mail referente ao aniversário da linha do contrato encontrado.");
                if (emailToInstallmentNotReleased.IsEmpty())
                    Logger.Debug("Nenhum template de e-mail referente a parcelas não liberadas encontrado.");
                if (emailToContractStatusChange.IsEmpty())
                    Logger.Debug("Nenhum template de e-mail referente a alteração de status de contrato encontrado.");
                if (emailToMeasurementPendingApproval.IsEmpty())
                    Logger.Debug("Nenhum template de e-mail referente a medições pendentes de aprovação encontrado.");
                if (emailToGuaranteePaymentPendingApproval.IsEmpty())
                    Logger.Debug("Nenhum template de e-mail referente a retenções pendentes de aprovação encontrado.");
                if (emailToCustomQuery.IsEmpty())
                    Logger.Debug("Nenhum template de e-mail referente a script personalizado encontrado.");
                if (emailToContractNotReadjusted.IsEmpty())
                    Logger.Debug("Nenhum template de e-mail referente a contratos não reajustados encontrado.");
            }

            // The order matters when a run is interrupted. For example, an interrupting failure in
            // the status-change process means measurements, retentions, custom scripts and
            // readjustments are not processed in this run. Any other exception type escaping a
            // process is not caught here and propagates to the caller, with no failure recorded or
            // cleared.
            try
            {
                SendEmailsByDateEnd(emailToDateEnd);
                SendEmailsByBirthdayDate(emailToLineBirthday);
                SendEmailsByInstallmentNotReleased(emailToInstallmentNotReleased);
                SendEmailsByContractStatusChange(emailToContractStatusChange);
                SendEmailsByMeasurementPendingApproval(emailToMeasurementPendingApproval);
                SendEmailsByGuaranteePaymentPendingApproval(emailToGuaranteePaymentPendingApproval);
                SendEmailsByCustomQuery(emailToCustomQuery);
                SendEmailsByContractNotReadjusted(emailToContractNotReadjusted);
            }
            catch (Exception ex) when (IsSendInterruptedFailure(ex))
            {
                // Records the interrupting exception's message and returns before Clear. The
                // recorded failure therefore stays until a later run completes all eight
                // processes.
                Logger.Error("Envio automático interrompido.", ex);
                _sendFailureService.Record(ex.Message);
                return;
            }

            // Reached only when all eight processes returned. It clears any failure recorded by an
            // earlier interrupted run, even if single sends failed in this run, because those were
            // already handled inside the processes.
            _sendFailureService.Clear();
        }

        /// <summary>
        /// Names the three exception types that must stop the whole run. Every catch in the process
        /// and send methods filters on the negated result, so these exceptions pass through each
        /// inner handler untouched and reach SendEmailsByEmailManager. Adding a type here changes
        /// both sides at once.
        /// </summary>
        private static bool IsSendInterruptedFailure(Exception exception)
        {
            return exception is OAuthReauthenticationRequiredException
                || exception is EmailAuthenticationException
                || exception is EmailConfigurationException;
        }

        /// <summary>
        /// Contract-end alerts send one message per matching contract to each valid resolved
        /// address. Errors are contained at three levels: a single address (logged, error history
        /// written), a contract (LogContractError) and the whole template (LogEmailManagerError).
        /// Processing then goes on with the next item at that level.
        /// </summary>
        private void SendEmailsByDateEnd(IEnumerable<EmailManager> emailManagers)
        {
            // Holds the current template's id for history rows. It is assigned after the
            // template's contract query succeeds, and every use sits inside that template's
            // contract loop.
            int emailManagerId = 0;
            if (emailManagers.Any())
                Logger.Debug("Executando processo para envio de e-mail conforme data final do contrato.");

            foreach (var emailManager in emailManagers)
            {
                try
                {
                    // Throws when the template is not a contract-end alert; that exception lands
                    // in the template-level catch.
                    List<EmailManagerContractResult> contracts = GetEmailManagerResultByDateEnd(emailManager);
                    emailManagerId = emailManager.Id;
                    if (contracts.IsEmpty()) Logger.Debug("Nenhum contrato encontrado.");

                    foreach (var result in contracts)
                    {
                        try
                        {
                            // Addresses, subject and message are built once per contract and
                            // shared by all its recipients. The tags in the subject and message
                            // are filled from this contract's row.
                            List<EmailManagerEmailResult> addresses = GetEmailAddresses(emailManager, result);
                            string subject = GetCustomSubjectToEmailsByDateEnd(emailManager, result);
                            string customMessage = GetCustomMessageToEmailsByDateEnd(emailManager, result);
                            // Passes the contract-end label explicitly, which is the same value as
                            // this GetHtmlBody overload's default.
                            string body = GetHtmlBody(result, customMessage, "Fim do Contrato");
                            // One server date per contract, used as the history timestamp for
                            // every recipient of that contract.
                            var currentDate = _iDataBaseHelperRepository.GetServerDate();
                            foreach (var address in addresses)
                            {
                                // An invalid address is not sent. The log names the partner by
                                // CardName, or by CardCode when the name is blank, and the error
                                // history stores the localized invalid-address text.
                                if (!_emailService.IsEmail(address.Email))
                                {
                                    string cardDescription = !string.IsNullOrWhiteSpace(result.CardName) ? result.CardName : result.CardCode;
                                    Logger.Debug($"O e-mail {address.Email} vinculado ao PN {cardDescription} está inválido e precisa ser ajustado no cadastro.");
                                    SaveErrorHist(address, emailManagerId, result.ContractId, LanguageExtension.i18n(INVALID_EMAIL_MESSAGE));
                                    continue;
                                }

                                try
                                {
                                    // History is written only after SendMail returns. If sending
                                    // throws a non-interrupting exception, no send history is
                                    // saved and an error-history row with the exception message is
                                    // written instead.
                                    _emailService.SendMail(address.Email, subject, body);
                                    _emailService.Save(address, currentDate, emailManagerId, result.ContractId);
                                }
                                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                                {
                                    string cardDescription = !string.IsNullOrWhiteSpace(result.CardName) ? result.CardName : result.CardCode;
                                    Logger.Error($"Falha ao enviar e-mail para [{address.Email}] vinculado ao PN {cardDescription}. {ex.Message}", ex);
                                    SaveErrorHist(address, emailManagerId, result.ContractId, ex.Message);
                                }
                            }

                            // The "sent" Debug line is logged whenever at least one address
                            // exists, even if every address was invalid or failed.
                            if (addresses.IsEmpty()) Logger.Debug($"Nenhum e-mail encontrado referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                            else Logger.Debug($"E-mail(s) enviado(s) referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                        }
                        catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                        {
                            LogContractError(result.ContractId, emailManager, ex);
                        }
                    }
                }
                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                {
                    LogEmailManagerError(emailManager, PROCESS_DATE_END, ex);
                }
            }
            Logger.Debug("Fim do processo para envio de e-mail conforme data final do contrato.");
        }

        /// <summary>
        /// Line-anniversary alerts use the same three-level error handling as the contract-end
        /// process. The query returns contract lines, which are grouped so that each contract gets
        /// one message.
        /// </summary>
        private void SendEmailsByBirthdayDate(IEnumerable<EmailManager> emailManagers)
        {
            int emailManagerId = 0;
            if (emailManagers.Any())
                Logger.Debug("Executando processo para envio de e-mail conforme aniversário da linha do contrato.");

            foreach (var emailManager in emailManagers)
            {
                try
                {
                    List<EmailManagerContractLineResult> lines = GetEmailManagerResultByBirthdayDate(emailManager);
                    emailManagerId = emailManager.Id;
                    // GroupBy yields groups in the order of each key's first appearance. Only the
                    // first line of each group supplies addresses, tags and body: if three lines
                    // of one contract match, one message is built from the first of them.
                    var linesGroup = lines.GroupBy(c => c.ContractId);
                    if (lines.IsEmpty()) Logger.Debug("Nenhum contrato encontrado.");

                    foreach (var lineGroup in linesGroup)
                    {
                        try
                        {
                            // FirstOrDefault cannot yield null here, because every group holds at
                            // least one element.
                            var result = lineGroup.FirstOrDefault();
                            List<EmailManagerEmailResult> addresses = GetEmailAddresses(emailManager, result);
                            string subject = GetCustomSubjectToEmailsByBirthdayDate(emailManager, result);
                            string customMessage = GetCustomMessageToEmailsByBirthdayDate(emailManager, result);
                            // The line overload of GetHtmlBody fixes the label to "Aniversário da
                            // Linha do Item".
                            string body = GetHtmlBody(result, customMessage);
                            var currentDate = _iDataBaseHelperRepository.GetServerDate();
                            foreach (var address in addresses)
                            {
                                if (!_emailService.IsEmail(address.Email))
                                {
                                    string cardDescription = !string.IsNullOrWhiteSpace(result.CardName) ? result.CardName : result.CardCode;
                                    Logger.Debug($"O e-mail {address.Email} vinculado ao PN {cardDescription} está inválido e precisa ser ajustado no cadastro.");
                                    SaveErrorHist(address, emailManagerId, result.ContractId, LanguageExtension.i18n(INVALID_EMAIL_MESSAGE));
                                    continue;
                                }

                                try
                                {
                                    _emailService.SendMail(address.Email, subject, body);
                                    _emailService.Save(address, currentDate, emailManagerId, result.ContractId);
                                }
                                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                                {
                                    string cardDescription = !string.IsNullOrWhiteSpace(result.CardName) ? result.CardName : result.CardCode;
                                    Logger.Error($"Falha ao enviar e-mail para [{address.Email}] vinculado ao PN {cardDescription}. {ex.Message}", ex);
                                    SaveErrorHist(address, emailManagerId, result.ContractId, ex.Message);
                                }
                            }

                            if (addresses.IsEmpty()) Logger.Debug($"Nenhum e-mail encontrado referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                            else Logger.Debug($"E-mail(s) enviado(s) referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                        }
                        catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                        {
                            // Uses the group key rather than result, so the contract id is
                            // available for the log even if the failure came before result was
                            // assigned.
                            LogContractError(lineGroup.Key, emailManager, ex);
                        }
                    }
                }
                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                {
                    LogEmailManagerError(emailManager, PROCESS_BIRTHDAY_DATE, ex);
                }
            }
            Logger.Debug("Fim do processo para envio de e-mail conforme aniversário da linha do contrato.");
        }

        /// <summary>
        /// Installment alerts reuse the contract-result helpers. The DateEnd-named subject and
        /// message helpers only apply EmailManagerContractResult.ReplaceTags. Each address goes
        /// through the contract overload of SendMailAndSaveHist, which does not call IsEmail, so a
        /// bad address shows up only as a send failure.
        /// </summary>
        private void SendEmailsByInstallmentNotReleased(IEnumerable<EmailManager> emailManagers)
        {
            if (emailManagers.Any())
                Logger.Debug("Executando processo para envio de e-mail conforme parcelas não liberadas.");

            foreach (var emailManager in emailManagers)
            {
                try
                {
                    // The query method has already reduced this list to one row per contract.
                    List<EmailManagerContractResult> contracts = GetEmailManagerResultByInstallmentNotReleased(emailManager);
                    if (contracts.IsEmpty()) Logger.Debug("Nenhum contrato com parcela não liberada encontrado.");

                    foreach (var result in contracts)
                    {
                        try
                        {
                            List<EmailManagerEmailResult> addresses = GetEmailAddresses(emailManager, result);
                            string subject = GetCustomSubjectToEmailsByDateEnd(emailManager, result);
                            string customMessage = GetCustomMessageToEmailsByDateEnd(emailManager, result);
                            string body = GetHtmlBody(result, customMessage, "Parcelas não liberadas");

                            foreach (var address in addresses)
                            {
                                // Each address's failures are contained inside
                                // SendMailAndSaveHist, so one bad recipient does not stop the
                                // others.
                                SendMailAndSaveHist(address, subject, body, emailManager.Id, result);
                            }

                            if (addresses.IsEmpty()) Logger.Debug($"Nenhum e-mail encontrado referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                            else Logger.Debug($"E-mail(s) enviado(s) referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                        }
                        catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                        {
                            LogContractError(result.ContractId, emailManager, ex);
                        }
                    }
                }
                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                {
                    LogEmailManagerError(emailManager, PROCESS_INSTALLMENT_NOT_RELEASED, ex);
                }
            }
            Logger.Debug("Fim do processo para envio de e-mail conforme parcelas não liberadas.");
        }

        /// <summary>
        /// Status-change alerts send one message per unsent status-change row, so a contract whose
        /// status changed twice since the last run gets two messages.
        /// </summary>
        private void SendEmailsByContractStatusChange(IEnumerable<EmailManager> emailManagers)
        {
            if (emailManagers.Any())
                Logger.Debug("Executando processo para envio de e-mail conforme alteração de status de contrato.");

            foreach (var emailManager in emailManagers)
            {
                try
                {
                    // Returns only changes with no history row for this template, ordered by
                    // change date and then change id.
                    List<EmailManagerContractStatusResult> statusChanges = GetEmailManagerResultByContractStatusChange(emailManager);
                    if (statusChanges.IsEmpty()) Logger.Debug("Nenhuma alteração de status de contrato pendente de envio encontrada.");

                    foreach (var result in statusChanges)
                    {
                        try
                        {
                            List<EmailManagerEmailResult> addresses = GetEmailAddresses(emailManager, result);
                            string subject = GetCustomSubjectToEmailsByContractStatusChange(emailManager, result);
                            string customMessage = GetCustomMessageToEmailsByContractStatusChange(emailManager, result);
                            // The status overload of GetHtmlBody fixes the label to "Alteração de
                            // Status de Contrato".
                            string body = GetHtmlBody(result, customMessage);

                            foreach (var address in addresses)
                            {
                                // This overload always writes a history row carrying the
                                // status-change id. The error message is empty after a successful
                                // send and holds the failure text otherwise.
                                SendMailAndSaveHist(address, subject, body, emailManager.Id, result);
                            }

                            if (addresses.IsEmpty()) Logger.Debug($"Nenhum e-mail encontrado referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                            else Logger.Debug($"E-mail(s) enviado(s) referente a alteração de status do contrato [{result.ContractId}]-[{result.CardCode}] para [{result.ContractStatus}].");
                        }
                        catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                        {
                            LogContractError(result.ContractId, emailManager, ex);
                        }
                    }
                }
                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                {
                    LogEmailManagerError(emailManager, PROCESS_CONTRACT_STATUS_CHANGE, ex);
                }
            }
            Logger.Debug("Fim do processo para envio de e-mail conforme alteração de status de contrato.");
        }

        /// <summary>
        /// Measurement alerts send one message per pending measurement. Several measurements of one
        /// contract produce separate messages, which go out in contract and measurement id order.
        /// </summary>
        private void SendEmailsByMeasurementPendingApproval(IEnumerable<EmailManager> emailManagers)
        {
            if (emailManagers.Any())
                Logger.Debug("Executando processo para envio de e-mail conforme medições pendentes de aprovação.");

            foreach (var emailManager in emailManagers)
            {
                try
                {
                    // Measurements already in this template's send history are filtered out before
                    // this list is returned.
                    List<EmailManagerMeasurementResult> measurements = GetEmailManagerResultByMeasurementPendingApproval(emailManager);
                    if (measurements.IsEmpty()) Logger.Debug("Nenhum contrato com medição pendente de aprovação encontrado.");

                    foreach (var result in measurements)
                    {
                        try
                        {
                            List<EmailManagerEmailResult> addresses = GetEmailAddresses(emailManager, result);
                            string subject = GetCustomSubjectToEmailsByMeasurementPendingApproval(emailManager, result);
                            string customMessage = GetCustomMessageToEmailsByMeasurementPendingApproval(emailManager, result);
                            string body = GetHtmlBody(result, customMessage);

                            foreach (var address in addresses)
                            {
                                // The measurement overload checks the address, sends, and on
                                // success stores history with the measurement id. That id is what
                                // GetMeasurementsAlreadySent reads back on later runs.
                                SendMailAndSaveHist(address, subject, body, emailManager.Id, result);
                            }

                            if (addresses.IsEmpty()) Logger.Debug($"Nenhum e-mail encontrado referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                            else Logger.Debug($"E-mail(s) enviado(s) referente a medição [{result.MeasurementId}] pendente de aprovação do contrato [{result.ContractId}]-[{result.CardCode}].");
                        }
                        catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                        {
                            LogContractError(result.ContractId, emailManager, ex);
                        }
                    }
                }
                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                {
                    LogEmailManagerError(emailManager, PROCESS_MEASUREMENT_PENDING_APPROVAL, ex);
                }
            }
            Logger.Debug("Fim do processo para envio de e-mail conforme medições pendentes de aprovação.");
        }

        /// <summary>
        /// Retention alerts mirror the measurement process, keyed by GuaranteePaymentId instead of
        /// MeasurementId.
        /// </summary>
        private void SendEmailsByGuaranteePaymentPendingApproval(IEnumerable<EmailManager> emailManagers)
        {
            if (emailManagers.Any())
                Logger.Debug("Executando processo para envio de e-mail conforme retenções pendentes de aprovação.");

            foreach (var emailManager in emailManagers)
            {
                try
                {
                    List<EmailManagerGuaranteePaymentResult> guaranteePayments = GetEmailManagerResultByGuaranteePaymentPendingApproval(emailManager);
                    if (guaranteePayments.IsEmpty()) Logger.Debug("Nenhum contrato com retenção pendente de aprovação encontrado.");

                    foreach (var result in guaranteePayments)
                    {
                        try
                        {
                            List<EmailManagerEmailResult> addresses = GetEmailAddresses(emailManager, result);
                            string subject = GetCustomSubjectToEmailsByGuaranteePaymentPendingApproval(emailManager, result);
                            string customMessage = GetCustomMessageToEmailsByGuaranteePaymentPendingApproval(emailManager, result);
                            string body = GetHtmlBody(result, customMessage);

                            foreach (var address in addresses)
                            {
                                // On success, history rows store the retention id, which is what
                                // GetGuaranteePaymentsAlreadySent reads back on later runs.
                                SendMailAndSaveHist(address, subject, body, emailManager.Id, result);
                            }

                            if (addresses.IsEmpty()) Logger.Debug($"Nenhum e-mail encontrado referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                            else Logger.Debug($"E-mail(s) enviado(s) referente a retenção [{result.GuaranteePaymentId}] pendente de aprovação do contrato [{result.ContractId}]-[{result.CardCode}].");
                        }
                        catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                        {
                            LogContractError(result.ContractId, emailManager, ex);
                        }
                    }
                }
                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                {
                    LogEmailManagerError(emailManager, PROCESS_GUARANTEE_PAYMENT_PENDING_APPROVAL, ex);
                }
            }
            Logger.Debug("Fim do processo para envio de e-mail conforme retenções pendentes de aprovação.");
        }

        /// <summary>
        /// Readjustment alerts group overdue, unreadjusted contract lines by contract into one
        /// message that lists every line of the group in an HTML table.
        /// </summary>
        private void SendEmailsByContractNotReadjusted(IEnumerable<EmailManager> emailManagers)
        {
            if (emailManagers.Any())
                Logger.Debug("Executando processo para envio de e-mail conforme contratos não reajustados.");

            foreach (var emailManager in emailManagers)
            {
                try
                {
                    // Lines already in this template's history are removed by the query method. A
                    // contract whose lines were all notified earlier therefore produces no group.
                    List<EmailManagerReadjustmentResult> readjustments = GetEmailManagerResultByContractNotReadjusted(emailManager);
                    if (readjustments.IsEmpty()) Logger.Debug("Nenhum contrato com reajuste não realizado encontrado.");

                    // The SQL orders rows by contract and then line, and GroupBy keeps that order
                    // inside each group, so the table rows appear by line id.
                    var readjustmentsByContract = readjustments.GroupBy(c => c.ContractId);
                    foreach (var readjustmentsByContractGroup in readjustmentsByContract)
                    {
                        try
                        {
                            // Materialized once because the group is read several times: First for
                            // contract data, the table builder, and the history save.
                            var contractReadjustments = readjustmentsByContractGroup.ToList();
                            var result = contractReadjustments.First();
                            List<EmailManagerEmailResult> addresses = GetEmailAddresses(emailManager, result);
                            string subject = GetCustomSubjectToEmailsByContractNotReadjusted(emailManager, result);
                            string customMessage = GetCustomMessageToEmailsByContractNotReadjusted(emailManager, result);
                            // Subject and message tags come from the first line only, so
                            // line-specific tags such as the item code show that line's values;
                            // the table lists all lines.
                            string tableItemsHtml = GetTableItemsHtml(contractReadjustments);
                            // The table HTML is appended after the tag-filled custom message, and
                            // the combined text goes into the message part of the standard body.
                            string body = GetHtmlBody(result, customMessage + tableItemsHtml);

                            foreach (var address in addresses)
                            {
                                // Passes the whole group, so one send is followed by one history
                                // row per line.
                                SendMailAndSaveHist(address, subject, body, emailManager.Id, contractReadjustments);
                            }

                            if (addresses.IsEmpty()) Logger.Debug($"Nenhum e-mail encontrado referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                            else Logger.Debug($"E-mail(s) enviado(s) referente ao reajuste não realizado do contrato [{result.ContractId}]-[{result.CardCode}].");
                        }
                        catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                        {
                            // The group key keeps the contract id available for the log even when
                            // result was never assigned.
                            LogContractError(readjustmentsByContractGroup.Key, emailManager, ex);
                        }
                    }
                }
                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                {
                    LogEmailManagerError(emailManager, PROCESS_CONTRACT_NOT_READJUSTED, ex);
                }
            }
            Logger.Debug("Fim do processo para envio de e-mail conforme contratos não reajustados.");
        }

        /// <summary>
        /// Custom-script alerts take their contracts from the ids returned by the template's own
        /// script. A template whose script fails or returns no ids is skipped with a Debug line,
        /// because the result method turns script errors into an empty list.
        /// </summary>
        private void SendEmailsByCustomQuery(IEnumerable<EmailManager> emailManagers)
        {
            if (emailManagers.Any())
                Logger.Debug("Executando processo para envio de e-mail conforme script personalizado.");

            foreach (var emailManager in emailManagers)
            {
                try
                {
                    List<EmailManagerContractResult> contracts = GetEmailManagerResultByCustomQuery(emailManager);
                    if (contracts.IsEmpty())
                    {
                        Logger.Debug($"Nenhum contrato encontrado para o script personalizado do template de e-mail [{emailManager.Id}]-[{emailManager.Description}].");
                        continue;
                    }

                    foreach (var result in contracts)
                    {
                        try
                        {
                            List<EmailManagerEmailResult> addresses = GetEmailAddresses(emailManager, result);
                            // Subject and message use the generic contract tag replacement, the
                            // same as contract-end alerts.
                            string subject = GetCustomSubjectToEmailsByDateEnd(emailManager, result);
                            string customMessage = GetCustomMessageToEmailsByDateEnd(emailManager, result);
                            string body = GetHtmlBody(result, customMessage, CUSTOM_QUERY_EMAIL_TYPE);

                            foreach (var address in addresses)
                            {
                                // Addresses are validated here before reaching the contract
                                // overload of SendMailAndSaveHist, which does not check them
                                // itself. Rejected ones are logged at Error level and stored as
                                // error history.
                                if (!_emailService.IsEmail(address.Email))
                                {
                                    Logger.Error($"E-mail [{address.Email}] inválido referente ao contrato [{result.ContractId}]-[{result.CardCode}]. Envio não realizado.");
                                    SaveErrorHist(address, emailManager.Id, result.ContractId, LanguageExtension.i18n(INVALID_EMAIL_MESSAGE));
                                    continue;
                                }

                                SendMailAndSaveHist(address, subject, body, emailManager.Id, result);
                            }

                            // Only the no-address case is logged; this process writes no
                            // per-contract success line.
                            if (addresses.IsEmpty()) Logger.Debug($"Nenhum e-mail encontrado referente ao contrato [{result.ContractId}]-[{result.CardCode}].");
                        }
                        catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                        {
                            LogContractError(result.ContractId, emailManager, ex);
                        }
                    }
                }
                catch (Exception ex) when (!IsSendInterruptedFailure(ex))
                {
                    LogEmailManagerError(emailManager, PROCESS_CUSTOM_QUERY, ex);
                }
            }
            Logger.Debug("Fim do processo para envio de e-mail conforme script personalizado.");
        }

        /// <summary>
        /// Builds the template-level failure text, naming the template id, its description and the
        /// process description, and stating that the other templates continue. It is static and
        /// needs no instance.
        /// </summary>
        public static string GetEmailManagerErrorMessage(int emailManagerId, string emailManagerDescription, string processDescription)
        {
            return $"Falha ao processar o template de e-mail [{emailManagerId}]-[{emailManagerDescription}] referente a {processDescription}. Os demais templates continuarão sendo processados.";
        }

        /// <summary>
        /// Logs at Error level with the exception attached, so log4net records the stack trace
        /// together with the message.
        /// </summary>
        private void LogEmailManagerError(EmailManager emailManager, string processDescription, Exception exception)
        {
            Logger.Error(GetEmailManagerErrorMessage(emailManager.Id, emailManager.Description, processDescription), exception);
        }

        /// <summary>
        /// Contract-level counterpart: names the contract id and the template, and states that the
        /// other contracts continue.
        /// </summary>
        public static string GetContractErrorMessage(int contractId, int emailManagerId, string emailManagerDescription)
        {
            return $"Falha ao processar o contrato [{contractId}] do template de e-mail [{emailManagerId}]-[{emailManagerDescription}]. Os demais contratos continuarão sendo processados.";
        }

        private void LogContractError(int contractId, EmailManager emailManager, Exception exception)
        {
            Logger.Error(GetContractErrorMessage(contractId, emailManager.Id, emailManager.Description), exception);
        }

        /// <summary>
        /// Status-change overload. Unlike the other overloads, it always saves history through Save
        /// with the status id and the change id. When no send happened, it passes the
        /// invalid-address text or the exception message as errorMessage. An interrupting exception
        /// escapes before the save.
        /// </summary>
        private void SendMailAndSaveHist(EmailManagerEmailResult emailResult, string subject, string body, int emailManagerId, EmailManagerContractStatusResult statusResult)
        {
            // Empty means the send succeeded; any text marks the history row as a failed attempt.
            string errorMessage = string.Empty;

            try
            {
                if (!_emailService.IsEmail(emailResult.Email))
                {
                    Logger.Error($"E-mail [{emailResult.Email}] inválido referente ao contrato [{statusResult.ContractId}]-[{statusResult.CardCode}]. Envio não realizado.");
                    errorMessage = LanguageExtension.i18n(INVALID_EMAIL_MESSAGE);
                }
                else _emailService.SendMail(emailResult.Email, subject, body);
            }
            catch (Exception ex) when (!IsSendInterruptedFailure(ex))
            {
                Logger.Error($"Falha ao enviar e-mail para [{emailResult.Email}] referente ao contrato [{statusResult.ContractId}]-[{statusResult.CardCode}]. {ex.Message}", ex);
                errorMessage = ex.Message;
            }

            // The date is read after the send attempt. If this read or Save throws, nothing here
            // catches it, and the exception reaches the caller's per-change handler.
            var date = _iDataBaseHelperRepository.GetServerDate();
            _emailService.Save(emailResult, date, emailManagerId, statusResult.ContractId, statusResult.ContractStatusId, statusResult.ContractStatusChangeId, errorMessage);
        }

        /// <summary>
        /// Plain contract overload, used by installment and custom-script alerts. It sends, then
        /// saves history with only the contract id. Any non-interrupting failure in sending,
        /// reading the date or saving is logged and turned into an error-history row.
        /// </summary>
        private void SendMailAndSaveHist(EmailManagerEmailResult emailResult, string subject, string body, int emailManagerId, EmailManagerContractResult contractResult)
        {
            try
            {
                _emailService.SendMail(emailResult.Email, subject, body);
                var date = _iDataBaseHelperRepository.GetServerDate();
                _emailService.Save(emailResult, date, emailManagerId, contractResult.ContractId);
            }
            catch (Exception ex) when (!IsSendInterruptedFailure(ex))
            {
                Logger.Error($"Falha ao enviar e-mail para [{emailResult.Email}] referente ao contrato [{contractResult.ContractId}]-[{contractResult.CardCode}]. {ex.Message}", ex);
                SaveErrorHist(emailResult, emailManagerId, contractResult.ContractId, ex.Message);
            }
        }

        /// <summary>
        /// Writes an error-history row tied to the address. It runs inside catch blocks, so its own
        /// failures of any type are only logged and never rethrown.
        /// </summary>
        private void SaveErrorHist(EmailManagerEmailResult emailResult, int emailManagerId, int contractId, string message)
        {
            try
            {
                var date = _iDataBaseHelperRepository.GetServerDate();
                _emailService.SaveError(emailResult, date, emailManagerId, contractId, message);
            }
            catch (Exception ex)
            {
                Logger.Error($"Falha ao gravar o log de erro do template de e-mail [{emailManagerId}]. {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Variant without an address, used when a custom script fails. The caller passes contract
        /// id 0 because no contract is involved.
        /// </summary>
        private void SaveErrorHist(int emailManagerId, int contractId, string message)
        {
            try
            {
                var date = _iDataBaseHelperRepository.GetServerDate();
                _emailService.SaveError(date, emailManagerId, contractId, message);
            }
            catch (Exception ex)
            {
                Logger.Error($"Falha ao gravar o log de erro do template de e-mail [{emailManagerId}]. {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Measurement overload. It validates the address and returns early after writing error
        /// history when the address is invalid. Only a successful send reaches SaveMeasurementHist,
        /// so the measurement id is recorded only then.
        /// </summary>
        private void SendMailAndSaveHist(EmailManagerEmailResult emailResult, string subject, string body, int emailManagerId, EmailManagerMeasurementResult measurementResult)
        {
            try
            {
                if (!_emailService.IsEmail(emailResult.Email))
                {
                    Logger.Error($"E-mail [{emailResult.Email}] inválido referente ao contrato [{measurementResult.ContractId}]-[{measurementResult.CardCode}]. Envio não realizado.");
                    SaveErrorHist(emailResult, emailManagerId, measurementResult.ContractId, LanguageExtension.i18n(INVALID_EMAIL_MESSAGE));
                    return;
                }

                _emailService.SendMail(emailResult.Email, subject, body);
                var date = _iDataBaseHelperRepository.GetServerDate();
                _emailService.SaveMeasurementHist(emailResult, date, emailManagerId, measurementResult.ContractId, measurementResult.MeasurementId);
            }
            catch (Exception ex) when (!IsSendInterruptedFailure(ex))
            {
                Logger.Error($"Falha ao enviar e-mail para [{emailResult.Email}] referente a medição [{measurementResult.MeasurementId}] do contrato [{measurementResult.ContractId}]-[{measurementResult.CardCode}]. {ex.Message}", ex);
                SaveErrorHist(emailResult, emailManagerId, measurementResult.ContractId, ex.Message);
            }
        }

        /// <summary>
        /// Retention overload with the same shape as the measurement one. Only a successful send
        /// records the retention id through SaveGuaranteePaymentHist.
        /// </summary>
        private void SendMailAndSaveHist(EmailManagerEmailResult emailResult, string subject, string body, int emailManagerId, EmailManagerGuaranteePaymentResult guaranteePaymentResult)
        {
            try
            {
                if (!_emailService.IsEmail(emailResult.Email))
                {
                    Logger.Error($"E-mail [{emailResult.Email}] inválido referente ao contrato [{guaranteePaymentResult.ContractId}]-[{guaranteePaymentResult.CardCode}]. Envio não realizado.");
                    SaveErrorHist(emailResult, emailManagerId, guaranteePaymentResult.ContractId, LanguageExtension.i18n(INVALID_EMAIL_MESSAGE));
                    return;
                }

                _emailService.SendMail(emailResult.Email, subject, body);
                var date = _iDataBaseHelperRepository.GetServerDate();
                _emailService.SaveGuaranteePaymentHist(emailResult, date, emailManagerId, guaranteePaymentResult.ContractId, guaranteePaymentResult.GuaranteePaymentId);
            }
            catch (Exception ex) when (!IsSendInterruptedFailure(ex))
            {
                Logger.Error($"Falha ao enviar e-mail para [{emailResult.Email}] referente a retenção [{guaranteePaymentResult.GuaranteePaymentId}] do contrato [{guaranteePaymentResult.ContractId}]-[{guaranteePaymentResult.CardCode}]. {ex.Message}", ex);
                SaveErrorHist(emailResult, emailManagerId, guaranteePaymentResult.ContractId, ex.Message);
            }
        }

        /// <summary>
        /// Readjustment overload. Contract id and card code come from the first line, since all
        /// lines in the list share one contract after grouping; an empty list would throw at First.
        /// </summary>
        private void SendMailAndSaveHist(EmailManagerEmailResult emailResult, string subject, string body, int emailManagerId, List<EmailManagerReadjustmentResult> readjustmentResults)
        {
            var contractId = readjustmentResults.First().ContractId;
            var contractCardCode = readjustmentResults.First().CardCode;

            try
            {
                if (!_emailService.IsEmail(emailResult.Email))
                {
                    Logger.Error($"E-mail [{emailResult.Email}] inválido referente ao contrato [{contractId}]-[{contractCardCode}]. Envio não realizado.");
                    SaveErrorHist(emailResult, emailManagerId, contractId, LanguageExtension.i18n(INVALID_EMAIL_MESSAGE));
                    return;
                }

                _emailService.SendMail(emailResult.Email, subject, body);
                var date = _iDataBaseHelperRepository.GetServerDate();
                // Writes one history row per line with the same timestamp; these line ids are what
                // GetReadjustmentLinesAlreadySent later excludes. If a save throws, the remaining
                // lines get no history row and the catch writes one contract-level error row.
                foreach (var readjustmentResult in readjustmentResults)
                {
                    _emailService.SaveReadjustmentHist(emailResult, date, emailManagerId, contractId, readjustmentResult.ContractLineId);
                }
            }
            catch (Exception ex) when (!IsSendInterruptedFailure(ex))
            {
                Logger.Error($"Falha ao enviar e-mail para [{emailResult.Email}] referente ao reajuste não realizado do contrato [{contractId}]-[{contractCardCode}]. {ex.Message}", ex);
                SaveErrorHist(emailResult, emailManagerId, contractId, ex.Message);
            }
        }

        /// <summary>
        /// Builds the header fields for the service's body template. The card text is always
        /// "CardCode - CardName", even when the name is empty. The company id is zero-padded to
        /// four digits, with " - CompanyName" only when a name exists: company 7 named Matriz gives
        /// "0007 - Matriz", and a blank name gives "0007".
        /// </summary>
        private string GetHtmlBody(EmailManagerContractResult contractResult, string customMessage, string tipoEmail = "Fim do Contrato")
        {
            // The body date is the repository's server date formatted dd/MM/yyyy, not a date from
            // the alert window.
            var currentDate = _iDataBaseHelperRepository.GetServerDate();
            string ccardDescription = contractResult.CardCode + " - " + contractResult.CardName;
            string companyDescription = string.IsNullOrWhiteSpace(contractResult.CompanyName) ? contractResult.CompanyId.ToString("0000") : $"{contractResult.CompanyId:0000} - {contractResult.CompanyName}";
            return _emailService.GetHtmlBody(tipoEmail, contractResult.ContractId.ToString(), ccardDescription, companyDescription, currentDate.ToString(DATE_TEMPLATE_FORMAT), customMessage);
        }

        /// <summary>
        /// Same construction as the contract overload, with the status-change label fixed. The
        /// measurement, line, retention and readjustment overloads below follow the same pattern
        /// with their own labels.
        /// </summary>
        private string GetHtmlBody(EmailManagerContractStatusResult statusResult, string customMessage)
        {
            var currentDate = _iDataBaseHelperRepository.GetServerDate();
            string ccardDescription = statusResult.CardCode + " - " + statusResult.CardName;
            string tipoEmail = "Alteração de Status de Contrato";
            string companyDescription = string.IsNullOrWhiteSpace(statusResult.CompanyName) ? statusResult.CompanyId.ToString("0000") : $"{statusResult.CompanyId:0000} - {statusResult.CompanyName}";
            return _emailService.GetHtmlBody(tipoEmail, statusResult.ContractId.ToString(), ccardDescription, companyDescription, currentDate.ToString(DATE_TEMPLATE_FORMAT), customMessage);
        }

        private string GetHtmlBody(EmailManagerMeasurementResult measurementResult, string customMessage)
        {
            var currentDate = _iDataBaseHelperRepository.GetServerDate();
            string ccardDescription = measurementResult.CardCode + " - " + measurementResult.CardName;
            string tipoEmail = "Medições pendentes de autorização";
            string companyDescription = string.IsNullOrWhiteSpace(measurementResult.CompanyName) ? measurementResult.CompanyId.ToString("0000") : $"{measurementResult.CompanyId:0000} - {measurementResult.CompanyName}";
            return _emailService.GetHtmlBody(tipoEmail, measurementResult.ContractId.ToString(), ccardDescription, companyDescription, currentDate.ToString(DATE_TEMPLATE_FORMAT), customMessage);
        }

        private string GetHtmlBody(EmailManagerContractLineResult lineResult, string customMessage)
        {
            var currentDate = _iDataBaseHelperRepository.GetServerDate();
            string ccardDescription = lineResult.CardCode + " - " + lineResult.CardName;
            string tipoEmail = "Aniversário da Linha do Item";
            string companyDescription = string.IsNullOrWhiteSpace(lineResult.CompanyName) ? lineResult.CompanyId.ToString("0000") : $"{lineResult.CompanyId:0000} - {lineResult.CompanyName}";
            return _emailService.GetHtmlBody(tipoEmail, lineResult.ContractId.ToString(), ccardDescription, companyDescription, currentDate.ToString(DATE_TEMPLATE_FORMAT), customMessage);
        }

        private string GetHtmlBody(EmailManagerGuaranteePaymentResult guaranteePaymentResult, string customMessage)
        {
            var currentDate = _iDataBaseHelperRepository.GetServerDate();
            string cardDescription = guaranteePaymentResult.CardCode + " - " + guaranteePaymentResult.CardName;
            string tipoEmail = "Retenções pendentes de autorização";
            string companyDescription = string.IsNullOrWhiteSpace(guaranteePaymentResult.CompanyName) ? guaranteePaymentResult.CompanyId.ToString("0000") : $"{guaranteePaymentResult.CompanyId:0000} - {guaranteePaymentResult.CompanyName}";
            return _emailService.GetHtmlBody(tipoEmail, guaranteePaymentResult.ContractId.ToString(), cardDescription, companyDescription, currentDate.ToString(DATE_TEMPLATE_FORMAT), customMessage);
        }

        private string GetHtmlBody(EmailManagerReadjustmentResult readjustmentResult, string customMessage)
        {
            var currentDate = _iDataBaseHelperRepository.GetServerDate();
            string cardDescription = readjustmentResult.CardCode + " - " + readjustmentResult.CardName;
            string tipoEmail = "Contratos não reajustados";
            string companyDescription = string.IsNullOrWhiteSpace(readjustmentResult.CompanyName) ? readjustmentResult.CompanyId.ToString("0000") : $"{readjustmentResult.CompanyId:0000} - {readjustmentResult.CompanyName}";
            return _emailService.GetHtmlBody(tipoEmail, readjustmentResult.ContractId.ToString(), cardDescription, companyDescription, currentDate.ToString(DATE_TEMPLATE_FORMAT), customMessage);
        }

        /// <summary>
        /// Contract-result tag filling is delegated to EmailManagerContractResult.ReplaceTags.
        /// Contract-end, installment and custom-script alerts all call these two helpers.
        /// </summary>
        private string GetCustomSubjectToEmailsByDateEnd(EmailManager emailManager, EmailManagerContractResult contractResult)
        {
            return contractResult.ReplaceTags(emailManager.CustomSubject);
        }

        private string GetCustomMessageToEmailsByDateEnd(EmailManager emailManager, EmailManagerContractResult contractResult)
        {
            return contractResult.ReplaceTags(emailManager.CustomMessage);
        }

        /// <summary>
        /// Subject and message of status-change alerts share one replacement routine, so a tag
        /// behaves the same in both.
        /// </summary>
        private string GetCustomSubjectToEmailsByContractStatusChange(EmailManager emailManager, EmailManagerContractStatusResult statusResult)
        {
            return ReplaceTagsToEmailsByContractStatusChange(emailManager.CustomSubject, statusResult);
        }

        private string GetCustomMessageToEmailsByContractStatusChange(EmailManager emailManager, EmailManagerContractStatusResult statusResult)
        {
            return ReplaceTagsToEmailsByContractStatusChange(emailManager.CustomMessage, statusResult);
        }

        /// <summary>
        /// Replaces each FieldsName constant wrapped in square brackets with the result's value;
        /// tags not listed stay in the text as written. string.Replace treats a null replacement as
        /// empty, so a missing value removes its tag. A null template throws instead, and the
        /// caller handles that as a contract error.
        /// </summary>
        private string ReplaceTagsToEmailsByContractStatusChange(string template, EmailManagerContractStatusResult statusResult)
        {
            return template.Replace($"[{EmailManagerContractStatusResult.FieldsName.ContractId}]", statusResult.ContractId.ToString())
                .Replace($"[{EmailManagerContractStatusResult.FieldsName.AlternativeNumber}]", statusResult.AlternativeNumber)
                .Replace($"[{EmailManagerContractStatusResult.FieldsName.CardCode}]", statusResult.CardCode)
                .Replace($"[{EmailManagerContractStatusResult.FieldsName.CardName}]", statusResult.CardName)
                .Replace($"[{EmailManagerContractStatusResult.FieldsName.DateStart}]", statusResult.DateStart)
                .Replace($"[{EmailManagerContractStatusResult.FieldsName.DateEnd}]", statusResult.DateEnd)
                .Replace($"[{EmailManagerContractStatusResult.FieldsName.ContractStatus}]", statusResult.ContractStatus)
                .Replace($"[{EmailManagerContractStatusResult.FieldsName.PreviousContractStatus}]", statusResult.PreviousContractStatus)
                .Replace($"[{EmailManagerContractStatusResult.FieldsName.StatusChangeDate}]", statusResult.StatusChangeDate);
        }

        private string GetCustomSubjectToEmailsByMeasurementPendingApproval(EmailManager emailManager, EmailManagerMeasurementResult measurementResult)
        {
            return ReplaceTagsToEmailsByMeasurementPendingApproval(emailManager.CustomSubject, measurementResult);
        }

        private string GetCustomMessageToEmailsByMeasurementPendingApproval(EmailManager emailManager, EmailManagerMeasurementResult measurementResult)
        {
            return ReplaceTagsToEmailsByMeasurementPendingApproval(emailManager.CustomMessage, measurementResult);
        }

        /// <summary>
        /// Adds measurement id, sequence number and creation date (dd/MM/yyyy) to the common
        /// contract tags; company tags are not replaced here.
        /// </summary>
        private string ReplaceTagsToEmailsByMeasurementPendingApproval(string template, EmailManagerMeasurementResult measurementResult)
        {
            return template.Replace($"[{EmailManagerMeasurementResult.FieldsName.ContractId}]", measurementResult.ContractId.ToString())
                .Replace($"[{EmailManagerMeasurementResult.FieldsName.AlternativeNumber}]", measurementResult.AlternativeNumber)
                .Replace($"[{EmailManagerMeasurementResult.FieldsName.CardCode}]", measurementResult.CardCode)
                .Replace($"[{EmailManagerMeasurementResult.FieldsName.CardName}]", measurementResult.CardName)
                .Replace($"[{EmailManagerMeasurementResult.FieldsName.DateStart}]", measurementResult.DateStart)
                .Replace($"[{EmailManagerMeasurementResult.FieldsName.DateEnd}]", measurementResult.DateEnd)
                .Replace($"[{EmailManagerMeasurementResult.FieldsName.MeasurementId}]", measurementResult.MeasurementId.ToString())
                .Replace($"[{EmailManagerMeasurementResult.FieldsName.MeasurementNumber}]", measurementResult.MeasurementNumber.ToString())
                .Replace($"[{EmailManagerMeasurementResult.FieldsName.MeasurementCreateDate}]", measurementResult.MeasurementCreateDate.ToString(DATE_TEMPLATE_FORMAT));
        }

        private string GetCustomSubjectToEmailsByGuaranteePaymentPendingApproval(EmailManager emailManager, EmailManagerGuaranteePaymentResult guaranteePaymentResult)
        {
            return ReplaceTagsToEmailsByGuaranteePaymentPendingApproval(emailManager.CustomSubject, guaranteePaymentResult);
        }

        private string GetCustomMessageToEmailsByGuaranteePaymentPendingApproval(EmailManager emailManager, EmailManagerGuaranteePaymentResult guaranteePaymentResult)
        {
            return ReplaceTagsToEmailsByGuaranteePaymentPendingApproval(emailManager.CustomMessage, guaranteePaymentResult);
        }

        /// <summary>
        /// Retention tags format the total with N2 and the creation date with dd/MM/yyyy, alongside
        /// the common contract tags.
        /// </summary>
        private string ReplaceTagsToEmailsByGuaranteePaymentPendingApproval(string template, EmailManagerGuaranteePaymentResult guaranteePaymentResult)
        {
            return template.Replace($"[{EmailManagerGuaranteePaymentResult.FieldsName.ContractId}]", guaranteePaymentResult.ContractId.ToString())
                .Replace($"[{EmailManagerGuaranteePaymentResult.FieldsName.AlternativeNumber}]", guaranteePaymentResult.AlternativeNumber)
                .Replace($"[{EmailManagerGuaranteePaymentResult.FieldsName.CardCode}]", guaranteePaymentResult.CardCode)
                .Replace($"[{EmailManagerGuaranteePaymentResult.FieldsName.CardName}]", guaranteePaymentResult.CardName)
                .Replace($"[{EmailManagerGuaranteePaymentResult.FieldsName.DateStart}]", guaranteePaymentResult.DateStart)
                .Replace($"[{EmailManagerGuaranteePaymentResult.FieldsName.DateEnd}]", guaranteePaymentResult.DateEnd)
                .Replace($"[{EmailManagerGuaranteePaymentResult.FieldsName.GuaranteePaymentId}]", guaranteePaymentResult.GuaranteePaymentId.ToString())
                .Replace($"[{EmailManagerGuaranteePaymentResult.FieldsName.GuaranteePaymentTotal}]", guaranteePaymentResult.GuaranteePaymentTotal.ToString(DECIMAL_TEMPLATE_FORMAT))
                .Replace($"[{EmailManagerGuaranteePaymentResult.FieldsName.GuaranteePaymentCreateDate}]", guaranteePaymentResult.GuaranteePaymentCreateDate.ToString(DATE_TEMPLATE_FORMAT));
        }

        private string GetCustomSubjectToEmailsByContractNotReadjusted(EmailManager emailManager, EmailManagerReadjustmentResult readjustmentResult)
        {
            return ReplaceTagsToEmailsByContractNotReadjusted(emailManager.CustomSubject, readjustmentResult);
        }

        private string GetCustomMessageToEmailsByContractNotReadjusted(EmailManager emailManager, EmailManagerReadjustmentResult readjustmentResult)
        {
            return ReplaceTagsToEmailsByContractNotReadjusted(emailManager.CustomMessage, readjustmentResult);
        }

        /// <summary>
        /// Line-specific values come from the single result passed in, which the caller takes as
        /// the first line of the contract group.
        /// </summary>
        private string ReplaceTagsToEmailsByContractNotReadjusted(string template, EmailManagerReadjustmentResult readjustmentResult)
        {
            return template.Replace($"[{EmailManagerReadjustmentResult.FieldsName.ContractId}]", readjustmentResult.ContractId.ToString())
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.AlternativeNumber}]", readjustmentResult.AlternativeNumber)
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.CardCode}]", readjustmentResult.CardCode)
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.CardName}]", readjustmentResult.CardName)
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.DateStart}]", readjustmentResult.DateStart)
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.DateEnd}]", readjustmentResult.DateEnd)
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.ContractLineId}]", readjustmentResult.ContractLineId.ToString())
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.ItemCode}]", readjustmentResult.ItemCode)
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.ItemName}]", readjustmentResult.ItemName)
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.ReadjustmentDate}]", readjustmentResult.ReadjustmentDate.ToString(DATE_TEMPLATE_FORMAT))
                .Replace($"[{EmailManagerReadjustmentResult.FieldsName.FinancialIndexSymbol}]", readjustmentResult.FinancialIndexSymbol);
        }

        private string GetCustomSubjectToEmailsByBirthdayDate(EmailManager emailManager, EmailManagerContractLineResult lineResult)
        {
            return ReplaceTagsToEmailsByContractLine(emailManager.CustomSubject, lineResult);
        }

        private string GetCustomMessageToEmailsByBirthdayDate(EmailManager emailManager, EmailManagerContractLineResult lineResult)
        {
            return ReplaceTagsToEmailsByContractLine(emailManager.CustomMessage, lineResult);
        }

        /// <summary>
        /// Besides the common contract tags, this routine also replaces company id and name, which
        /// the status, measurement, retention and readjustment routines do not. It is static and
        /// needs no instance.
        /// </summary>
        public static string ReplaceTagsToEmailsByContractLine(string template, EmailManagerContractLineResult lineResult)
        {
            return template.Replace($"[{EmailManagerContractLineResult.FieldsName.ContractId}]", lineResult.ContractId.ToString())
                .Replace($"[{EmailManagerContractLineResult.FieldsName.AlternativeNumber}]", lineResult.AlternativeNumber)
                .Replace($"[{EmailManagerContractLineResult.FieldsName.CardCode}]", lineResult.CardCode)
                .Replace($"[{EmailManagerContractLineResult.FieldsName.CardName}]", lineResult.CardName)
                .Replace($"[{EmailManagerContractLineResult.FieldsName.DateStart}]", lineResult.DateStart)
                .Replace($"[{EmailManagerContractLineResult.FieldsName.DateEnd}]", lineResult.DateEnd)
                .Replace($"[{EmailManagerContractLineResult.FieldsName.CompanyId}]", lineResult.CompanyId.ToString())
                .Replace($"[{EmailManagerContractLineResult.FieldsName.CompanyName}]", lineResult.CompanyName);
        }

        /// <summary>
        /// Contract-end search. The target day is the server date shifted back by DaysToAlert: a
        /// value of 10 targets contracts ending ten days before today, and -10 targets contracts
        /// ending ten days ahead.
        /// </summary>
        private List<EmailManagerContractResult> GetEmailManagerResultByDateEnd(EmailManager emailManager)
        {
            if (!emailManager.IsAlertContractDateEnd()) throw new Exception(LanguageExtension.i18n("Data base para envio de alerta não é do tipo \"Fim do Contrato\""));
            var companiesId = GetCompaniesIdBy(emailManager);
            var currentDate = DataBaseAdapter.GetServerDate();
            int daysBefore = emailManager.DaysToAlert * -1;
            // Both bounds come from the same shifted day: its FirstHour and its LastHour. A
            // DaysToAlert of zero targets the server date itself.
            var startAlertDate = currentDate.AddDays(daysBefore).FirstHour();
            var endAlertDate = currentDate.AddDays(daysBefore).LastHour();
            EmailManagerContractResult contractHeader = DBContractOne.CreateObject<EmailManagerContractResult>();
            var query = GetContractQuery(startAlertDate, endAlertDate, companiesId, emailManager.Recurrent);
            return contractHeader.FillCollection<EmailManagerContractResult>(query);
        }

        /// <summary>
        /// Uses the same shifted-day window as contract-end, applied to each line's BirthdayDate
        /// through GetContractLineQuery.
        /// </summary>
        private List<EmailManagerContractLineResult> GetEmailManagerResultByBirthdayDate(EmailManager emailManager)
        {
            if (!emailManager.IsAlertLineBirthdayDate()) throw new Exception(LanguageExtension.i18n("Data base para envio de alerta não é do tipo \"Aniversário da Linha do Item\""));
            var companiesId = GetCompaniesIdBy(emailManager);
            var currentDate = DataBaseAdapter.GetServerDate();
            int daysBefore = emailManager.DaysToAlert * -1;
            var startAlertDate = currentDate.AddDays(daysBefore).FirstHour();
            var endAlertDate = currentDate.AddDays(daysBefore).LastHour();
            EmailManagerContractLineResult lineHeader = DBContractOne.CreateObject<EmailManagerContractLineResult>();
            var query = GetContractLineQuery(startAlertDate, endAlertDate, companiesId, emailManager.Recurrent);
            return lineHeader.FillCollection<EmailManagerContractLineResult>(query);
        }

        /// <summary>
        /// Installment search over open installments whose due date falls on the shifted day. The
        /// query yields one row per installment, and the grouping keeps the first row of each
        /// contract, so a contract with three matching installments still gets one message.
        /// </summary>
        private List<EmailManagerContractResult> GetEmailManagerResultByInstallmentNotReleased(EmailManager emailManager)
        {
            if (!emailManager.IsAlertInstallmentNotReleased()) throw new Exception(LanguageExtension.i18n("Data base para envio de alerta não é do tipo \"Parcelas não liberadas\""));
            var companiesId = GetCompaniesIdBy(emailManager);
            // Only a Debug message. With no links, GetInstallmentNotReleasedQuery adds no branch
            // condition.
            if (companiesId.IsEmpty())
                Logger.Debug($"Nenhum vínculo de empresa encontrado para o template de {PROCESS_INSTALLMENT_NOT_RELEASED} [{emailManager.Id}]-[{emailManager.Description}]. O alerta será processado para todas as filiais.");
            var currentDate = DataBaseAdapter.GetServerDate();
            var startDueDate = GetInstallmentNotReleasedStartDate(currentDate, emailManager.DaysToAlert);
            var endDueDate = GetInstallmentNotReleasedEndDate(currentDate, emailManager.DaysToAlert);
            EmailManagerContractResult contractHeader = DBContractOne.CreateObject<EmailManagerContractResult>();
            var query = GetInstallmentNotReleasedQuery(startDueDate, endDueDate, companiesId);

            return contractHeader.FillCollection<EmailManagerContractResult>(query)
                .GroupBy(c => c.ContractId)
                .Select(c => c.First())
                .ToList();
        }

        /// <summary>
        /// Public static window helpers around one shared shift. With daysToAlert 3, both bounds
        /// fall on the day three days before currentDate: Start at its FirstHour and End at its
        /// LastHour.
        /// </summary>
        public static DateTime GetInstallmentNotReleasedStartDate(DateTime currentDate, int daysToAlert)
        {
            return GetInstallmentNotReleasedAlertDate(currentDate, daysToAlert).FirstHour();
        }

        public static DateTime GetInstallmentNotReleasedEndDate(DateTime currentDate, int daysToAlert)
        {
            return GetInstallmentNotReleasedAlertDate(currentDate, daysToAlert).LastHour();
        }

        /// <summary>
        /// Multiplying by -1 and adding is the same as subtracting daysToAlert days, so a negative
        /// value moves the day forward.
        /// </summary>
        private static DateTime GetInstallmentNotReleasedAlertDate(DateTime currentDate, int daysToAlert)
        {
            int daysBefore = daysToAlert * -1;
            return currentDate.AddDays(daysBefore);
        }

        /// <summary>
        /// Installment rows (T0) joined to their contract (T1) and that contract's company (T2).
        /// The aliases rename the contract's AlternateNumber and the company's Id and CompanyName
        /// to the EmailManagerContractResult field names.
        /// </summary>
        private TableQuery GetInstallmentNotReleasedQuery(DateTime startDate, DateTime endDate, IEnumerable<int> companiesId)
        {
            Installment installment = DBContractOne.CreateObject<Installment>();
            Contracts.Contract contract = DBContractOne.CreateObject<Contracts.Contract>();
            CompanySource company = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(installment, false, "T0");
            var joinContract = new TableQuery(contract, false, "T1");
            var joinCompany = new TableQuery(company, false, "T2");

            contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber].Alias = EmailManagerContractResult.FieldsName.AlternativeNumber;
            company.Collumns[CompanySource.FieldsName.Id].Alias = EmailManagerContractResult.FieldsName.CompanyId;
            company.Collumns[CompanySource.FieldsName.CompanyName].Alias = EmailManagerContractResult.FieldsName.CompanyName;

            query.Fields.Add(installment.Collumns[Installment.FieldsName.ContractId]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardCode]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardName]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateStart]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateEnd]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.Id]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.CompanyName]);

            query.Joins.Add(new Join(joinContract, new WhereCollection(
                new QueryParam(installment.Collumns[Installment.FieldsName.ContractId])
                {
                    Value1Column = new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.Id])
                })));

            query.Joins.Add(new Join(joinCompany, new WhereCollection(
                new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.CompanyId])
                {
                    Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id])
                })));

            // Filters: due date inside the window, installment still Open, billing type in the
            // fixed list from GetBillingTypesToAlertInstallmentNotReleased, and contract Active.
            query.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.DueDate], eCondition.Between, startDate, endDate));
            query.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.InstallmentStatusId], InstallmentStatusEnum.Open));
            query.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.BillingTypeId], eCondition.In, GetBillingTypesToAlertInstallmentNotReleased()));
            query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            // Adds a branch condition only when the system is multi-branch and the template has
            // links. The company's BusinessPlaceId is compared with the template's BPLIds, so in a
            // single-branch setup the links are ignored.
            if (Setting.IsMultiBranch() && companiesId.Any())
                query.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], eCondition.In, companiesId));

            return query;
        }

        /// <summary>
        /// Fixed set of billing type ids, matched with IN by the installment query.
        /// </summary>
        private static IEnumerable<int> GetBillingTypesToAlertInstallmentNotReleased()
        {
            return new List<int> { 2, 1, 5 };
        }

        /// <summary>
        /// Measurement search: pending-approval measurements created on the shifted day, minus
        /// those already in this template's history, ordered by contract and then measurement so
        /// that messages for one contract go out together.
        /// </summary>
        private List<EmailManagerMeasurementResult> GetEmailManagerResultByMeasurementPendingApproval(EmailManager emailManager)
        {
            if (!emailManager.IsAlertMeasurementPendingApproval()) throw new Exception(LanguageExtension.i18n("Data base para envio de alerta não é do tipo \"Medições pendentes de autorização\""));
            var companiesId = GetCompaniesIdBy(emailManager);
            var currentDate = DataBaseAdapter.GetServerDate();
            var startCreateDate = GetMeasurementPendingApprovalStartDate(currentDate, emailManager.DaysToAlert);
            var endCreateDate = GetMeasurementPendingApprovalEndDate(currentDate, emailManager.DaysToAlert);
            EmailManagerMeasurementResult measurementHeader = DBContractOne.CreateObject<EmailManagerMeasurementResult>();
            var query = GetMeasurementPendingApprovalQuery(startCreateDate, endCreateDate, companiesId);
            // History is read once into a HashSet, so each returned row costs a single lookup in
            // the filter below.
            var alreadySent = GetMeasurementsAlreadySent(emailManager.Id);

            return measurementHeader.FillCollection<EmailManagerMeasurementResult>(query)
                .Where(c => !alreadySent.Contains(c.MeasurementId))
                .OrderBy(c => c.ContractId)
                .ThenBy(c => c.MeasurementId)
                .ToList();
        }

        /// <summary>
        /// Same shifted-day window as the installment helpers, here applied to the measurement
        /// creation date.
        /// </summary>
        public static DateTime GetMeasurementPendingApprovalStartDate(DateTime currentDate, int daysToAlert)
        {
            return GetMeasurementPendingApprovalAlertDate(currentDate, daysToAlert).FirstHour();
        }

        public static DateTime GetMeasurementPendingApprovalEndDate(DateTime currentDate, int daysToAlert)
        {
            return GetMeasurementPendingApprovalAlertDate(currentDate, daysToAlert).LastHour();
        }

        private static DateTime GetMeasurementPendingApprovalAlertDate(DateTime currentDate, int daysToAlert)
        {
            int daysBefore = daysToAlert * -1;
            return currentDate.AddDays(daysBefore);
        }

        /// <summary>
        /// Measurement (T0) joined to contract (T1) and company (T2). The measurement's Id,
        /// SequenceNumber and CreateDate are aliased to the measurement result names.
        /// </summary>
        private TableQuery GetMeasurementPendingApprovalQuery(DateTime startDate, DateTime endDate, IEnumerable<int> companiesId)
        {
            Measurement measurement = DBContractOne.CreateObject<Measurement>();
            Contracts.Contract contract = DBContractOne.CreateObject<Contracts.Contract>();
            CompanySource company = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(measurement, false, "T0");
            var joinContract = new TableQuery(contract, false, "T1");
            var joinCompany = new TableQuery(company, false, "T2");

            measurement.Collumns[Measurement.FieldsName.Id].Alias = EmailManagerMeasurementResult.FieldsName.MeasurementId;
            measurement.Collumns[Measurement.FieldsName.SequenceNumber].Alias = EmailManagerMeasurementResult.FieldsName.MeasurementNumber;
            measurement.Collumns[Measurement.FieldsName.CreateDate].Alias = EmailManagerMeasurementResult.FieldsName.MeasurementCreateDate;
            contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber].Alias = EmailManagerMeasurementResult.FieldsName.AlternativeNumber;
            company.Collumns[CompanySource.FieldsName.Id].Alias = EmailManagerMeasurementResult.FieldsName.CompanyId;
            company.Collumns[CompanySource.FieldsName.CompanyName].Alias = EmailManagerMeasurementResult.FieldsName.CompanyName;

            query.Fields.Add(measurement.Collumns[Measurement.FieldsName.ContractId]);
            query.Fields.Add(measurement.Collumns[Measurement.FieldsName.Id]);
            query.Fields.Add(measurement.Collumns[Measurement.FieldsName.SequenceNumber]);
            query.Fields.Add(measurement.Collumns[Measurement.FieldsName.CreateDate]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardCode]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardName]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateStart]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateEnd]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.Id]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.CompanyName]);

            query.Joins.Add(new Join(joinContract, new WhereCollection(
                new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId])
                {
                    Value1Column = new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.Id])
                })));

            query.Joins.Add(new Join(joinCompany, new WhereCollection(
                new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.CompanyId])
                {
                    Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id])
                })));

            // Keeps only measurements created inside the window, in PendingApproved status, on
            // active contracts.
            query.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.CreateDate], eCondition.Between, startDate, endDate));
            query.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingApproved));
            query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            if (Setting.IsMultiBranch() && companiesId.Any())
                query.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], eCondition.In, companiesId));

            return query;
        }

        private List<EmailManagerGuaranteePaymentResult> GetEmailManagerResultByGuaranteePaymentPendingApproval(EmailManager emailManager)
        {
            if (!emailManager.IsAlertGuaranteePaymentPendingApproval()) throw new Exception(LanguageExtension.i18n("Data base para envio de alerta não é do tipo \"Retenções pendentes de autorização\""));
            // Branch ids come from emailManager.Companies rather than GetCompaniesIdBy. The Select
            // is deferred and is enumerated when the query builder checks Any and builds the IN
            // list.
            var companiesId = emailManager.Companies.Select(c => c.BPLId);
            var currentDate = DataBaseAdapter.GetServerDate();
            var startCreateDate = GetGuaranteePaymentPendingApprovalStartDate(currentDate, emailManager.DaysToAlert);
            var endCreateDate = GetGuaranteePaymentPendingApprovalEndDate(currentDate, emailManager.DaysToAlert);
            EmailManagerGuaranteePaymentResult guaranteePaymentHeader = DBContractOne.CreateObject<EmailManagerGuaranteePaymentResult>();
            var query = GetGuaranteePaymentPendingApprovalQuery(startCreateDate, endCreateDate, companiesId);
            var alreadySent = GetGuaranteePaymentsAlreadySent(emailManager.Id);

            // Same history filter and ordering as the measurement search, keyed by
            // GuaranteePaymentId.
            return guaranteePaymentHeader.FillCollection<EmailManagerGuaranteePaymentResult>(query)
                .Where(c => !alreadySent.Contains(c.GuaranteePaymentId))
                .OrderBy(c => c.ContractId)
                .ThenBy(c => c.GuaranteePaymentId)
                .ToList();
        }

        /// <summary>
        /// Same shifted-day window, here applied to the retention's DateAdd.
        /// </summary>
        public static DateTime GetGuaranteePaymentPendingApprovalStartDate(DateTime currentDate, int daysToAlert)
        {
            return GetGuaranteePaymentPendingApprovalAlertDate(currentDate, daysToAlert).FirstHour();
        }

        public static DateTime GetGuaranteePaymentPendingApprovalEndDate(DateTime currentDate, int daysToAlert)
        {
            return GetGuaranteePaymentPendingApprovalAlertDate(currentDate, daysToAlert).LastHour();
        }

        private static DateTime GetGuaranteePaymentPendingApprovalAlertDate(DateTime currentDate, int daysToAlert)
        {
            int daysBefore = daysToAlert * -1;
            return currentDate.AddDays(daysBefore);
        }

        /// <summary>
        /// Retention (T0) joined to contract (T1) and company (T2). DocTotal and DateAdd are
        /// aliased to the total and creation-date result names.
        /// </summary>
        private TableQuery GetGuaranteePaymentPendingApprovalQuery(DateTime startDate, DateTime endDate, IEnumerable<int> companiesId)
        {
            ContractGuaranteePayment guaranteePayment = DBContractOne.CreateObject<ContractGuaranteePayment>();
            Contracts.Contract contract = DBContractOne.CreateObject<Contracts.Contract>();
            CompanySource company = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(guaranteePayment, false, "T0");
            var joinContract = new TableQuery(contract, false, "T1");
            var joinCompany = new TableQuery(company, false, "T2");

            guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.Id].Alias = EmailManagerGuaranteePaymentResult.FieldsName.GuaranteePaymentId;
            guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.DocTotal].Alias = EmailManagerGuaranteePaymentResult.FieldsName.GuaranteePaymentTotal;
            guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.DateAdd].Alias = EmailManagerGuaranteePaymentResult.FieldsName.GuaranteePaymentCreateDate;
            contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber].Alias = EmailManagerGuaranteePaymentResult.FieldsName.AlternativeNumber;
            company.Collumns[CompanySource.FieldsName.Id].Alias = EmailManagerGuaranteePaymentResult.FieldsName.CompanyId;
            company.Collumns[CompanySource.FieldsName.CompanyName].Alias = EmailManagerGuaranteePaymentResult.FieldsName.CompanyName;

            query.Fields.Add(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.ContractId]);
            query.Fields.Add(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.Id]);
            query.Fields.Add(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.DocTotal]);
            query.Fields.Add(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.DateAdd]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardCode]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardName]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateStart]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateEnd]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.Id]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.CompanyName]);

            query.Joins.Add(new Join(joinContract, new WhereCollection(
                new QueryParam(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.ContractId])
                {
                    Value1Column = new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.Id])
                })));

            query.Joins.Add(new Join(joinCompany, new WhereCollection(
                new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.CompanyId])
                {
                    Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id])
                })));

            // Filters: created inside the window, status PendingApproval, provider contracts only,
            // and active contracts.
            query.Where.Add(new QueryParam(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.DateAdd], eCondition.Between, startDate, endDate));
            query.Where.Add(new QueryParam(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.StatusId], ContractStatusEnum.PendingApproval));
            query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provider));
            query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            if (Setting.IsMultiBranch() && companiesId.Any())
                query.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], eCondition.In, companiesId));

            return query;
        }

        /// <summary>
        /// Readjustment search runs hand-built SQL instead of TableQuery and maps the rows by hand.
        /// A row whose ContractLineId is already in this template's history is skipped before its
        /// other columns are read.
        /// </summary>
        private List<EmailManagerReadjustmentResult> GetEmailManagerResultByContractNotReadjusted(EmailManager emailManager)
        {
            if (!emailManager.IsAlertContractNotReadjusted()) throw new Exception(LanguageExtension.i18n("Data base para envio de alerta não é do tipo \"Contratos não reajustados\""));
            var companiesId = GetCompaniesIdBy(emailManager);
            var currentDate = DataBaseAdapter.GetServerDate();
            var alreadySent = GetReadjustmentLinesAlreadySent(emailManager.Id);
            var query = GetContractNotReadjustedQuery(currentDate, companiesId);
            // Executes the FormatQuery output built by GetContractNotReadjustedQuery.
            var dataTable = Connection.Instance.SqlServerQuery(query);

            var results = new List<EmailManagerReadjustmentResult>();
            foreach (DataRow row in dataTable.Rows)
            {
                var result = DBContractOne.CreateObject<EmailManagerReadjustmentResult>();
                // row.Field<int> throws on DBNull, so a NULL line id, contract id or company id
                // fails the whole template at the template-level catch.
                result.ContractLineId = row.Field<int>(EmailManagerReadjustmentResult.FieldsName.ContractLineId);
                if (alreadySent.Contains(result.ContractLineId))
                    continue;

                result.ContractId = row.Field<int>(EmailManagerReadjustmentResult.FieldsName.ContractId);
                // Text columns fall back to empty strings, so tag replacement and logging never
                // receive null from here.
                result.AlternativeNumber = row.Field<string>(EmailManagerReadjustmentResult.FieldsName.AlternativeNumber) ?? string.Empty;
                result.CardCode = row.Field<string>(EmailManagerReadjustmentResult.FieldsName.CardCode) ?? string.Empty;
                result.CardName = row.Field<string>(EmailManagerReadjustmentResult.FieldsName.CardName) ?? string.Empty;
                // Contract dates are preformatted with GetDateToTemplate, which gives an empty
                // string for NULL.
                result.DateStart = GetDateToTemplate(row, EmailManagerReadjustmentResult.FieldsName.DateStart);
                result.DateEnd = GetDateToTemplate(row, EmailManagerReadjustmentResult.FieldsName.DateEnd);
                result.ItemCode = row.Field<string>(EmailManagerReadjustmentResult.FieldsName.ItemCode) ?? string.Empty;
                result.ItemName = row.Field<string>(EmailManagerReadjustmentResult.FieldsName.ItemName) ?? string.Empty;
                // ReadjustmentDate stays a DateTime and is formatted later by the tags and the
                // table. NULL cannot reach here, because the query's BirthdayDate comparison
                // excludes NULL dates.
                result.ReadjustmentDate = row.Field<DateTime>(EmailManagerReadjustmentResult.FieldsName.ReadjustmentDate);
                result.FinancialIndexSymbol = row.Field<string>(EmailManagerReadjustmentResult.FieldsName.FinancialIndexSymbol) ?? string.Empty;
                result.FinancialIndexName = row.Field<string>(EmailManagerReadjustmentResult.FieldsName.FinancialIndexName) ?? string.Empty;
                result.CompanyId = row.Field<int>(EmailManagerReadjustmentResult.FieldsName.CompanyId);
                result.CompanyName = row.Field<string>(EmailManagerReadjustmentResult.FieldsName.CompanyName) ?? string.Empty;
                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// Builds the readjustment SQL text. The branch filter joins the ids with commas, so ids 3
        /// and 5 become "IN (3,5)". It is added only when multi-branch mode is on and ids exist.
        /// </summary>
        private string GetContractNotReadjustedQuery(DateTime currentDate, IEnumerable<int> companiesId)
        {
            var branchFilter = Setting.IsMultiBranch() && companiesId.Any()
                ? $"AND S.[{CompanySource.FieldsName.BusinessPlaceId}] IN ({string.Join(",", companiesId)})"
                : string.Empty;

            // Selects unreadjusted lines (Readjusted equal to No, or NULL) whose BirthdayDate is
            // strictly before today at midnight, on active contracts, with item, index and company
            // data. A line due today is therefore picked up from tomorrow's run. The inner join to
            // the financial index drops lines that have no index.
            var query = $@"SELECT L.[{Contracts.ContractLineAbstract.FieldsName.ContractId}] AS [{EmailManagerReadjustmentResult.FieldsName.ContractId}]
                                 ,L.[{Contracts.ContractLineAbstract.FieldsName.Id}] AS [{EmailManagerReadjustmentResult.FieldsName.ContractLineId}]
                                 ,L.[{Contracts.ContractLineAbstract.FieldsName.ItemCode}] AS [{EmailManagerReadjustmentResult.FieldsName.ItemCode}]
                                 ,L.[{Contracts.ContractLineAbstract.FieldsName.ItemName}] AS [{EmailManagerReadjustmentResult.FieldsName.ItemName}]
                                 ,L.[{Contracts.ContractLineAbstract.FieldsName.BirthdayDate}] AS [{EmailManagerReadjustmentResult.FieldsName.ReadjustmentDate}]
                                 ,F.[{FinancialIndex.FieldsName.Symbol}] AS [{EmailManagerReadjustmentResult.FieldsName.FinancialIndexSymbol}]
                                 ,F.[{FinancialIndex.FieldsName.Name}] AS [{EmailManagerReadjustmentResult.FieldsName.FinancialIndexName}]
                                 ,C.[{Contracts.Contract.FieldsName.AlternateNumber}] AS [{EmailManagerReadjustmentResult.FieldsName.AlternativeNumber}]
                                 ,C.[{Contracts.Contract.FieldsName.CardCode}] AS [{EmailManagerReadjustmentResult.FieldsName.CardCode}]
                                 ,C.[{Contracts.Contract.FieldsName.CardName}] AS [{EmailManagerReadjustmentResult.FieldsName.CardName}]
                                 ,C.[{Contracts.Contract.FieldsName.DateStart}] AS [{EmailManagerReadjustmentResult.FieldsName.DateStart}]
                                 ,C.[{Contracts.Contract.FieldsName.DateEnd}] AS [{EmailManagerReadjustmentResult.FieldsName.DateEnd}]
                                 ,S.[{CompanySource.FieldsName.Id}] AS [{EmailManagerReadjustmentResult.FieldsName.CompanyId}]
                                 ,S.[{CompanySource.FieldsName.CompanyName}] AS [{EmailManagerReadjustmentResult.FieldsName.CompanyName}]
                           FROM [{Contracts.ContractLine.Definition.TableName}] L
                           INNER JOIN [{Contracts.Contract.Definition.TableName}] C ON C.[{Contracts.Contract.FieldsName.Id}] = L.[{Contracts.ContractLineAbstract.FieldsName.ContractId}]
                           INNER JOIN [{CompanySource.Definition.TableName}] S ON S.[{CompanySource.FieldsName.Id}] = C.[{Contracts.Contract.FieldsName.CompanyId}]
                           INNER JOIN [{FinancialIndex.Definition.TableName}] F ON F.[{FinancialIndex.FieldsName.ID}] = L.[{Contracts.ContractLineAbstract.FieldsName.FinancialIndexId}]
                           WHERE (L.[{Contracts.ContractLineAbstract.FieldsName.Readjusted}] = {(int)eYesNo.No} OR L.[{Contracts.ContractLineAbstract.FieldsName.Readjusted}] IS NULL)
                             AND L.[{Contracts.ContractLineAbstract.FieldsName.BirthdayDate}] < '{currentDate.Date.ToString(GetDateDataBaseFormat())}'
                             AND C.[{Contracts.Contract.FieldsName.ContractStatusId}] = {(int)ContractStatusEnum.Active}
                             {branchFilter}
                           ORDER BY C.[{Contracts.Contract.FieldsName.Id}], L.[{Contracts.ContractLineAbstract.FieldsName.Id}]";

            // Passed through FormatQuery before execution, like the other hand-built queries here.
            return query.FormatQuery();
        }

        /// <summary>
        /// Line ids of readjustment lines already recorded in this template's history.
        /// </summary>
        private HashSet<int> GetReadjustmentLinesAlreadySent(int emailManagerId)
        {
            return GetDocumentsAlreadySent(emailManagerId, EmailManagerSendHist.FieldsName.ContractLineId, c => c.ContractLineId);
        }

        /// <summary>
        /// Readjustment table: a header row with the FieldsDescription labels, then one row per
        /// line in input order, with the readjustment date in the separately styled cell.
        /// </summary>
        private static string GetTableItemsHtml(IEnumerable<EmailManagerReadjustmentResult> readjustmentResults)
        {
            var sb = new StringBuilder();
            sb.AppendLine($"<table style=\"{TABLE_ITEMS_STYLE}\">");
            sb.AppendLine("<tr>");
            sb.AppendLine($"<th style=\"{TABLE_ITEMS_HEADER_STYLE}\">{EmailManagerReadjustmentResult.FieldsDescription.ItemCode}</th>");
            sb.AppendLine($"<th style=\"{TABLE_ITEMS_HEADER_STYLE}\">{EmailManagerReadjustmentResult.FieldsDescription.ItemName}</th>");
            sb.AppendLine($"<th style=\"{TABLE_ITEMS_HEADER_STYLE}\">{EmailManagerReadjustmentResult.FieldsDescription.ReadjustmentDate}</th>");
            sb.AppendLine($"<th style=\"{TABLE_ITEMS_HEADER_STYLE}\">{EmailManagerReadjustmentResult.FieldsDescription.FinancialIndexSymbol}</th>");
            sb.AppendLine("</tr>");

            foreach (var result in readjustmentResults)
            {
                sb.AppendLine("<tr>");
                sb.AppendLine($"<td style=\"{TABLE_ITEMS_CELL_STYLE}\">{result.ItemCode}</td>");
                sb.AppendLine($"<td style=\"{TABLE_ITEMS_CELL_STYLE}\">{result.ItemName}</td>");
                sb.AppendLine($"<td style=\"{TABLE_ITEMS_DATE_CELL_STYLE}\">{result.ReadjustmentDate.ToString(DATE_TEMPLATE_FORMAT)}</td>");
                sb.AppendLine($"<td style=\"{TABLE_ITEMS_CELL_STYLE}\">{result.FinancialIndexSymbol}</td>");
                sb.AppendLine("</tr>");
            }

            sb.AppendLine("</table>");

            return sb.ToString();
        }

        /// <summary>
        /// Fixed set of new-status ids that trigger status-change alerts; they are joined into the
        /// SQL IN list.
        /// </summary>
        private static IEnumerable<int> GetStatusesToAlertContractStatusChange()
        {
            return new List<int> { 2, 4, 6, 8 };
        }

        /// <summary>
        /// Status-change search. It reads raw rows, resolves status ids to descriptions through a
        /// dictionary loaded once per template, and formats the change date for its tag.
        /// </summary>
        private List<EmailManagerContractStatusResult> GetEmailManagerResultByContractStatusChange(EmailManager emailManager)
        {
            if (!emailManager.IsAlertContractStatusChange()) throw new Exception(LanguageExtension.i18n("Data base para envio de alerta não é do tipo \"Alteração de Status de Contrato\""));
            var companiesId = GetCompaniesIdBy(emailManager);
            // Loaded once per call rather than once per row. Ids missing from it map to empty
            // text.
            var contractStatusDescriptions = GetContractStatusDescriptions();
            // Passing the template's CreateDate limits alerts to changes made on or after the
            // template's creation, so a new template does not mail the whole earlier history.
            var query = GetContractStatusChangeQuery(emailManager.Id, emailManager.CreateDate, companiesId);
            var dataTable = Connection.Instance.SqlServerQuery(query);

            var results = new List<EmailManagerContractStatusResult>();
            foreach (DataRow row in dataTable.Rows)
            {
                var result = DBContractOne.CreateObject<EmailManagerContractStatusResult>();
                result.ContractId = row.Field<int>(EmailManagerContractStatusResult.FieldsName.ContractId);
                // The change id, both status ids and the change date are read through the alias
                // constants. These are non-nullable reads, so a NULL in any of them throws.
                result.ContractStatusChangeId = row.Field<int>(CONTRACT_STATUS_CHANGE_ID_COLUMN);
                result.ContractStatusId = row.Field<int>(CONTRACT_STATUS_ID_COLUMN);
                result.PreviousContractStatusId = row.Field<int>(PREVIOUS_CONTRACT_STATUS_ID_COLUMN);
                result.ChangeDate = row.Field<DateTime>(CHANGE_DATE_COLUMN);
                result.AlternativeNumber = row.Field<string>(EmailManagerContractStatusResult.FieldsName.AlternativeNumber) ?? string.Empty;
                result.CardCode = row.Field<string>(EmailManagerContractStatusResult.FieldsName.CardCode) ?? string.Empty;
                result.CardName = row.Field<string>(EmailManagerContractStatusResult.FieldsName.CardName) ?? string.Empty;
                result.DateStart = GetDateToTemplate(row, EmailManagerContractStatusResult.FieldsName.DateStart);
                result.DateEnd = GetDateToTemplate(row, EmailManagerContractStatusResult.FieldsName.DateEnd);
                // Formatted text used by the status-change date tag; the DateTime value itself
                // stays in ChangeDate.
                result.StatusChangeDate = result.ChangeDate.ToString(DATE_TEMPLATE_FORMAT);
                result.CompanyId = row.Field<int>(EmailManagerContractStatusResult.FieldsName.CompanyId);
                result.CompanyName = row.Field<string>(EmailManagerContractStatusResult.FieldsName.CompanyName) ?? string.Empty;
                result.ContractStatus = GetContractStatusDescription(contractStatusDescriptions, result.ContractStatusId);
                result.PreviousContractStatus = GetContractStatusDescription(contractStatusDescriptions, result.PreviousContractStatusId);
                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// Builds the status-change SQL. It selects changes to one of the alert statuses made since
        /// the template's creation and with no history row for this template and change id (NOT
        /// EXISTS). It adds the optional branch filter and orders by change date, then id.
        /// </summary>
        private string GetContractStatusChangeQuery(int emailManagerId, DateTime emailManagerCreateDate, IEnumerable<int> companiesId)
        {
            var statuses = string.Join(",", GetStatusesToAlertContractStatusChange());
            var branchFilter = Setting.IsMultiBranch() && companiesId.Any()
                ? $"AND S.[{CompanySource.FieldsName.BusinessPlaceId}] IN ({string.Join(",", companiesId)})"
                : string.Empty;

            var query = $@"SELECT H.[{ContractStatusChange.FieldsName.ContractId}] AS [{EmailManagerContractStatusResult.FieldsName.ContractId}]
                                 ,H.[{ContractStatusChange.FieldsName.Id}] AS [{CONTRACT_STATUS_CHANGE_ID_COLUMN}]
                                 ,H.[{ContractStatusChange.FieldsName.NewStatusId}] AS [{CONTRACT_STATUS_ID_COLUMN}]
                                 ,H.[{ContractStatusChange.FieldsName.PreviousStatusId}] AS [{PREVIOUS_CONTRACT_STATUS_ID_COLUMN}]
                                 ,H.[{ContractStatusChange.FieldsName.ChangeDate}] AS [{CHANGE_DATE_COLUMN}]
                                 ,C.[{Contracts.Contract.FieldsName.AlternateNumber}] AS [{EmailManagerContractStatusResult.FieldsName.AlternativeNumber}]
                                 ,C.[{Contracts.Contract.FieldsName.CardCode}] AS [{EmailManagerContractStatusResult.FieldsName.CardCode}]
                                 ,C.[{Contracts.Contract.FieldsName.CardName}] AS [{EmailManagerContractStatusResult.FieldsName.CardName}]
                                 ,C.[{Contracts.Contract.FieldsName.DateStart}] AS [{EmailManagerContractStatusResult.FieldsName.DateStart}]
                                 ,C.[{Contracts.Contract.FieldsName.DateEnd}] AS [{EmailManagerContractStatusResult.FieldsName.DateEnd}]
                                 ,S.[{CompanySource.FieldsName.Id}] AS [{EmailManagerContractStatusResult.FieldsName.CompanyId}]
                                 ,S.[{CompanySource.FieldsName.CompanyName}] AS [{EmailManagerContractStatusResult.FieldsName.CompanyName}]
                           FROM [{ContractStatusChange.Definition.TableName}] H
                           INNER JOIN [{Contracts.Contract.Definition.TableName}] C ON C.[{Contracts.Contract.FieldsName.Id}] = H.[{ContractStatusChange.FieldsName.ContractId}]
                           INNER JOIN [{CompanySource.Definition.TableName}] S ON S.[{CompanySource.FieldsName.Id}] = C.[{Contracts.Contract.FieldsName.CompanyId}]
                           WHERE H.[{ContractStatusChange.FieldsName.NewStatusId}] IN ({statuses})
                             AND H.[{ContractStatusChange.FieldsName.ChangeDate}] >= '{emailManagerCreateDate.ToString(GetDateDataBaseFormat())}'
                             AND NOT EXISTS (SELECT 1
                                             FROM [{EmailManagerSendHist.Definition.TableName}] E
                                             WHERE E.[{EmailManagerSendHist.FieldsName.EmailManagerId}] = {emailManagerId}
                                               AND E.[{EmailManagerSendHist.FieldsName.ContractStatusChangeId}] = H.[{ContractStatusChange.FieldsName.Id}])
                             {branchFilter}
                           ORDER BY H.[{ContractStatusChange.FieldsName.ChangeDate}], H.[{ContractStatusChange.FieldsName.Id}]";

            return query.FormatQuery();
        }

        /// <summary>
        /// Measurement ids already recorded in this template's history.
        /// </summary>
        private HashSet<int> GetMeasurementsAlreadySent(int emailManagerId)
        {
            return GetDocumentsAlreadySent(emailManagerId, EmailManagerSendHist.FieldsName.MeasurementId, c => c.MeasurementId);
        }

        private HashSet<int> GetGuaranteePaymentsAlreadySent(int emailManagerId)
        {
            return GetDocumentsAlreadySent(emailManagerId, EmailManagerSendHist.FieldsName.GuaranteePaymentId, c => c.GuaranteePaymentId);
        }

        /// <summary>
        /// Reads this template's history rows whose given document column is greater than zero, so
        /// rows with zero or NULL in that column are ignored. The ids are returned as a HashSet:
        /// rows with 12, 12 and 15 give {12, 15}.
        /// </summary>
        private HashSet<int> GetDocumentsAlreadySent(int emailManagerId, string documentColumn, Func<EmailManagerSendHist, int> documentId)
        {
            var histModel = DBContractOne.CreateObject<EmailManagerSendHist>();
            var query = new TableQuery(histModel, false);

            query.Where.Add(new QueryParam(histModel.Collumns[EmailManagerSendHist.FieldsName.EmailManagerId], emailManagerId));
            query.Where.Add(new QueryParam(histModel.Collumns[documentColumn], eCondition.Greater, 0));

            var histories = histModel.FillCollection<EmailManagerSendHist>(query);
            return new HashSet<int>(histories.Select(documentId));
        }

        /// <summary>
        /// Chooses the date literal format for hand-built SQL by the database type that
        /// SqlFormat.IsHana() reports.
        /// </summary>
        private static string GetDateDataBaseFormat()
        {
            return SqlFormat.IsHana() ? DATE_DATABASE_FORMAT_HANA : DATE_DATABASE_FORMAT_SQL_SERVER;
        }

        /// <summary>
        /// Groups by ID before building the dictionary, so duplicate ids do not make ToDictionary
        /// throw; the first description of each id wins.
        /// </summary>
        private static Dictionary<int, string> GetContractStatusDescriptions()
        {
            return DBContractOne.GetAll<ContractStatus>()
                .GroupBy(c => (int)c.ID)
                .ToDictionary(c => c.Key, c => c.First().Description);
        }

        /// <summary>
        /// An unknown status id gives an empty description, which leaves the tag blank instead of
        /// failing.
        /// </summary>
        private static string GetContractStatusDescription(Dictionary<int, string> statusDescriptions, int contractStatusId)
        {
            return statusDescriptions.TryGetValue(contractStatusId, out var description)
                ? description
                : string.Empty;
        }

        /// <summary>
        /// Returns empty text for NULL; otherwise returns the date formatted dd/MM/yyyy.
        /// </summary>
        private static string GetDateToTemplate(DataRow row, string columnName)
        {
            return row.IsNull(columnName) ? string.Empty : row.Field<DateTime>(columnName).ToString(DATE_TEMPLATE_FORMAT);
        }

        /// <summary>
        /// Contract (T0) joined to its company (T1). The contract's Id and AlternateNumber and the
        /// company columns are aliased to the contract result names.
        /// </summary>
        private TableQuery GetContractQuery(DateTime startDate, DateTime endDate, IEnumerable<int> companiesId, bool recurrent)
        {
            Contracts.Contract contract = DBContractOne.CreateObject<Contracts.Contract>();
            CompanySource company = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(contract, false, "T0");
            var joinCompany = new TableQuery(company, false, "T1");

            contract.Collumns[Contracts.Contract.FieldsName.Id].Alias = EmailManagerContractResult.FieldsName.ContractId;
            contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber].Alias = EmailManagerContractResult.FieldsName.AlternativeNumber;
            company.Collumns[CompanySource.FieldsName.Id].Alias = EmailManagerContractResult.FieldsName.CompanyId;
            company.Collumns[CompanySource.FieldsName.CompanyName].Alias = EmailManagerContractResult.FieldsName.CompanyName;

            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.Id]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardCode]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardName]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateStart]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateEnd]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.Id]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.CompanyName]);

            query.Joins.Add(new Join(joinCompany, new WhereCollection(
                new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.CompanyId])
                {
                    Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id])
                })));

            // A recurrent template matches every active contract ending on or before the window's
            // end, so such a contract keeps matching on each run while it stays active. A
            // non-recurrent template matches only contracts ending on the target day.
            if (recurrent) query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.DateEnd], eCondition.LessEqual, endDate));
            else query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.DateEnd], eCondition.Between, startDate, endDate));

            // Restricts both forms to active contracts; the branch condition follows only in
            // multi-branch mode with links.
            query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            if (Setting.IsMultiBranch() && companiesId.Any())
                query.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], eCondition.In, companiesId));

            return query;
        }

        /// <summary>
        /// Custom-script search. The script yields contract ids, which then feed a normal contract
        /// query; an empty id list returns at once, without querying.
        /// </summary>
        private List<EmailManagerContractResult> GetEmailManagerResultByCustomQuery(EmailManager emailManager)
        {
            if (!emailManager.IsAlertCustom()) throw new Exception(LanguageExtension.i18n("Data base para envio de alerta não é do tipo \"Personalizada\""));

            var contractIds = GetContractIdsByCustomQuery(emailManager);
            if (contractIds.IsEmpty()) return new List<EmailManagerContractResult>();

            var companiesId = GetCompaniesIdBy(emailManager);
            EmailManagerContractResult contractHeader = DBContractOne.CreateObject<EmailManagerContractResult>();
            var query = GetCustomQueryContractQuery(contractIds, companiesId);
            return contractHeader.FillCollection<EmailManagerContractResult>(query);
        }

        /// <summary>
        /// Any failure, in the script run or in CustomQueryValidator.GetContractIds, is logged and
        /// written as an error row with contract id 0, then converted into an empty list. The
        /// caller sees this as "no contracts", and the template-level handler is never reached.
        /// </summary>
        private List<int> GetContractIdsByCustomQuery(EmailManager emailManager)
        {
            try
            {
                var result = ExecuteCustomQuery(emailManager.CustomQuery);
                return CustomQueryValidator.GetContractIds(result);
            }
            catch (Exception ex)
            {
                Logger.Error($"Falha ao executar o script personalizado do template de e-mail [{emailManager.Id}]-[{emailManager.Description}]. {ex.Message}", ex);
                SaveErrorHist(emailManager.Id, 0, ex.Message);
                return new List<int>();
            }
        }

        /// <summary>
        /// Restricted only by the ids from the script and the optional branch filter; unlike
        /// GetContractQuery, it adds no status or date condition.
        /// </summary>
        private TableQuery GetCustomQueryContractQuery(IEnumerable<int> contractIds, IEnumerable<int> companiesId)
        {
            Contracts.Contract contract = DBContractOne.CreateObject<Contracts.Contract>();
            CompanySource company = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(contract, false, "T0");
            var joinCompany = new TableQuery(company, false, "T1");

            contract.Collumns[Contracts.Contract.FieldsName.Id].Alias = EmailManagerContractResult.FieldsName.ContractId;
            contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber].Alias = EmailManagerContractResult.FieldsName.AlternativeNumber;
            company.Collumns[CompanySource.FieldsName.Id].Alias = EmailManagerContractResult.FieldsName.CompanyId;
            company.Collumns[CompanySource.FieldsName.CompanyName].Alias = EmailManagerContractResult.FieldsName.CompanyName;

            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.Id]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardCode]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardName]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateStart]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateEnd]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.Id]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.CompanyName]);

            query.Joins.Add(new Join(joinCompany, new WhereCollection(
                new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.CompanyId])
                {
                    Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id])
                })));

            query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.Id], eCondition.In, contractIds));
            if (Setting.IsMultiBranch() && companiesId.Any())
                query.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], eCondition.In, companiesId));

            return query;
        }

        /// <summary>
        /// Contract lines (T0) joined to contract (T1) and company (T2). The line Id is aliased to
        /// ContractLineId, and item and due-date-base columns are selected for the line result.
        /// </summary>
        private TableQuery GetContractLineQuery(DateTime startDate, DateTime endDate, IEnumerable<int> companiesId, bool recurrent)
        {
            Contracts.ContractLine line = DBContractOne.CreateObject<Contracts.ContractLine>();
            Contracts.Contract contract = DBContractOne.CreateObject<Contracts.Contract>();
            CompanySource company = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(line, false, "T0");
            var joinContract = new TableQuery(contract, false, "T1");
            var joinCompany = new TableQuery(company, false, "T2");

            line.Collumns[Contracts.ContractLineAbstract.FieldsName.Id].Alias = EmailManagerContractLineResult.FieldsName.ContractLineId;
            contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber].Alias = EmailManagerContractLineResult.FieldsName.AlternativeNumber;
            company.Collumns[CompanySource.FieldsName.Id].Alias = EmailManagerContractLineResult.FieldsName.CompanyId;
            company.Collumns[CompanySource.FieldsName.CompanyName].Alias = EmailManagerContractLineResult.FieldsName.CompanyName;

            query.Fields.Add(line.Collumns[Contracts.ContractLineAbstract.FieldsName.ContractId]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.AlternateNumber]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardCode]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.CardName]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateStart]);
            query.Fields.Add(contract.Collumns[Contracts.Contract.FieldsName.DateEnd]);
            query.Fields.Add(line.Collumns[Contracts.ContractLineAbstract.FieldsName.Id]);
            query.Fields.Add(line.Collumns[Contracts.ContractLineAbstract.FieldsName.ItemCode]);
            query.Fields.Add(line.Collumns[Contracts.ContractLineAbstract.FieldsName.ItemName]);
            query.Fields.Add(line.Collumns[Contracts.ContractLineAbstract.FieldsName.DueDateBase]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.Id]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.CompanyName]);

            query.Joins.Add(new Join(joinContract, new WhereCollection(
                new QueryParam(line.Collumns[Contracts.ContractLineAbstract.FieldsName.ContractId])
                {
                    Value1Column = new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.Id])
                })));

            query.Joins.Add(new Join(joinCompany, new WhereCollection(
                new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.CompanyId])
                {
                    Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id])
                })));

            // Applies the same recurrent rule as contract-end to the line's BirthdayDate.
            if (recurrent) query.Where.Add(new QueryParam(line.Collumns[Contracts.ContractLineAbstract.FieldsName.BirthdayDate], eCondition.LessEqual, endDate));
            else query.Where.Add(new QueryParam(line.Collumns[Contracts.ContractLineAbstract.FieldsName.BirthdayDate], eCondition.Between, startDate, endDate));

            query.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            if (Setting.IsMultiBranch() && companiesId.Any())
                query.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], eCondition.In, companiesId));

            return query;
        }

        #endregion

        #region Get Emails
        /// <summary>
        /// Collects the recipients for one contract: the contract's creator and approval users and
        /// the partner and contact e-mails, each only when its template option is on. Users are
        /// grouped by user name so each is looked up once, and the final list is de-duplicated by
        /// address. The other overloads repeat this logic for their result types.
        /// </summary>
        private List<EmailManagerEmailResult> GetEmailAddresses(EmailManager emailManager, EmailManagerContractResult result)
        {
            List<EmailManagerEmailResult> addresses = new List<EmailManagerEmailResult>();
            List<EmailManagerUserNameResult> users = new List<EmailManagerUserNameResult>();

            if (emailManager.SendEmailToCreatorUser)
            {
                users.Add(GetContractCreatorUser(result.ContractId));
            }

            if (emailManager.SendEmailToApprovalUser)
            {
                users.AddRange(GetContractApprovalUser(result.ContractId));
            }

            if (emailManager.SendEmailToBusinessPartner)
                addresses.AddRange(GetEmailFromBusinessPartner(result.CardCode));

            if (emailManager.SendEmailToContactPerson)
                addresses.AddRange(GetEmailFromBusinessPartnerContact(result.CardCode));

            // Grouping by UserName means a creator who is also an approver is looked up in OUSR
            // only once.
            var userGroup = users.GroupBy(c => c.UserName);
            foreach (var user in userGroup)
                addresses.AddRange(GetUserEmail(user.Key));

            // Partner and contact addresses are added before user addresses, so on a duplicate the
            // partner or contact entry is the one kept.
            List<EmailManagerEmailResult> distinctAddresses = GetDistinctEmailAddresses(addresses);

            return distinctAddresses;
        }

        private List<EmailManagerEmailResult> GetEmailAddresses(EmailManager emailManager, EmailManagerContractStatusResult result)
        {
            List<EmailManagerEmailResult> addresses = new List<EmailManagerEmailResult>();
            List<EmailManagerUserNameResult> users = new List<EmailManagerUserNameResult>();

            if (emailManager.SendEmailToCreatorUser) users.Add(GetContractCreatorUser(result.ContractId));
            if (emailManager.SendEmailToApprovalUser) users.AddRange(GetContractApprovalUser(result.ContractId));
            if (emailManager.SendEmailToBusinessPartner) addresses.AddRange(GetEmailFromBusinessPartner(result.CardCode));
            if (emailManager.SendEmailToContactPerson) addresses.AddRange(GetEmailFromBusinessPartnerContact(result.CardCode));

            var userGroup = users.GroupBy(c => c.UserName);
            foreach (var user in userGroup)
                addresses.AddRange(GetUserEmail(user.Key));

            List<EmailManagerEmailResult> distinctAddresses = GetDistinctEmailAddresses(addresses);

            return distinctAddresses;
        }

        private List<EmailManagerEmailResult> GetEmailAddresses(EmailManager emailManager, EmailManagerMeasurementResult result)
        {
            List<EmailManagerEmailResult> addresses = new List<EmailManagerEmailResult>();
            List<EmailManagerUserNameResult> users = new List<EmailManagerUserNameResult>();

            if (emailManager.SendEmailToCreatorUser) users.Add(GetContractCreatorUser(result.ContractId));
            if (emailManager.SendEmailToApprovalUser) users.AddRange(GetContractApprovalUser(result.ContractId));
            if (emailManager.SendEmailToBusinessPartner) addresses.AddRange(GetEmailFromBusinessPartner(result.CardCode));
            if (emailManager.SendEmailToContactPerson) addresses.AddRange(GetEmailFromBusinessPartnerContact(result.CardCode));

            var userGroup = users.GroupBy(c => c.UserName);
            foreach (var user in userGroup)
                addresses.AddRange(GetUserEmail(user.Key));

            List<EmailManagerEmailResult> distinctAddresses = GetDistinctEmailAddresses(addresses);

            return distinctAddresses;
        }

        private List<EmailManagerEmailResult> GetEmailAddresses(EmailManager emailManager, EmailManagerGuaranteePaymentResult result)
        {
            List<EmailManagerEmailResult> addresses = new List<EmailManagerEmailResult>();
            List<EmailManagerUserNameResult> users = new List<EmailManagerUserNameResult>();

            if (emailManager.SendEmailToCreatorUser) users.Add(GetContractCreatorUser(result.ContractId));
            if (emailManager.SendEmailToApprovalUser) users.AddRange(GetContractApprovalUser(result.ContractId));
            if (emailManager.SendEmailToBusinessPartner) addresses.AddRange(GetEmailFromBusinessPartner(result.CardCode));
            if (emailManager.SendEmailToContactPerson) addresses.AddRange(GetEmailFromBusinessPartnerContact(result.CardCode));

            var userGroup = users.GroupBy(c => c.UserName);
            foreach (var user in userGroup)
                addresses.AddRange(GetUserEmail(user.Key));

            List<EmailManagerEmailResult> distinctAddresses = GetDistinctEmailAddresses(addresses);

            return distinctAddresses;
        }

        private List<EmailManagerEmailResult> GetEmailAddresses(EmailManager emailManager, EmailManagerReadjustmentResult result)
        {
            List<EmailManagerEmailResult> addresses = new List<EmailManagerEmailResult>();
            List<EmailManagerUserNameResult> users = new List<EmailManagerUserNameResult>();

            if (emailManager.SendEmailToCreatorUser) users.Add(GetContractCreatorUser(result.ContractId));
            if (emailManager.SendEmailToApprovalUser) users.AddRange(GetContractApprovalUser(result.ContractId));
            if (emailManager.SendEmailToBusinessPartner) addresses.AddRange(GetEmailFromBusinessPartner(result.CardCode));
            if (emailManager.SendEmailToContactPerson) addresses.AddRange(GetEmailFromBusinessPartnerContact(result.CardCode));

            var userGroup = users.GroupBy(c => c.UserName);
            foreach (var user in userGroup)
                addresses.AddRange(GetUserEmail(user.Key));

            List<EmailManagerEmailResult> distinctAddresses = GetDistinctEmailAddresses(addresses);

            return distinctAddresses;
        }

        /// <summary>
        /// Line-anniversary recipients also include the creators and approvers of the contract's
        /// approved additives, not only those of the contract itself.
        /// </summary>
        private List<EmailManagerEmailResult> GetEmailAddresses(EmailManager emailManager, EmailManagerContractLineResult result)
        {
            List<EmailManagerEmailResult> addresses = new List<EmailManagerEmailResult>();
            List<EmailManagerUserNameResult> users = new List<EmailManagerUserNameResult>();

            if (emailManager.SendEmailToCreatorUser)
            {
                users.Add(GetContractCreatorUser(result.ContractId));
                users.AddRange(GetAdditiveCreatorUsers(result.ContractId));
            }

            if (emailManager.SendEmailToApprovalUser)
            {
                users.AddRange(GetContractApprovalUser(result.ContractId));
                users.AddRange(GetAdditiveApprovalUsers(result.ContractId));
            }

            if (emailManager.SendEmailToBusinessPartner)
                addresses.AddRange(GetEmailFromBusinessPartner(result.CardCode));

            if (emailManager.SendEmailToContactPerson)
                addresses.AddRange(GetEmailFromBusinessPartnerContact(result.CardCode));

            var userGroup = users.GroupBy(c => c.UserName);
            foreach (var user in userGroup)
                addresses.AddRange(GetUserEmail(user.Key));

            List<EmailManagerEmailResult> distinctAddresses = GetDistinctEmailAddresses(addresses);

            return distinctAddresses;
        }

        /// <summary>
        /// Drops blank addresses and keeps the first entry per address, comparing trimmed
        /// upper-case text. Two entries differing only in case or surrounding spaces count as one,
        /// and the kept entry keeps its original spacing and case.
        /// </summary>
        private static List<EmailManagerEmailResult> GetDistinctEmailAddresses(List<EmailManagerEmailResult> addresses)
        {
            return addresses
                .Where(x => !string.IsNullOrWhiteSpace(x.Email))
                .GroupBy(x => x.Email.Trim().ToUpperInvariant())
                .Select(g => g.First())
                .ToList();
        }

        /// <summary>
        /// Reads the user name from the first IV_C1_ContractLog row whose Id equals the contract
        /// id. With no row, it returns the newly created result without setting UserName, and that
        /// value still goes through grouping and lookup.
        /// </summary>
        private EmailManagerUserNameResult GetContractCreatorUser(int contractId)
        {
            EmailManagerUserNameResult result = DBContractOne.CreateObject<EmailManagerUserNameResult>();
            string query = $"SELECT TOP 1 [UserNameLog] FROM [IV_C1_ContractLog] WHERE [Id] = {contractId}";
            query = query.FormatQuery();
            var dataTable = Connection.Instance.SqlServerQuery(query);
            if (dataTable.Rows.Count.Equals(0))
            {
                Logger.Debug($"Nenhum usuário criador encontrado para o contrato [{contractId}].");
                return result;
            }

            // Takes the UserNameLog value of the first row as the creator's user name.
            result.UserName = dataTable.Rows[0].Field<string>("UserNameLog");
            return result;
        }

        /// <summary>
        /// User names recorded on the contract's approved additives, one entry per additive; the
        /// caller's grouping removes repeats.
        /// </summary>
        private List<EmailManagerUserNameResult> GetAdditiveCreatorUsers(int contractId)
        {
            EmailManagerUserNameResult result = DBContractOne.CreateObject<EmailManagerUserNameResult>();
            ContractAdditive additiveHeader = DBContractOne.CreateObject<ContractAdditive>();
            var query = new TableQuery(additiveHeader, false, "T0");

            query.Fields.Add(additiveHeader.Collumns[ContractAdditive.FieldsName.UserName]);
            query.Where.Add(new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.ContractId], contractId));
            query.Where.Add(new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.Approved));

            return result.FillCollection<EmailManagerUserNameResult>(query);
        }

        private List<EmailManagerUserNameResult> GetAdditiveCreatorUsers(int contractId, int contractLineId)
        {
            EmailManagerUserNameResult result = DBContractOne.CreateObject<EmailManagerUserNameResult>();
            ContractAdditive additiveHeader = DBContractOne.CreateObject<ContractAdditive>();
            ContractAdditiveLine additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();
            var query = new TableQuery(additiveHeader, false, "T0");
            var joinLine = new TableQuery(additiveLine, false, "T1");

            query.Joins.Add(new Join(joinLine, new WhereCollection(
                new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.Id])
                {
                    Value1Column = new QueryParam(additiveLine.Collumns[ContractAdditiveLine.FieldsName.ContractAdditiveId])
                })));

            query.Fields.Add(additiveHeader.Collumns[ContractAdditive.FieldsName.UserName]);
            query.Where.Add(new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.ContractId], contractId));
            query.Where.Add(new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.Approved));
            query.Where.Add(new QueryParam(additiveLine.Collumns[ContractAdditiveLine.FieldsName.ContractLineId], contractLineId));

            return result.FillCollection<EmailManagerUserNameResult>(query);
        }

        /// <summary>
        /// Users of the approval sequences tied to the contract's approval flow rows (DocId equals
        /// the contract id and PlaceId is Contract), one entry per sequence-user row.
        /// </summary>
        private List<EmailManagerUserNameResult> GetContractApprovalUser(int contractId)
        {
            EmailManagerUserNameResult result = DBContractOne.CreateObject<EmailManagerUserNameResult>();
            Approvals.ApprovalFlow appFlowHeader = DBContractOne.CreateObject<Approvals.ApprovalFlow>();
            Approvals.ApprovalPatternSeqUser seqUser = DBContractOne.CreateObject<Approvals.ApprovalPatternSeqUser>();
            var query = new TableQuery(appFlowHeader, false, "T0");
            var joinSeqUser = new TableQuery(seqUser, false, "T1");

            query.Fields.Add(seqUser.Collumns[Approvals.ApprovalPatternSeqUser.FieldsName.UserName]);
            query.Joins.Add(new Join(joinSeqUser, new WhereCollection(
                new QueryParam(appFlowHeader.Collumns[Approvals.ApprovalFlow.FieldsName.SequenceId])
                {
                    Value1Column = new QueryParam(seqUser.Collumns[Approvals.ApprovalPatternSeqUser.FieldsName.SequenceId])
                })));

            query.Where.Add(new QueryParam(appFlowHeader.Collumns[Approvals.ApprovalFlow.FieldsName.DocId], contractId));
            query.Where.Add(new QueryParam(appFlowHeader.Collumns[Approvals.ApprovalFlow.FieldsName.PlaceId], Approvals.ApprovalPlaceEnum.Contract));

            return result.FillCollection<EmailManagerUserNameResult>(query);
        }

        /// <summary>
        /// Approval users of the contract's approved additives: the additive is joined to the
        /// approval flow on additive Id = DocId, then to the sequence users. The PlaceId Contract
        /// condition is added to the joined flow query's own Where collection rather than to the
        /// outer one.
        /// </summary>
        private List<EmailManagerUserNameResult> GetAdditiveApprovalUsers(int contractId)
        {
            EmailManagerUserNameResult result = DBContractOne.CreateObject<EmailManagerUserNameResult>();
            ContractAdditive additiveHeader = DBContractOne.CreateObject<ContractAdditive>();
            Approvals.ApprovalFlow appFlowHeader = DBContractOne.CreateObject<Approvals.ApprovalFlow>();
            Approvals.ApprovalPatternSeqUser seqUser = DBContractOne.CreateObject<Approvals.ApprovalPatternSeqUser>();
            var query = new TableQuery(additiveHeader, false, "T0");
            var joinAppFlow = new TableQuery(appFlowHeader, false, "T1");
            var joinSeqUser = new TableQuery(seqUser, false, "T2");

            query.Fields.Add(seqUser.Collumns[Approvals.ApprovalPatternSeqUser.FieldsName.UserName]);

            query.Joins.Add(new Join(joinAppFlow, new WhereCollection(
                new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.Id])
                {
                    Value1Column = new QueryParam(appFlowHeader.Collumns[Approvals.ApprovalFlow.FieldsName.DocId])
                })));

            query.Joins.Add(new Join(joinSeqUser, new WhereCollection(
                new QueryParam(appFlowHeader.Collumns[Approvals.ApprovalFlow.FieldsName.SequenceId])
                {
                    Value1Column = new QueryParam(seqUser.Collumns[Approvals.ApprovalPatternSeqUser.FieldsName.SequenceId])
                })));

            query.Where.Add(new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.ContractId], contractId));
            query.Where.Add(new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.Approved));
            joinAppFlow.Where.Add(new QueryParam(appFlowHeader.Collumns[Approvals.ApprovalFlow.FieldsName.PlaceId], Approvals.ApprovalPlaceEnum.Contract));

            return result.FillCollection<EmailManagerUserNameResult>(query);
        }

        private List<EmailManagerUserNameResult> GetAdditiveApprovalUsers(int contractId, int contractLineId)
        {
            EmailManagerUserNameResult result = DBContractOne.CreateObject<EmailManagerUserNameResult>();
            ContractAdditive additiveHeader = DBContractOne.CreateObject<ContractAdditive>();
            ContractAdditiveLine additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();
            Approvals.ApprovalFlow appFlowHeader = DBContractOne.CreateObject<Approvals.ApprovalFlow>();
            Approvals.ApprovalPatternSeqUser seqUser = DBContractOne.CreateObject<Approvals.ApprovalPatternSeqUser>();
            var query = new TableQuery(additiveHeader, false, "T0");
            var joinAddLine = new TableQuery(additiveLine, false, "T1");
            var joinAppFlow = new TableQuery(appFlowHeader, false, "T2");
            var joinSeqUser = new TableQuery(seqUser, false, "T3");

            query.Fields.Add(seqUser.Collumns[Approvals.ApprovalPatternSeqUser.FieldsName.UserName]);

            query.Joins.Add(new Join(joinAddLine, new WhereCollection(
                new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.Id])
                {
                    Value1Column = new QueryParam(additiveLine.Collumns[ContractAdditiveLine.FieldsName.ContractAdditiveId])
                })));

            query.Joins.Add(new Join(joinAppFlow, new WhereCollection(
                new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.Id])
                {
                    Value1Column = new QueryParam(appFlowHeader.Collumns[Approvals.ApprovalFlow.FieldsName.DocId])
                })));

            query.Joins.Add(new Join(joinSeqUser, new WhereCollection(
                new QueryParam(appFlowHeader.Collumns[Approvals.ApprovalFlow.FieldsName.SequenceId])
                {
                    Value1Column = new QueryParam(seqUser.Collumns[Approvals.ApprovalPatternSeqUser.FieldsName.SequenceId])
                })));

            query.Where.Add(new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.ContractId], contractId));
            query.Where.Add(new QueryParam(additiveHeader.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.Approved));
            query.Where.Add(new QueryParam(additiveLine.Collumns[ContractAdditiveLine.FieldsName.ContractLineId], contractLineId));
            joinAppFlow.Where.Add(new QueryParam(appFlowHeader.Collumns[Approvals.ApprovalFlow.FieldsName.PlaceId], Approvals.ApprovalPlaceEnum.Contract));

            return result.FillCollection<EmailManagerUserNameResult>(query);
        }

        /// <summary>
        /// Main e-mail of the business partner, with CardCode and CardName aliased into the
        /// result's UserCode and UserName. The query excludes NULL and empty e-mails.
        /// </summary>
        private List<EmailManagerEmailResult> GetEmailFromBusinessPartner(string cardCode)
        {
            var company = Connection.Instance.ConnectionParameter.CompanyDb;
            EmailManagerEmailResult result = DBContractOne.CreateObject<EmailManagerEmailResult>();
            BusinessPartner businessPartner = new BusinessPartner(company);
            var query = new TableQuery(businessPartner, false, "T0");

            businessPartner.Collumns[BusinessPartner.FieldsName.E_Mail].Alias = EmailManagerEmailResult.FieldsName.Email;
            businessPartner.Collumns[BusinessPartner.FieldsName.CardCode].Alias = EmailManagerEmailResult.FieldsName.UserCode;
            businessPartner.Collumns[BusinessPartner.FieldsName.CardName].Alias = EmailManagerEmailResult.FieldsName.UserName;

            query.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.E_Mail]);
            query.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardName]);
            query.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode]);
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.E_Mail], eCondition.IsNotNull));
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.E_Mail], eCondition.Diff, ""));

            return result.FillCollection<EmailManagerEmailResult>(query);
        }

        /// <summary>
        /// Active contact persons of the partner that have a non-empty e-mail. FirstName and
        /// LastName fill UserCode and UserName.
        /// </summary>
        private List<EmailManagerEmailResult> GetEmailFromBusinessPartnerContact(string cardCode)
        {
            var company = Connection.Instance.ConnectionParameter.CompanyDb;
            EmailManagerEmailResult result = DBContractOne.CreateObject<EmailManagerEmailResult>();
            BusinessPartnerContact businessPartner = new BusinessPartnerContact(company);
            var query = new TableQuery(businessPartner, false, "T0");

            businessPartner.Collumns[BusinessPartnerContact.FieldsName.E_MailL].Alias = EmailManagerEmailResult.FieldsName.Email;
            businessPartner.Collumns[BusinessPartnerContact.FieldsName.FirstName].Alias = EmailManagerEmailResult.FieldsName.UserCode;
            businessPartner.Collumns[BusinessPartnerContact.FieldsName.LastName].Alias = EmailManagerEmailResult.FieldsName.UserName;

            query.Fields.Add(businessPartner.Collumns[BusinessPartnerContact.FieldsName.E_MailL]);
            query.Fields.Add(businessPartner.Collumns[BusinessPartnerContact.FieldsName.FirstName]);
            query.Fields.Add(businessPartner.Collumns[BusinessPartnerContact.FieldsName.LastName]);

            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartnerContact.FieldsName.CardCode], cardCode));
            // Active is compared with the string form of Yes produced by YesNoClass.ToYesNoString.
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartnerContact.FieldsName.Active], YesNoClass.ToYesNoString(eYesNo.Yes)));
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartnerContact.FieldsName.E_MailL], eCondition.IsNotNull));
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartnerContact.FieldsName.E_MailL], eCondition.Diff, ""));

            return result.FillCollection<EmailManagerEmailResult>(query);
        }

        /// <summary>
        /// Looks up one user's e-mail in OUSR by USER_CODE. Single quotes in the code are doubled
        /// before it is placed in the literal, and a null code interpolates as an empty string.
        /// </summary>
        private List<EmailManagerEmailResult> GetUserEmail(string userCode)
        {
            List<EmailManagerEmailResult> results = new List<EmailManagerEmailResult>();
            string query = $@"SELECT ISNULL([U_NAME], '') AS [{EmailManagerEmailResult.FieldsName.UserName}]
                                 ,ISNULL([USER_CODE], '') AS [{EmailManagerEmailResult.FieldsName.UserCode}]
                                 ,ISNULL([E_Mail], '') AS [{EmailManagerEmailResult.FieldsName.Email}]
                           FROM [OUSR] 
                           WHERE [USER_CODE] = '{userCode?.Replace("'", "''")}' AND [E_Mail] IS NOT NULL AND [E_Mail] != ''";
            // FormatQuery is applied first, then FunctionFormat with ISNULL and IFNULL, so the
            // ISNULL calls can be written as IFNULL where that spelling is needed.
            query = query.FormatQuery().FunctionFormat("ISNULL", "IFNULL");
            var dataTable = Connection.Instance.SqlServerQuery(query);
            foreach (DataRow row in dataTable.Rows)
            {
                EmailManagerEmailResult result = DBContractOne.CreateObject<EmailManagerEmailResult>();
                result.Email = row.Field<string>(EmailManagerEmailResult.FieldsName.Email);
                // Only Email is copied into the result. A repeat address differing only in case or
                // surrounding spaces is skipped.
                if (results.Any(r => r.Email.ToLower().Trim() == result.Email.ToLower().Trim())) continue;
                results.Add(result);
            }
            return results;
        }
        #endregion

        #region Set Email Template
        private string GetTableItemsHtml(List<EmailManagerContractLineResult> lineResults)
        {
            var sb = new StringBuilder();
            sb.AppendLine("<table>");
            sb.AppendLine("</br>");
            sb.AppendLine("<tr>");
            sb.AppendLine($"<th>{EmailManagerContractLineResult.FieldsDescription.ItemCode}</th>");
            sb.AppendLine($"<th>{EmailManagerContractLineResult.FieldsDescription.ItemName}</th>");
            sb.AppendLine($"<th>{EmailManagerContractLineResult.FieldsDescription.DueDateBase}</th>");
            sb.AppendLine("</tr>");

            foreach (var linesResult in lineResults)
            {
                sb.AppendLine("<tr>");
                sb.AppendLine($"<td>{linesResult.ItemCode}</td>");
                sb.AppendLine($"<td>{linesResult.ItemName}</td>");
                sb.AppendLine($"<td>{linesResult.DueDateBase.Date.ToString("dd/MM/yyyy")}</td>");
                sb.AppendLine("</tr>");
            }

            sb.AppendLine("</table>");

            return sb.ToString();
        }
        #endregion
    }
}
