/*
 * Keeps the last automatic-send failure in the shared Setting record: Record stores the time and a
 * truncated message, Clear blanks the message, and GetPendingFailure formats it for display. Each
 * method reloads the setting, marks it modified before updating, and logs instead of throwing when
 * anything fails, so a failure while reporting does not reach the caller.
 */
using ContractOne.Common.Localizations;
using log4net;
using System;

namespace ContractOne.DI.Settings.Emails
{
    /// <summary>
    /// Registra a última falha em campos do adaptador, para que os logs em arquivo de cada
    /// serviço não precisem ser localizados para se saber que o envio está parado.
    /// </summary>
    public class SendFailureService : ISendFailureService
    {
        private const int MaxMessageLength = 500;

        private readonly ILog Logger = LogManager.GetLogger(nameof(SendFailureService));

        public void Record(string message)
        {
            try
            {
                Setting setting = Setting.GetSetting();

                setting.LastSendErrorAt = DateTime.Now;
                setting.LastSendError = Truncate(message);
                setting.SetModifyState();
                setting.Update();
            }
            catch (Exception exception)
            {
                Logger.Error("Falha ao registrar o erro do envio automático.", exception);
            }
        }

        public void Clear()
        {
            try
            {
                Setting setting = Setting.GetSetting();

                // Nothing is written when no error is pending; only the message is cleared, and
                // LastSendErrorAt keeps its old value.
                if (!setting.HasSendError)
                    return;

                setting.LastSendError = string.Empty;
                setting.SetModifyState();
                setting.Update();
            }
            catch (Exception exception)
            {
                Logger.Error("Falha ao limpar o erro do envio automático.", exception);
            }
        }

        public string GetPendingFailure()
        {
            try
            {
                Setting setting = Setting.GetSetting();

                if (!setting.HasSendError)
                {
                    Logger.Debug($"Sem falha pendente. LastSendErrorAt=[{setting.LastSendErrorAt:yyyy-MM-dd HH:mm:ss}] LastSendError=[{setting.LastSendError}]");
                    return string.Empty;
                }

                // Index {1} appears twice, putting a blank line between the heading with the time
                // and the stored message.
                return "O envio automático de e-mails falhou em {0}:{1}{1}{2}".i18n(
                    setting.LastSendErrorAt.ToString("dd/MM/yyyy HH:mm"),
                    Environment.NewLine,
                    setting.LastSendError);
            }
            catch (Exception exception)
            {
                Logger.Error("Falha ao consultar o erro do envio automático.", exception);
                return string.Empty;
            }
        }

        private static string Truncate(string message)
        {
            if (string.IsNullOrEmpty(message))
                return string.Empty;

            // Example: a 600-character message keeps its first 500 characters; null becomes empty.
            return message.Length <= MaxMessageLength ? message : message.Substring(0, MaxMessageLength);
        }
    }
}
