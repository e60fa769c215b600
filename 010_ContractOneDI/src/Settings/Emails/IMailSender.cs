/*
 * Sends one MailContent through the given EmailAccount.
 */
namespace ContractOne.DI.Settings.Emails
{
    public interface IMailSender
    {
        void Send(EmailAccount account, MailContent content);
    }
}
