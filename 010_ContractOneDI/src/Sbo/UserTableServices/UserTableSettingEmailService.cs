/*
 * Creates the e-mail configuration store in SAP Business One through the DI API. It consists of a
 * master-data user table, sixteen user fields on it for SMTP settings and OAuth2 data, and a
 * user-defined object over that table. AddUserTable first adds the table and then each field
 * through the field repository. AddUdo registers the object through the UDO repository. All calls
 * share the constructor's Company and the one table name in SettingEmailTableName. Since the
 * object is built over the table that AddUserTable creates, AddUserTable has to run before AddUdo.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings.SettingEmail;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.UserTableServices
{
    public class UserTableSettingEmailService : UserTableService
    {
        #region [ Atributos ]

        /// <summary>
        /// Connection shared by every repository call in this class; it is assigned only in the
        /// constructor.
        /// </summary>
        private Company _company;
        private ITableUserRepository _tableUserRep;
        private IUserFieldRepository _userFieldRep;
        private IUdoRepository _udoRepo;

        /// <summary>
        /// Table name read from the SettingEmail definition and reused for the table, the UDO's
        /// Code and TableName, and each field's SboTableName, so all of them refer to one table.
        /// </summary>
        private readonly string SettingEmailTableName = Settings.SettingEmail.SettingEmail.Definition.TableName;

        #endregion

        public UserTableSettingEmailService(Company company, ITableUserRepository tableUserRep, IUserFieldRepository userFieldRep, IUdoRepository udoRepo)
        {
            _company = company;
            _tableUserRep = tableUserRep;
            _userFieldRep = userFieldRep;
            _udoRepo = udoRepo;
        }

        #region [ Métodos ]

        /// <summary>
        /// Table first, then fields, because every field is attached to this table. The fields are
        /// then added one at a time in the order CreateUserFieldsToSettingEmail returns them.
        /// </summary>
        public void AddUserTable()
        {
            UserTable userTable = GetSettingEmail();
            _tableUserRep.AddTable(userTable, _company);

            List<UserField> userFields = CreateUserFieldsToSettingEmail();
            AddUserFields(userFields, _company);
        }

        /// <summary>
        /// Builds the object from the same table definition and hands it, with the shared Company,
        /// to the UDO repository in one call.
        /// </summary>
        public void AddUdo()
        {
            Udo udo = CreateUdo();
            _udoRepo.Add(udo, _company);
        }

        #endregion

        #region [ Métodos Auxiliares ]

        /// <summary>
        /// A new instance is built on every call, so the table added here and the UDO built in
        /// CreateUdo always agree on name, description and master-data type.
        /// </summary>
        private UserTable GetSettingEmail()
        {
            return new UserTable()
            {
                TableName = SettingEmailTableName,
                TableDescription = "Configurações de E-mail",
                TableType = BoUTBTableType.bott_MasterData
            };
        }

        /// <summary>
        /// Code, TableName and Name are copied from the table that GetSettingEmail returns. Delete
        /// is the only option switched on. Neither the default nor the enhanced form is generated,
        /// and cancel, close and year transfer stay off.
        /// </summary>
        private Udo CreateUdo()
        {
            UserTable userTable = GetSettingEmail();
            return new Udo()
            {
                Code = userTable.TableName,
                TableName = userTable.TableName,
                Name = userTable.TableDescription,
                ObjectType = BoUDOObjType.boud_MasterData,
                CreateDefaultForm = BoYesNoEnum.tNO,
                EnableEnhancedform = BoYesNoEnum.tNO,
                Cancel = BoYesNoEnum.tNO,
                Close = BoYesNoEnum.tNO,
                Delete = BoYesNoEnum.tYES,
                YearTransfer = BoYesNoEnum.tNO
            };
        }

        /// <summary>
        /// One repository call per field, in list order. An exception from Add ends the loop, and
        /// any fields after it are not attempted.
        /// </summary>
        private void AddUserFields(List<UserField> userFields, Company company)
        {
            foreach (var userField in userFields)
                _userFieldRep.Add(userField, company);
        }

        /// <summary>
        /// The order here is the order in which the fields are created. Every field in this list is
        /// optional: SMTP fields come first, then the single credentials flag, then the eight
        /// OAuth2 fields.
        /// </summary>
        private List<UserField> CreateUserFieldsToSettingEmail()
        {
            return
            [
				CreateFieldDomain(),
                CreateFieldEmail(),
                CreateFieldEmailCopy(),
                CreateFieldEmailPassword(),
                CreateFieldEmailPort(),
                CreateFieldEmailSmtp(),
                CreateFieldEmailSsl(),
                // Credenciais pra plataformas de email que usem SMTP básico
                CreateFieldUseDefaultCredentials(),
                // Autenticação OAuth2:
                CreateFieldAuthType(),
                CreateFieldOAuthProvider(),
                CreateFieldOAuthClientId(),
                CreateFieldOAuthClientSecret(),
                CreateFieldOAuthTenantId(),
                CreateFieldOAuthRefreshToken(),
                CreateFieldOAuthAccount(),
                CreateFieldOAuthAuthorizedAt(),
            ];
        }

        /// <summary>
        /// Alphanumeric with 64 characters, the same width given to the address, copy address and
        /// SMTP host fields.
        /// </summary>
        private UserField CreateFieldDomain()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.Domain,
                FieldDescription = SettingEmail.FieldsDescription.Domain,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 64
            };
        }

        private UserField CreateFieldEmail()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.Email,
                FieldDescription = SettingEmail.FieldsDescription.Email,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 64
            };
        }

        private UserField CreateFieldEmailCopy()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.EmailCopy,
                FieldDescription = SettingEmail.FieldsDescription.EmailCopy,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 64
            };
        }

        /// <summary>
        /// The password column is alphanumeric and capped at 32 characters, half the width of the
        /// address fields.
        /// </summary>
        private UserField CreateFieldEmailPassword()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.EmailPassword,
                FieldDescription = SettingEmail.FieldsDescription.EmailPassword,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 32
            };
        }

        /// <summary>
        /// Numeric with edit size 11. That is enough digits for any TCP port, which goes up to
        /// 65535.
        /// </summary>
        private UserField CreateFieldEmailPort()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.EmailPort,
                FieldDescription = SettingEmail.FieldsDescription.EmailPort,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        private UserField CreateFieldEmailSmtp()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.EmailSmtp,
                FieldDescription = SettingEmail.FieldsDescription.Email,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 64
            };
        }

        /// <summary>
        /// Numeric with edit size 1, so the SSL setting holds a single digit from 0 to 9.
        /// </summary>
        private UserField CreateFieldEmailSsl()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.EmailSsl,
                FieldDescription = SettingEmail.FieldsDescription.EmailSsl,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 1
            };
        }

        /// <summary>
        /// Unlike the other factories in this class, this one marks its field mandatory. It is
        /// numeric with edit size 1.
        /// </summary>
        private UserField CreateFieldCode()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.Code,
                FieldDescription = SettingEmail.FieldsDescription.Code,
                Mandatory = BoYesNoEnum.tYES,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 1
            };
        }

        /// <summary>
        /// A single-digit numeric setting, stored the same way as EmailSsl.
        /// </summary>
        private UserField CreateFieldUseDefaultCredentials()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.UseDefaultCredentials,
                FieldDescription = SettingEmail.FieldsDescription.UseDefaultCredentials,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 1
            };
        }

        #region [ OAuth2 / AUTH XOAUTH2 ]

        /// <summary>
        /// Authentication type is kept as a one-digit number, so at most ten distinct values, 0
        /// through 9, can be recorded.
        /// </summary>
        private UserField CreateFieldAuthType()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.AuthType,
                FieldDescription = SettingEmail.FieldsDescription.AuthType,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 1
            };
        }

        /// <summary>
        /// The provider is likewise a one-digit numeric code rather than a name.
        /// </summary>
        private UserField CreateFieldOAuthProvider()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.OAuthProvider,
                FieldDescription = SettingEmail.FieldsDescription.OAuthProvider,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 1
            };
        }

        /// <summary>
        /// The client id gets 200 characters, the tenant id 100 and the client secret 254, which is
        /// the widest alphanumeric field in this table.
        /// </summary>
        private UserField CreateFieldOAuthClientId()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.OAuthClientId,
                FieldDescription = SettingEmail.FieldsDescription.OAuthClientId,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 200
            };
        }

        private UserField CreateFieldOAuthClientSecret()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.OAuthClientSecret,
                FieldDescription = SettingEmail.FieldsDescription.OAuthClientSecret,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 254
            };
        }

        private UserField CreateFieldOAuthTenantId()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.OAuthTenantId,
                FieldDescription = SettingEmail.FieldsDescription.OAuthTenantId,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 100
            };
        }

        /// <summary>
        /// Memo type with no EditSize, so the refresh token is not held to a fixed alphanumeric
        /// width like the other OAuth fields.
        /// </summary>
        private UserField CreateFieldOAuthRefreshToken()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.OAuthRefreshToken,
                FieldDescription = SettingEmail.FieldsDescription.OAuthRefreshToken,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Memo
            };
        }

        /// <summary>
        /// The account gets 150 characters, wider than the 64 given to the sender address field.
        /// </summary>
        private UserField CreateFieldOAuthAccount()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.OAuthAccount,
                FieldDescription = SettingEmail.FieldsDescription.OAuthAccount,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 150
            };
        }

        /// <summary>
        /// Date type with no EditSize set, so this column holds a date value rather than text.
        /// </summary>
        private UserField CreateFieldOAuthAuthorizedAt()
        {
            return new UserField()
            {
                SboTableName = SettingEmailTableName,
                FieldName = SettingEmail.FieldsName.OAuthAuthorizedAt,
                FieldDescription = SettingEmail.FieldsDescription.OAuthAuthorizedAt,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Date
            };
        }

        #endregion
        #endregion
    }
}
