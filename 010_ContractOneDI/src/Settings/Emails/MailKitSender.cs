/*
 * Sends one message per call over a fresh MailKit SMTP connection: Send connects, authenticates,
 * sends and then disconnects, in that order. Password accounts log in with user name and password.
 * OAuth2 accounts first get an access token from the injected token service. Library failures at
 * each step become the application's email exceptions, partly by classifying the server's message
 * text with SmtpFailureClassifier.
 */
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using ContractOne.DI.Settings.Emails.OAuth;
using System;
using System.Threading;

namespace ContractOne.DI.Settings.Emails
{
    /// <summary>
    /// Envia mensagens usando a MailKit, que contempla a autenticação OAuth2 exigida pelos provedores em uso.
    /// </summary>
    public class MailKitSender : IMailSender
    {
        /// <summary>
        /// 100000 ms, that is 100 seconds, applied to the client before it connects.
        /// </summary>
        private const int TimeoutInMilliseconds = 100000;
        private const int ImplicitSslPort = 465;

        private readonly IOAuthTokenService _tokenService;

        public MailKitSender() : this(new OAuthTokenService())
        {
        }

        public MailKitSender(IOAuthTokenService tokenService)
        {
            _tokenService = tokenService;
        }

        public void Send(EmailAccount account, MailContent content)
        {
            using (SmtpClient client = new SmtpClient())
            {
                client.Timeout = TimeoutInMilliseconds;

                Connect(client, account);
                Authenticate(client, account);
                SendMessage(client, account, content);

                // Disconnect(true) sends QUIT before closing; when an earlier step throws, this
                // line is skipped and only the using block disposes the client.
                client.Disconnect(true);
            }
        }

        private static void SendMessage(SmtpClient client, EmailAccount account, MailContent content)
        {
            try
            {
                client.Send(CreateMessage(account, content));
            }
            catch (SmtpCommandException exception) when (SmtpFailureClassifier.IsSenderNotAllowed(exception.Message))
            {
                // Only command errors whose text the classifier reads as a sender refusal become
                // EmailSenderNotAllowedException; any other send error propagates unchanged.
                throw new EmailSenderNotAllowedException(account);
            }
        }

        private static void Connect(SmtpClient client, EmailAccount account)
        {
            try
            {
                client.Connect(account.Host, account.Port, GetSecureSocketOptions(account));
            }
            catch (Exception exception)
            {
                // Every connection failure, whatever its type, is reported as the server being
                // unavailable.
                throw new EmailServerUnavailableException(account, exception);
            }
        }

        private void Authenticate(SmtpClient client, EmailAccount account)
        {
            try
            {
                if (!account.UseOAuth2)
                {
                    client.Authenticate(account.UserName, account.Password);
                    return;
                }

                // Exceptions from the token service, such as
                // OAuthReauthenticationRequiredException, match none of the catch clauses below
                // and reach the caller unchanged.
                string accessToken = _tokenService.GetAccessToken(account);
                client.Authenticate(new SaslMechanismOAuth2(account.UserName, accessToken));
            }
            catch (AuthenticationException exception)
            {
                throw new EmailAuthenticationException(account, exception);
            }
            catch (SmtpProtocolException exception)
            {
                // Protocol and command errors during login are split by message text: credential
                // refusal wording or codes give EmailAuthenticationException, anything else
                // EmailServerUnavailableException.
                throw GetDisconnectionException(account, exception);
            }
            catch (SmtpCommandException exception)
            {
                throw GetDisconnectionException(account, exception);
            }
        }

        private static Exception GetDisconnectionException(EmailAccount account, Exception exception)
        {
            return SmtpFailureClassifier.IsCredentialRefusal(exception.Message)
                ? new EmailAuthenticationException(account, exception)
                : new EmailServerUnavailableException(account, exception);
        }

        private static MimeMessage CreateMessage(EmailAccount account, MailContent content)
        {
            MimeMessage message = new MimeMessage();

            message.From.Add(MailboxAddress.Parse(account.FromAddress));
            message.To.Add(MailboxAddress.Parse(content.To));

            if (!string.IsNullOrEmpty(account.CopyAddress))
                message.Cc.Add(MailboxAddress.Parse(account.CopyAddress));

            message.Subject = content.Subject;
            message.Body = CreateBody(content);

            return message;
        }

        /// <summary>
        /// As imagens são anexadas ao corpo HTML e referenciadas por <c>cid</c>, para que apareçam no próprio corpo do e-mail.
        /// </summary>
        private static MimeEntity CreateBody(MailContent content)
        {
            BodyBuilder builder = new BodyBuilder();

            // Plain-text messages ignore InlineImages; a null Body becomes an empty body in both
            // branches.
            if (!content.IsHtml)
            {
                builder.TextBody = content.Body ?? string.Empty;
                return builder.ToMessageBody();
            }

            builder.HtmlBody = content.Body ?? string.Empty;

            foreach (MailInlineImage image in content.InlineImages)
            {
                // The first argument of LinkedResources.Add is used as the file name; ContentId is
                // then set explicitly so that cid: references in the HTML resolve to this part.
                MimeEntity attachment = builder.LinkedResources.Add(image.ContentId, image.Content,
                    ContentType.Parse(image.MediaType));

                attachment.ContentId = image.ContentId;
            }

            return builder.ToMessageBody();
        }

        private static SecureSocketOptions GetSecureSocketOptions(EmailAccount account)
        {
            // Examples: UseSsl false gives no encryption on any port; UseSsl true with port 465
            // gives TLS from the first byte; UseSsl true with port 587 or any other port gives
            // STARTTLS.
            if (!account.UseSsl)
                return SecureSocketOptions.None;

            return ImplicitSslPort.Equals(account.Port)
                ? SecureSocketOptions.SslOnConnect
                : SecureSocketOptions.StartTls;
        }
    }
}
