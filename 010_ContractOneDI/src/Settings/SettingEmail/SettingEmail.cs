/*
 * Holds one stored e-mail sending configuration as a table adapter whose values live in private
 * TableAdapterField objects, each pairing a column name, a translated label and a type or size.
 * Typed properties write into each field's Value and read back through the field's typed getters,
 * and two derived flags interpret AuthType and OAuthProvider. GetTableAdapterField builds a
 * separate, fresh collection describing the same columns, while the private fields carry this
 * instance's data. Validate checks only lengths and sign; ValidateToSend runs Validate first, then
 * requires the values needed to send, choosing password or OAuth checks from AuthType.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.Emails;
using Obberel.DI;
using System;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Settings.SettingEmail
{
    public class SettingEmail : TableAdapter
    {
        public const string CODE = "01";

        public struct Definition
        {
            /// <summary>
            /// Computed once, when the struct is first touched, from the default-prefixed name and
            /// then upper-cased.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("SettingEmail").ToUpper();
        }

        /// <summary>
        /// Stored column names shared by the instance fields and GetTableAdapterField; the column
        /// for UseDefaultCredentials is the shorter UseDefCredentials, so code that works with
        /// columns should use these constants rather than the property names.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string Domain = "Domain";
            public static readonly string EmailSmtp = "EmailSmtp";
            public static readonly string Email = "Email";
            public static readonly string EmailPassword = "EmailPassword";
            public static readonly string EmailSsl = "EmailSsl";
            public static readonly string EmailPort = "EmailPort";
            public static readonly string EmailCopy = "EmailCopy";
            public static readonly string UseDefaultCredentials = "UseDefCredentials";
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
        /// Labels passed through i18n once, at static initialization, so whatever text i18n returns
        /// at that moment is kept for the life of the process.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Code = i18n("Código");
            public static readonly string Domain = i18n("Dominio");
            public static readonly string EmailSmtp = i18n("Smtp");
            public static readonly string Email = i18n("E-mail");
            public static readonly string EmailPassword = i18n("Senha");
            public static readonly string EmailSsl = i18n("SSL");
            public static readonly string EmailPort = i18n("Porta");
            public static readonly string EmailCopy = i18n("EmailCopy");
            public static readonly string UseDefaultCredentials = i18n("Credenciais Padrão");
            public static readonly string AuthType = i18n("Tipo de Autenticação");
            public static readonly string OAuthProvider = i18n("Provedor OAuth");
            public static readonly string OAuthClientId = i18n("Client ID");
            public static readonly string OAuthClientSecret = i18n("Client Secret");
            public static readonly string OAuthTenantId = i18n("Tenant ID");
            public static readonly string OAuthRefreshToken = i18n("Token de Renovação");
            public static readonly string OAuthAccount = i18n("Conta Conectada");
            public static readonly string OAuthAuthorizedAt = i18n("Autorizado em");
        }

        /// <summary>
        /// The third argument is either a DbType or a numeric size; the sizes 64 and 100 match the
        /// limits Validate enforces for Domain, EmailSmtp, Email, EmailPassword and EmailCopy, so a
        /// change to one should be made in both.
        /// </summary>
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, FieldsDescription.Code, DbType.String);
        private readonly TableAdapterField m_Domain = new TableAdapterField(FieldsName.Domain, FieldsDescription.Domain, 64);
        private readonly TableAdapterField m_EmailSmtp = new TableAdapterField(FieldsName.EmailSmtp, FieldsDescription.EmailSmtp, 64);
        private readonly TableAdapterField m_Email = new TableAdapterField(FieldsName.Email, FieldsDescription.Email, 64);
        private readonly TableAdapterField m_EmailPassword = new TableAdapterField(FieldsName.EmailPassword, FieldsDescription.EmailPassword, 100);
        private readonly TableAdapterField m_EmailSsl = new TableAdapterField(FieldsName.EmailSsl, FieldsDescription.EmailSsl, DbType.Int32);
        private readonly TableAdapterField m_EmailPort = new TableAdapterField(FieldsName.EmailPort, FieldsDescription.EmailPort, DbType.Int32);
        private readonly TableAdapterField m_EmailCopy = new TableAdapterField(FieldsName.EmailCopy, FieldsDescription.EmailCopy, 64);
        private readonly TableAdapterField m_UseDefaultCredentials = new TableAdapterField(FieldsName.UseDefaultCredentials, FieldsDescription.UseDefaultCredentials, DbType.Int32);
        private readonly TableAdapterField m_AuthType = new TableAdapterField(FieldsName.AuthType, FieldsDescription.AuthType, DbType.Int32);
        private readonly TableAdapterField m_OAuthProvider = new TableAdapterField(FieldsName.OAuthProvider, FieldsDescription.OAuthProvider, DbType.Int32);
        private readonly TableAdapterField m_OAuthClientId = new TableAdapterField(FieldsName.OAuthClientId, FieldsDescription.OAuthClientId, 200);
        private readonly TableAdapterField m_OAuthClientSecret = new TableAdapterField(FieldsName.OAuthClientSecret, FieldsDescription.OAuthClientSecret, 254);
        private readonly TableAdapterField m_OAuthTenantId = new TableAdapterField(FieldsName.OAuthTenantId, FieldsDescription.OAuthTenantId, 100);
        /// <summary>
        /// Declared by DbType rather than a size, like Code, so no length is given here for the
        /// refresh token.
        /// </summary>
        private readonly TableAdapterField m_OAuthRefreshToken = new TableAdapterField(FieldsName.OAuthRefreshToken, FieldsDescription.OAuthRefreshToken, DbType.String);
        private readonly TableAdapterField m_OAuthAccount = new TableAdapterField(FieldsName.OAuthAccount, FieldsDescription.OAuthAccount, 150);
        private readonly TableAdapterField m_OAuthAuthorizedAt = new TableAdapterField(FieldsName.OAuthAuthorizedAt, FieldsDescription.OAuthAuthorizedAt, DbType.DateTime);

        public override void Create()
        {
        }

        /// <summary>
        /// Returns a new collection on each call with new field objects, listing every column in
        /// the same order and with the same names, labels and types or sizes as the private fields;
        /// it does not carry this instance's values, and any column added above should be added
        /// here too.
        /// </summary>
        public TableAdapterFieldCollection GetTableAdapterField()
        {
            TableAdapterFieldCollection fields = new TableAdapterFieldCollection();
            fields.Add(new TableAdapterField(FieldsName.Code, FieldsDescription.Code, DbType.String));
            fields.Add(new TableAdapterField(FieldsName.Domain, FieldsDescription.Domain, 64));
            fields.Add(new TableAdapterField(FieldsName.EmailSmtp, FieldsDescription.EmailSmtp, 64));
            fields.Add(new TableAdapterField(FieldsName.Email, FieldsDescription.Email, 64));
            fields.Add(new TableAdapterField(FieldsName.EmailPassword, FieldsDescription.EmailPassword, 100));
            fields.Add(new TableAdapterField(FieldsName.EmailSsl, FieldsDescription.EmailSsl, DbType.Int32));
            fields.Add(new TableAdapterField(FieldsName.EmailPort, FieldsDescription.EmailPort, DbType.Int32));
            fields.Add(new TableAdapterField(FieldsName.EmailCopy, FieldsDescription.EmailCopy, 64));
            fields.Add(new TableAdapterField(FieldsName.UseDefaultCredentials, FieldsDescription.UseDefaultCredentials, DbType.Int32));
            fields.Add(new TableAdapterField(FieldsName.AuthType, FieldsDescription.AuthType, DbType.Int32));
            fields.Add(new TableAdapterField(FieldsName.OAuthProvider, FieldsDescription.OAuthProvider, DbType.Int32));
            fields.Add(new TableAdapterField(FieldsName.OAuthClientId, FieldsDescription.OAuthClientId, 200));
            fields.Add(new TableAdapterField(FieldsName.OAuthClientSecret, FieldsDescription.OAuthClientSecret, 254));
            fields.Add(new TableAdapterField(FieldsName.OAuthTenantId, FieldsDescription.OAuthTenantId, 100));
            fields.Add(new TableAdapterField(FieldsName.OAuthRefreshToken, FieldsDescription.OAuthRefreshToken, DbType.String));
            fields.Add(new TableAdapterField(FieldsName.OAuthAccount, FieldsDescription.OAuthAccount, 150));
            fields.Add(new TableAdapterField(FieldsName.OAuthAuthorizedAt, FieldsDescription.OAuthAuthorizedAt, DbType.DateTime));
            return fields;
        }

        /// <summary>
        /// Plain auto-property, not backed by a TableAdapterField and absent from
        /// GetTableAdapterField, so it is not part of the column set described here.
        /// </summary>
        public bool ExistInSbo { get; set; }

        #region Propriedades

        public string Code
        {
            get { return m_Code.GetString(); }
            set { m_Code.Value = value; }
        }

        public string Domain
        {
            get { return m_Domain.GetString(); }
            set { m_Domain.Value = value; }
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

        /// <summary>
        /// Stored and exposed as an int rather than a bool, read through GetInt32; the same holds
        /// for UseDefaultCredentials, AuthType and OAuthProvider.
        /// </summary>
        public int EmailSsl
        {
            get { return m_EmailSsl.GetInt32(); }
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

        public int UseDefaultCredentials
        {
            get { return m_UseDefaultCredentials.GetInt32(); }
            set { m_UseDefaultCredentials.Value = value; }
        }

        public int AuthType
        {
            get { return m_AuthType.GetInt32(); }
            set { m_AuthType.Value = value; }
        }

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
        /// Casts the stored AuthType integer to EmailAuthType and is true only when it equals
        /// OAuth2; any other stored number, including ones outside the enum, counts as password
        /// authentication.
        /// </summary>
        public bool UseOAuth2
        {
            get { return EmailAuthType.OAuth2.Equals((EmailAuthType)AuthType); }
        }

        public bool RequiresClientSecret
        {
            // True only for the Google provider, so ValidateToSend demands a client secret for
            // Google and lets any other provider pass with an empty secret.
            get { return EmailOAuthProvider.Google.Equals((EmailOAuthProvider)OAuthProvider); }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Checks only upper length limits on five text fields and a non-negative port, throwing a
        /// plain Exception on the first failure; empty or null values pass, and the OAuth text
        /// fields are not length-checked here.
        /// </summary>
        public void Validate()
        {
            #region Domain

            // The null check comes first so a missing value is accepted; for example a
            // 70-character Domain throws, with 70 passed as the message argument.
            if (Domain != null && Domain.Length > 64)
                throw new Exception(i18n("Campo Dominio não pode possuir mais que 64 caracteres. Tamanho atual: {0}", Domain.Length));

            #endregion

            #region EmailSmtp

            if (EmailSmtp != null && EmailSmtp.Length > 64)
                throw new Exception(i18n("Campo Smtp não pode possuir mais que 64 caracteres. Tamanho atual: {0}", EmailSmtp.Length));

            #endregion

            #region Email

            if (Email != null && Email.Length > 64)
                throw new Exception(i18n("Campo Email não pode possuir mais que 64 caracteres. Tamanho atual: {0}", Email.Length));

            #endregion

            #region Password

            // Password allows 100 characters, wider than the 64 used for the other text fields,
            // matching its field size.
            if (EmailPassword != null && EmailPassword.Length > 100)
                throw new Exception(i18n("Campo Senha não pode conter mais que 100 caracteres. Tamanho atual: {0}", EmailPassword.Length));

            #endregion

            #region Porta

            // Read once into a local so the check and the message use the same value; a port of
            // zero passes this check, and only negative numbers are rejected.
            int port = EmailPort;
            if (port < 0)
                throw new Exception(i18n("Campo EmailPort não pode ser menor que 0. Valor atual: {0}", port));

            #endregion

            #region Email Copy

            // EmailCopy is validated by length alone; its content is not checked as an address.
            if (EmailCopy != null && EmailCopy.Length > 64)
                throw new Exception(i18n("Campo EmailCopy não pode conter mais que 64 caracteres. Tamanho atual: {0}", EmailCopy.Length));

            #endregion
        }

        /// <summary>
        /// Pre-send check that throws EmailConfigurationException naming the first missing value,
        /// after Validate has passed.
        /// </summary>
        public void ValidateToSend()
        {
            // Runs first, so an oversized or negative value raises a plain Exception before any
            // missing-value check is reached.
            Validate();

            if (string.IsNullOrEmpty(EmailSmtp))
                throw new EmailConfigurationException(i18n("Smtp não informado."));

            if (decimal.Zero.Equals(EmailPort))
                throw new EmailConfigurationException(i18n("Porta não informada."));

            // Checks run in a fixed order, Smtp, port, e-mail, then credentials, so only the first
            // missing value is reported.
            if (string.IsNullOrEmpty(Email))
                throw new EmailConfigurationException(i18n("E-mail não informado."));

            // Password authentication needs only EmailPassword; the OAuth branch ignores the
            // password entirely and instead needs a client ID, a client secret for Google, and a
            // refresh token.
            if (!UseOAuth2)
            {
                if (string.IsNullOrEmpty(EmailPassword))
                    throw new EmailConfigurationException(i18n("Senha não informada."));
            }
            else
            {
                if (string.IsNullOrEmpty(OAuthClientId))
                    throw new EmailConfigurationException(i18n("Client ID não informado."));

                // For example, AuthType OAuth2 with a non-Google provider, a client ID and a
                // refresh token passes even when OAuthClientSecret is empty.
                if (RequiresClientSecret && string.IsNullOrEmpty(OAuthClientSecret))
                    throw new EmailConfigurationException(i18n("Client Secret não informado."));

                // An empty refresh token is reported as an unconnected account, telling the user
                // to connect the account before sending.
                if (string.IsNullOrEmpty(OAuthRefreshToken))
                    throw new EmailConfigurationException(i18n("Conta não conectada. Utilize o botão Conectar conta para autorizar o envio."));
            }
        }

        #endregion
    }
}
