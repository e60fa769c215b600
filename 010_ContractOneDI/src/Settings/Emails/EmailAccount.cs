/*
 * Builds one send-ready description of an SMTP account from either of two settings types, so the
 * sending code needs to handle only one shape. Each factory asks the setting to validate itself
 * first. It then copies the server, address and credential fields, trimming the host and address
 * strings and casting the numeric auth type and provider to enums. GetUserName picks the login
 * name from the OAuth account or the sender address.
 */
using System;
using ContractOne.DI.Settings.SettingEmail;

namespace ContractOne.DI.Settings.Emails
{
    public class EmailAccount
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public bool UseSsl { get; set; }
        public string FromAddress { get; set; }
        public string CopyAddress { get; set; }
        public EmailAuthType AuthType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public EmailOAuthProvider Provider { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string TenantId { get; set; }
        public string RefreshToken { get; set; }

        /// <summary>
        /// True only when AuthType is OAuth2. The authentication exception uses this to choose
        /// between its token message and its password message.
        /// </summary>
        public bool UseOAuth2 { get { return EmailAuthType.OAuth2.Equals(AuthType); } }

        public static EmailAccount From(EmailSetting emailSetting)
        {
            // Validation runs before any field is read, so a setting that fails it throws here and
            // no account is built.
            emailSetting.ValidateToSend();

            return new EmailAccount
            {
                Host = Trim(emailSetting.EmailSmtp),
                Port = emailSetting.EmailPort,
                UseSsl = emailSetting.EmailSsl,
                FromAddress = Trim(emailSetting.Email),
                CopyAddress = Trim(emailSetting.EmailCopy),
                AuthType = (EmailAuthType)emailSetting.AuthType,
                UserName = GetUserName(emailSetting.UseOAuth2, emailSetting.OAuthAccount, emailSetting.Email),
                Password = emailSetting.EmailPassword,
                Provider = (EmailOAuthProvider)emailSetting.OAuthProvider,
                ClientId = emailSetting.OAuthClientId,
                ClientSecret = emailSetting.OAuthClientSecret,
                TenantId = emailSetting.OAuthTenantId,
                RefreshToken = emailSetting.OAuthRefreshToken
            };
        }

        public static EmailAccount From(SettingEmail.SettingEmail settingEmail)
        {
            settingEmail.ValidateToSend();

            return new EmailAccount
            {
                Host = Trim(settingEmail.EmailSmtp),
                Port = settingEmail.EmailPort,
                UseSsl = settingEmail.EmailSsl == 1,
                FromAddress = Trim(settingEmail.Email),
                CopyAddress = Trim(settingEmail.EmailCopy),
                AuthType = (EmailAuthType)settingEmail.AuthType,
                UserName = GetUserName(settingEmail.UseOAuth2, settingEmail.OAuthAccount, settingEmail.Email),
                Password = settingEmail.EmailPassword,
                Provider = (EmailOAuthProvider)settingEmail.OAuthProvider,
                ClientId = settingEmail.OAuthClientId,
                ClientSecret = settingEmail.OAuthClientSecret,
                TenantId = settingEmail.OAuthTenantId,
                RefreshToken = settingEmail.OAuthRefreshToken
            };
        }

        private static string Trim(string value)
        {
            return value == null ? null : value.Trim();
        }

        /// <summary>
        /// The OAuth decision comes from the setting's own UseOAuth2 flag, which the caller passes
        /// in, not from the AuthType cast above.
        /// </summary>
        private static string GetUserName(bool useOAuth2, string oauthAccount, string email)
        {
            if (!useOAuth2)
                return Trim(email);

            // With OAuth2, a non-empty OAuth account wins; otherwise the sender address is used. A
            // whitespace-only account such as "   " is not empty, so it is chosen and trimmed to
            // an empty string.
            return String.IsNullOrEmpty(oauthAccount) ? Trim(email) : Trim(oauthAccount);
        }
    }
}
