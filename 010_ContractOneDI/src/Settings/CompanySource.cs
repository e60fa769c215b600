/*
 * Maps one row of the company settings table to typed properties and guards its saves. Each
 * property reads and writes its own TableAdapterField. The constructor wires one handler to both
 * the add and the update events. That handler encrypts a changed password, enforces the required
 * fields, and rejects a second company for the same business place by querying the table through a
 * separate adapter. ValidateData is a separate length check that the save handler does not call.
 * GetBy looks a company up by its database name, and CompanySourceInfo is a three-field adapter
 * whose Create does nothing.
 */
using System;
using System.Data;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DI.Security;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Settings
{
    public class CompanySource : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, false);
        private TableAdapterField m_CompanyDb = new TableAdapterField(FieldsName.CompanyDb, FieldsDescription.CompanyDb, 128);
        private TableAdapterField m_CompanyName = new TableAdapterField(FieldsName.CompanyName, FieldsDescription.CompanyName, 200);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private TableAdapterField m_Password = new TableAdapterField(FieldsName.Password, FieldsDescription.Password, 255);
        /// <summary>
        /// Set by the Password setter when a different value is assigned. EncryptString clears it
        /// after encrypting, so repeated saves do not encrypt the same value twice.
        /// </summary>
        private bool m_PasswordChanged;
        private TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        private TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        private TableAdapterField m_ServerType = new TableAdapterField(FieldsName.ServerType, FieldsDescription.ServerType, DbType.Int32);
        private TableAdapterField m_LicenseServer = new TableAdapterField(FieldsName.LicenseServer, FieldsDescription.LicenseServer, 255);
        private TableAdapterField m_Default = new TableAdapterField(FieldsName.Default, FieldsDescription.Default, DbType.Boolean);
        private TableAdapterField m_IsCcc = new TableAdapterField(FieldsName.IsCcc, FieldsDescription.IsCcc, DbType.Boolean);
        private TableAdapterField m_ShopToken = new TableAdapterField(FieldsName.ShopToken, FieldsDescription.ShopToken, 200);
        private TableAdapterField m_LogPath = new TableAdapterField(FieldsName.LogPath, FieldsDescription.LogPath, 250);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CompanySource");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CompanyDb = "CompanyDb";
            public static readonly string CompanyName = "CompanyName";
            public static readonly string UserName = "UserName";
            public static readonly string Password = "Password";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
            public static readonly string ServerType = "ServerType";
            public static readonly string LicenseServer = "LicenseServer";
            public static readonly string Default = "Default";
            public static readonly string IsCcc = "IsCcc";
            public static readonly string ShopToken = "ShopToken";
            public static readonly string LogPath = "LogPath";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string CompanyDb = "Banco de Dados".i18n();
            public static readonly string CompanyName = "Nome da Empresa".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string Password = "Password".i18n();
            public static readonly string BusinessPlaceId = "Código da Filial".i18n();
            public static readonly string BusinessPlaceName = "Nome da Filial".i18n();
            public static readonly string ServerType = "Tipo DB".i18n();
            public static readonly string LicenseServer = "Servidor de Licença".i18n();
            public static readonly string Default = "Padrão".i18n();
            public static readonly string IsCcc = "IsCcc".i18n();
            public static readonly string ShopToken = "Token".i18n();
            public static readonly string LogPath = "Diretório Xml".i18n();
        }

        public CompanySource() : base(Definition.TableName, false)
        {
            // Adds and updates share one handler, so the encryption and every check in it run on
            // both paths.
            OnBeforeAdd += CompanySource_OnBeforeSave;
            OnBeforeUpdate += CompanySource_OnBeforeSave;
        }

        private void CompanySource_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            // Encryption runs before the checks, so the password-required test sees the encrypted
            // value. If a later check throws, the in-memory Password stays encrypted with the flag
            // cleared, so a retried save does not encrypt it again.
            EncryptString();

            if (Id == 0)
                throw new Exception(@"Código da Empresa é obrigatório.".i18n());

            if (string.IsNullOrWhiteSpace(CompanyDb))
                throw new Exception(@"Banco de Dados da Empresa é obrigatório.".i18n());

            // User name and password are required only when IsCcc is false; when it is true, both
            // may be empty.
            if (!IsCcc)
            {
                if (string.IsNullOrWhiteSpace(UserName))
                    throw new Exception(@"Usuário da Empresa é obrigatório.".i18n());

                if (string.IsNullOrWhiteSpace(Password))
                    throw new Exception(@"Senha do Usuário da Empresa é obrigatório.".i18n());
            }

            // Runs a database query on every save. The message fills {0} and {1} with this row's
            // BusinessPlaceId and BusinessPlaceName.
            if (ExistCompanyWithBusinessPlaceId())
                throw new Exception(@"Já existe empresa cadastrada com a filial [{0}] - [{1}]".i18n(BusinessPlaceId, BusinessPlaceName));
        }

        private void EncryptString()
        {
            if (!m_PasswordChanged)
                return;

            // Assigning through the property lets the setter raise the flag again whenever the
            // encrypted text differs from the current value. That is why the flag is reset only
            // after this assignment.
            Password = CryptoHelper.EncryptString(Password);
            m_PasswordChanged = false;
        }

        /// <summary>
        /// Calls the parameterless constructor first, so the save handlers are attached before
        /// CopyBy fills the fields from the source.
        /// </summary>
        public CompanySource(CompanySource pCompanySource) : this()
        {
            CopyBy(pCompanySource);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string CompanyDb
        {
            get { return m_CompanyDb.GetString(); }
            set { m_CompanyDb.Value = value; }
        }

        public string CompanyName
        {
            get { return m_CompanyName.GetString(); }
            set { m_CompanyName.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }

        public string Password
        {
            get { return m_Password.GetString(); }
            set
            {
                // Only a real change raises the flag. Assigning the current value leaves the flag
                // as it was, neither setting nor clearing it.
                if (value != m_Password.GetString())
                    m_PasswordChanged = true;
                m_Password.Value = value;
            }
        }

        public int BusinessPlaceId
        {
            get { return m_BusinessPlaceId.GetInt32(); }
            set { m_BusinessPlaceId.Value = value; }
        }

        public string BusinessPlaceName
        {
            get { return m_BusinessPlaceName.GetString(); }
            set { m_BusinessPlaceName.Value = value; }
        }

        public int ServerType
        {
            get { return m_ServerType.GetInt32(); }
            set { m_ServerType.Value = value; }
        }

        public string LicenseServer
        {
            get { return m_LicenseServer.GetString(); }
            set { m_LicenseServer.Value = value; }
        }

        public bool Default
        {
            get { return m_Default.GetBoolean(); }
            set { m_Default.Value = value; }
        }

        public bool IsCcc
        {
            get { return m_IsCcc.GetBoolean(); }
            set { m_IsCcc.Value = value; }
        }

        public string ShopToken
        {
            get { return m_ShopToken.GetString(); }
            set { m_ShopToken.Value = value; }
        }

        public string LogPath
        {
            get { return m_LogPath.GetString(); }
            set { m_LogPath.Value = value; }
        }

        /// <summary>
        /// Public entry for the length checks. The save handler does not call it, so callers must
        /// invoke it themselves if they want these limits enforced.
        /// </summary>
        public void ValidateData()
        {
            ValidFields();
        }

        /// <summary>
        /// Compares five string fields with the Size of their TableAdapterField and throws on the
        /// first one that is too long. CompanyDb, BusinessPlaceName and LicenseServer are not
        /// checked. With a Size of 50, a 51-character UserName throws with {0}=50 and {1}=51.
        /// </summary>
        private void ValidFields()
        {
            if (UserName.Length > m_UserName.Size)
                throw new Exception(@"Campo [Usuário SAP] não pode possuir mais que {0} caracteres. Tamanho atual: {1}".i18n(m_UserName.Size, UserName.Length));

            // Password is measured as currently held, so after a save that encrypted it, this is
            // the length of the encrypted text.
            if (Password.Length > m_Password.Size)
                throw new Exception(@"Campo [Senha SAP] não pode possuir mais que {0} caracteres. Tamanho atual: {1}".i18n(m_Password.Size, Password.Length));

            if (CompanyName.Length > m_CompanyName.Size)
                throw new Exception(@"Campo [Nome da Empresa] não pode possuir mais que {0} caracteres. Tamanho atual: {1}".i18n(m_CompanyName.Size, CompanyName.Length));

            if (ShopToken.Length > m_ShopToken.Size)
                throw new Exception(@"Campo token não pode conter mais que {0} caracteres. Tamanho atual: {1}".i18n(m_ShopToken.Size, ShopToken.Length));

            if (LogPath.Length > m_LogPath.Size)
                throw new Exception(@"Campo diretório xml não pode conter mais que {0} caracteres. Tamanho atual: {1}".i18n(m_LogPath.Size, LogPath.Length));
        }

        /// <summary>
        /// Builds its query on a separate adapter from DBContractOne.CreateObject and filters on
        /// this row's BusinessPlaceId.
        /// </summary>
        public bool ExistCompanyWithBusinessPlaceId()
        {
            var obj = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(obj, false);
            query.Where.Add(new QueryParam(obj.Collumns[FieldsName.BusinessPlaceId], BusinessPlaceId));
            // This condition is joined with Or, so rows whose BusinessPlaceId is null also match.
            query.Where.Add(new QueryParam(obj.Collumns[FieldsName.BusinessPlaceId], eCondition.IsNull) { Relationship = eRelationship.Or });

            // On update, the query adds a NotEqualHaving condition on this row's Id, and more than
            // one result is needed to report a duplicate. On add, any single result is enough.
            if (eState.Update.Equals(StateRecord))
            {
                query.Where.Add(new QueryParam(obj.Collumns[FieldsName.Id], eCondition.NotEqualHaving, Id));
                return obj.FillCollection<CompanySource>(query).Count > 1;
            }

            return obj.FillCollection<CompanySource>(query).Any();
        }

        /// <summary>
        /// Returns the first row whose CompanyDb equals companyDb, or null when none matches.
        /// </summary>
        public static CompanySource GetBy(string companyDb)
        {
            var obj = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(obj, false);
            query.Where.Add(new QueryParam(obj.Collumns[FieldsName.CompanyDb], companyDb));
            return obj.FillCollection<CompanySource>(query).FirstOrDefault();
        }
    }

    /// <summary>
    /// Carries only Id, CompanyName and BusinessPlaceId. Its fields have null descriptions, and it
    /// declares no constructor that passes a table name.
    /// </summary>
    public class CompanySourceInfo : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, null, DbType.Int32);
        private TableAdapterField m_CompanyName = new TableAdapterField(FieldsName.CompanyName, null, DbType.String);
        private TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, null, DbType.Int32);

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CompanyName = "CompanyName";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
        }

        /// <summary>
        /// Overridden with an empty body, so calling Create on this type does nothing.
        /// </summary>
        public override void Create()
        {
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string CompanyName
        {
            get { return m_CompanyName.GetString(); }
            set { m_CompanyName.Value = value; }
        }

        public int BusinessPlaceId
        {
            get { return m_BusinessPlaceId.GetInt32(); }
            set { m_BusinessPlaceId.Value = value; }
        }
    }
}
