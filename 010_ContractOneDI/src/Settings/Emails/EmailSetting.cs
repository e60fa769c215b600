/*
 * Holds the outgoing mail settings (SMTP host, port, account, password, SSL and copy address, plus
 * the OAuth2 client, tenant and token data) as adapter fields, and checks before a message is
 * built that enough of them are filled in to send. Each public property reads its value through
 * the typed getter of a private TableAdapterField and writes by assigning that field's Value. Each
 * field is built from the matching FieldsName and FieldsDescription entries. ValidateToSend stops
 * at the first missing value with an EmailConfigurationException. Whether it runs the password
 * check or the OAuth2 checks depends on the derived UseOAuth2 and RequiresClientSecret flags.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Settings.Emails.OAuth;

namespace ContractOne.DI.Settings.Emails
{
    public class EmailSetting : TableAdapter
    {
        public override void Create()
        {

        }

        public string EmailSmtp
        {
            get { return m_EmailSmtp.GetString(); }
            set { m_EmailSmtp.Value = value; }
        }

        public string Email
        {
            get { return m_Email.GetString(); }
            set { m_Email.Value = value; }
        }

        public string EmailPassword
        {
            get { return m_EmailPassword.GetString(); }
            set { m_EmailPassword.Value = value; }
        }

        public bool EmailSsl
        {
            get { return m_EmailSsl.GetBoolean(); }
            set { m_EmailSsl.Value = value; }
        }

        public int EmailPort
        {
            get { return m_EmailPort.GetInt32(); }
            set { m_EmailPort.Value = value; }
        }

        public string EmailCopy
        {
            get { return m_EmailCopy.GetString(); }
            set { m_EmailCopy.Value = value; }
        }

        public bool EmailUseDefaultCredentials
        {
            get { return m_EmailUseDefaultCredentials.GetBoolean(); }
            set { m_EmailUseDefaultCredentials.Value = value; }
        }

        /// <summary>
        /// Stored as a plain integer and interpreted only through UseOAuth2, which casts it to
        /// EmailAuthType; any code other than the OAuth2 member selects the password check in
        /// ValidateToSend.
        /// </summary>
        public int AuthType
        {
            get { return m_AuthType.GetInt32(); }
            set { m_AuthType.Value = value; }
        }

        /// <summary>
        /// Integer code read as EmailOAuthProvider by RequiresClientSecret; OAuthProviderFactory
        /// switches on the same enum to pick the provider class.
        /// </summary>
        public int OAuthProvider
        {
            get { return m_OAuthProvider.GetInt32(); }
            set { m_OAuthProvider.Value = value; }
        }

        public string OAuthClientId
        {
            get { return m_OAuthClientId.GetString(); }
            set { m_OAuthClientId.Value = value; }
        }

        public string OAuthClientSecret
        {
            get { return m_OAuthClientSecret.GetString(); }
            set { m_OAuthClientSecret.Value = value; }
        }

        public string OAuthTenantId
        {
            get { return m_OAuthTenantId.GetString(); }
            set { m_OAuthTenantId.Value = value; }
        }

        /// <summary>
        /// ValidateOAuth refuses to send while this is empty, because the account has then not been
        /// connected yet.
        /// </summary>
        public string OAuthRefreshToken
        {
            get { return m_OAuthRefreshToken.GetString(); }
            set { m_OAuthRefreshToken.Value = value; }
        }

        public string OAuthAccount
        {
            get { return m_OAuthAccount.GetString(); }
            set { m_OAuthAccount.Value = value; }
        }

        public DateTime OAuthAuthorizedAt
        {
            get { return m_OAuthAuthorizedAt.GetDateTime(); }
            set { m_OAuthAuthorizedAt.Value = value; }
        }

        /// <summary>
        /// True only when the stored AuthType code equals EmailAuthType.OAuth2; casting an int to
        /// an enum does not fail on unknown codes, so those simply give false.
        /// </summary>
        public bool UseOAuth2
        {
            get { return EmailAuthType.OAuth2.Equals((EmailAuthType)AuthType); }
        }

        /// <summary>
        /// Only the Google provider needs a client secret, matching
        /// GoogleOAuthProvider.UsesClientSecret; for Microsoft, ValidateOAuth accepts an empty
        /// OAuthClientSecret.
        /// </summary>
        public bool RequiresClientSecret
        {
            get { return EmailOAuthProvider.Google.Equals((EmailOAuthProvider)OAuthProvider); }
        }

        /// <summary>
        /// Garante que as configurações permitem o envio antes da montagem da mensagem.
        /// </summary>
        public void ValidateToSend()
        {
            // Checks run in a fixed order and the first missing value throws, so a setting with
            // neither host nor port reports only the missing SMTP host.
            if (string.IsNullOrEmpty(EmailSmtp))
                throw new EmailConfigurationException("Smtp não informado.".i18n());

            // Port 0 is treated as not set; negative or other out-of-range numbers are not checked
            // here.
            if (0.Equals(EmailPort))
                throw new EmailConfigurationException("Porta não informada.".i18n());

            if (string.IsNullOrEmpty(Email))
                throw new EmailConfigurationException("E-mail não informado.".i18n());

            // OAuth2 accounts skip the password check and go through ValidateOAuth instead; for
            // example, AuthType set to OAuth2 with an empty EmailPassword still passes if the
            // OAuth values are present.
            if (UseOAuth2)
                ValidateOAuth();
            else if (string.IsNullOrEmpty(EmailPassword))
                throw new EmailConfigurationException("Senha não informada.".i18n());
        }

        /// <summary>
        /// Called only from ValidateToSend after host, port and address have passed. OAuthTenantId
        /// and OAuthAccount are not checked, so an empty tenant is accepted here.
        /// </summary>
        private void ValidateOAuth()
        {
            if (string.IsNullOrEmpty(OAuthClientId))
                throw new EmailConfigurationException("Client ID não informado.".i18n());

            if (RequiresClientSecret && string.IsNullOrEmpty(OAuthClientSecret))
                throw new EmailConfigurationException("Client Secret não informado.".i18n());

            // The refresh token is what OAuthTokenService exchanges for access tokens, so without
            // it no SMTP login is possible; the message tells the user to connect the account.
            if (string.IsNullOrEmpty(OAuthRefreshToken))
                throw new EmailConfigurationException("Conta não conectada. Utilize o botão Conectar conta para autorizar o envio.".i18n());
        }

        /// <summary>
        /// Column names passed to each TableAdapterField below; each constant equals the name of
        /// the property it backs.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string EmailSmtp = "EmailSmtp";
            public static readonly string Email = "Email";
            public static readonly string EmailPassword = "EmailPassword";
            public static readonly string EmailSsl = "EmailSsl";
            public static readonly string EmailPort = "EmailPort";
            public static readonly string EmailCopy = "EmailCopy";
            public static readonly string EmailUseDefaultCredentials = "EmailUseDefaultCredentials";

            public static readonly string AuthType = "AuthType";
            public static readonly string OAuthProvider = "OAuthProvider";
            public static readonly string OAuthClientId = "OAuthClientId";
            public static readonly string OAuthClientSecret = "OAuthClientSecret";
            public static readonly string OAuthTenantId = "OAuthTenantId";
            public static readonly string OAuthRefreshToken = "OAuthRefreshToken";
            public static readonly string OAuthAccount = "OAuthAccount";
            public static readonly string OAuthAuthorizedAt = "OAuthAuthorizedAt";

        }

        /// <summary>
        /// Display labels for the same fields, passed through i18n once during the struct's static
        /// initialization rather than on each read.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string EmailSmtp = "Smtp".i18n();
            public static readonly string Email = "E-mail".i18n();
            public static readonly string EmailPassword = "Senha".i18n();
            public static readonly string EmailSsl = "SSL".i18n();
            public static readonly string EmailPort = "Porta".i18n();
            public static readonly string EmailCopy = "E-mail Secundário".i18n();
            public static readonly string EmailUseDefaultCredentials = "Credenciais Padrão".i18n();

            public static readonly string AuthType = "Tipo de Autenticação".i18n();
            public static readonly string OAuthProvider = "Provedor OAuth".i18n();
            public static readonly string OAuthClientId = "Client ID".i18n();
            public static readonly string OAuthClientSecret = "Client Secret".i18n();
            public static readonly string OAuthTenantId = "Tenant ID".i18n();
            public static readonly string OAuthRefreshToken = "Token de Renovação".i18n();
            public static readonly string OAuthAccount = "Conta Conectada".i18n();
            public static readonly string OAuthAuthorizedAt = "Autorizado em".i18n();
        }

        /// <summary>
        /// Fields read through GetString pass a number as the third argument (64 here, 4000 for the
        /// refresh token), while the Boolean, Int32 and DateTime fields pass the matching DbType.
        /// Instance field initializers run in the order written, and the static FieldsName and
        /// FieldsDescription values are initialized before their first use here.
        /// </summary>
        private readonly TableAdapterField m_EmailSmtp = new TableAdapterField(FieldsName.EmailSmtp, FieldsDescription.EmailSmtp, 64);
        private readonly TableAdapterField m_Email = new TableAdapterField(FieldsName.Email, FieldsDescription.Email, 64);
        private readonly TableAdapterField m_EmailPassword = new TableAdapterField(FieldsName.EmailPassword, FieldsDescription.EmailPassword, 100);
        private readonly TableAdapterField m_EmailSsl = new TableAdapterField(FieldsName.EmailSsl, FieldsDescription.EmailSsl, DbType.Boolean);
        private readonly TableAdapterField m_EmailPort = new TableAdapterField(FieldsName.EmailPort, FieldsDescription.EmailPort, DbType.Int32);
        private readonly TableAdapterField m_EmailCopy = new TableAdapterField(FieldsName.EmailCopy, FieldsDescription.EmailCopy, 64);
        private readonly TableAdapterField m_EmailUseDefaultCredentials = new TableAdapterField(FieldsName.EmailUseDefaultCredentials, FieldsDescription.EmailUseDefaultCredentials, DbType.Boolean);

        private readonly TableAdapterField m_AuthType = new TableAdapterField(FieldsName.AuthType, FieldsDescription.AuthType, DbType.Int32);
        private readonly TableAdapterField m_OAuthProvider = new TableAdapterField(FieldsName.OAuthProvider, FieldsDescription.OAuthProvider, DbType.Int32);
        private readonly TableAdapterField m_OAuthClientId = new TableAdapterField(FieldsName.OAuthClientId, FieldsDescription.OAuthClientId, 200);
        private readonly TableAdapterField m_OAuthClientSecret = new TableAdapterField(FieldsName.OAuthClientSecret, FieldsDescription.OAuthClientSecret, 254);
        private readonly TableAdapterField m_OAuthTenantId = new TableAdapterField(FieldsName.OAuthTenantId, FieldsDescription.OAuthTenantId, 100);
        private readonly TableAdapterField m_OAuthRefreshToken = new TableAdapterField(FieldsName.OAuthRefreshToken, FieldsDescription.OAuthRefreshToken, 4000);
        private readonly TableAdapterField m_OAuthAccount = new TableAdapterField(FieldsName.OAuthAccount, FieldsDescription.OAuthAccount, 150);
        private readonly TableAdapterField m_OAuthAuthorizedAt = new TableAdapterField(FieldsName.OAuthAuthorizedAt, FieldsDescription.OAuthAuthorizedAt, DbType.DateTime);
    }
}
