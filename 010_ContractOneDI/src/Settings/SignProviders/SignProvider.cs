/*
 * Holds one electronic-signature provider's settings as a TableAdapter record whose
 * TableAdapterField members map the columns of the table named by Definition.TableName. The
 * constructor hooks before-add, before-update and before-remove handlers and starts every new
 * record in the Developer environment. On add or update, a record whose provider type is
 * SignProviderTypeEnum.InventSign goes through ValidatePlugSing, which only checks the private
 * key; any other type goes through the full Validate. On remove, the handler loads the
 * SignProviderRequest whose key is RequestId and removes it as well.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Settings.SignProviders
{
    public class SignProvider : TableAdapter
    {
        #region Struct.Fields.Setting
        /// <summary>
        /// The table name is built by Prefix.DefaultTableName from "SignProvider", and the base
        /// constructor receives it.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("SignProvider");
        }

        /// <summary>
        /// These are the column names handed to each TableAdapterField. Renaming one changes the
        /// column the field is bound to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Name = "Name";
            public static readonly string ProviderType = "ProviderType";
            public static readonly string Enviroment = "Enviroment";
            public static readonly string UserId = "UserId";
            public static readonly string ClientId = "ClientId";
            public static readonly string PrivateKeyRsa = "PrivateKeyRsa";
            public static readonly string EmailSubject = "EmailSubject";
            public static readonly string RequestId = "RequestId";
        }

        /// <summary>
        /// These are the labels the length-check messages in Validate and ValidatePlugSing use to
        /// name a field. Each label goes through i18n.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string Name = "Nome".i18n();
            public static readonly string ProviderType = "Provedor".i18n();
            public static readonly string Enviroment = "Ambiente".i18n();
            public static readonly string UserId = "ID de Usuário".i18n();
            public static readonly string ClientId = "Chave de Integração".i18n();
            public static readonly string PrivateKeyRsa = "Chave Privada RSA".i18n();
            public static readonly string EmailSubject = "Assunto do E-mail".i18n();
            public static readonly string RequestId = "Código da Requisição".i18n();
        }
        #endregion

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// For the string fields, Validate and ValidatePlugSing read the field's Size as the
        /// largest accepted length.
        /// </summary>
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);

        private readonly TableAdapterField m_ProviderType = new TableAdapterField(FieldsName.ProviderType, FieldsDescription.ProviderType, DbType.Int32);
        private readonly TableAdapterField m_Enviroment = new TableAdapterField(FieldsName.Enviroment, FieldsDescription.Enviroment, DbType.Int32);
        private readonly TableAdapterField m_UserId = new TableAdapterField(FieldsName.UserId, FieldsDescription.UserId, 200);
        private readonly TableAdapterField m_ClientId = new TableAdapterField(FieldsName.ClientId, FieldsDescription.ClientId, 200);
        private readonly TableAdapterField m_PrivateKeyRsa = new TableAdapterField(FieldsName.PrivateKeyRsa, FieldsDescription.PrivateKeyRsa, 3000);
        private readonly TableAdapterField m_EmailSubject = new TableAdapterField(FieldsName.EmailSubject, FieldsDescription.EmailSubject, 100);

        private readonly TableAdapterField m_RequestId = new TableAdapterField(FieldsName.RequestId, FieldsDescription.RequestId, DbType.Int32);
        /// <summary>
        /// Handlers are attached here, so every instance validates itself before add and update
        /// without the caller doing anything.
        /// </summary>
        public SignProvider() : base(Definition.TableName, true)
        {
            OnBeforeAdd += SignProvider_OnBeforeAdd;
            OnBeforeUpdate += SignProvider_OnBeforeUpdate;
            OnBeforeRemove += SignProvider_OnBeforeRemove;

            // Without this default, a new record would fail Validate's first check for environment
            // None unless the caller set an environment.
            SetEnviromentDeveloper();
        }

        /// <summary>
        /// this() runs first, so the copy also gets the handlers and the Developer default before
        /// CopyBy is given the source record.
        /// </summary>
        public SignProvider(SignProvider signProvider) : this()
        {
            CopyBy(signProvider);
        }

        /// <summary>
        /// An InventSign provider only needs a valid private key. Every other type, including None,
        /// must pass Validate, which rejects None. The first check that fails throws out of the
        /// handler.
        /// </summary>
        private void SignProvider_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            if (IsProviderTypePlugSign())
            {
                ValidatePlugSing();
                return;
            }

            Validate();
        }

        /// <summary>
        /// Updates follow the same split as adds, so a record cannot be saved with fewer checks by
        /// updating it instead of inserting it.
        /// </summary>
        private void SignProvider_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            if (IsProviderTypePlugSign())
            {
                ValidatePlugSing();
                return;
            }

            Validate();
        }

        private void SignProvider_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            decimal zero = decimal.Zero;
            if (!zero.Equals(RequestId))
            {
                // The linked request is fetched by the int key stored in RequestId.
                SignProviderRequest _signProviderGoLive = DBContractOne.GetByKey<SignProviderRequest>(RequestId);
                _signProviderGoLive.StateRecord = eState.RecordChange;
                // SignProviderRequest's own before-remove handler, when it is raised, loads that
                // request's item lines, marks them Deleted and passes them to SaveLines.
                _signProviderGoLive.Remove();
            }
        }

        #region Properties

        /// <summary>
        /// This is the key field; its TableAdapterField is built with the extra Int32 arguments the
        /// other fields lack.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }

        public int ProviderType
        {
            get { return m_ProviderType.GetInt32(); }
            set { m_ProviderType.Value = value; }
        }

        /// <summary>
        /// This is a cast view over the stored int, so there is no separate column. An int that
        /// matches no enum member still casts without error and simply matches none of the
        /// IsProviderType checks.
        /// </summary>
        public SignProviderTypeEnum ProviderTypeEnum
        {
            get => (SignProviderTypeEnum)ProviderType;
            set => ProviderType = (int)value;
        }

        public int Enviroment
        {
            get { return m_Enviroment.GetInt32(); }
            set { m_Enviroment.Value = value; }
        }

        /// <summary>
        /// This is a cast view over Enviroment. The IsEnviroment and SetEnviroment helpers below
        /// all go through it.
        /// </summary>
        public SignProviderEnviromentEnum EnviromentEnum
        {
            get => (SignProviderEnviromentEnum)Enviroment;
            set => Enviroment = (int)value;
        }


        public string UserId
        {
            get { return m_UserId.GetString(); }
            set { m_UserId.Value = value; }
        }

        public string ClientId
        {
            get { return m_ClientId.GetString(); }
            set { m_ClientId.Value = value; }
        }

        public string PrivateKeyRsa
        {
            get { return m_PrivateKeyRsa.GetString(); }
            set { m_PrivateKeyRsa.Value = value; }
        }

        public string EmailSubject
        {
            get { return m_EmailSubject.GetString(); }
            set { m_EmailSubject.Value = value; }
        }


        /// <summary>
        /// This holds the key of the SignProviderRequest that the before-remove handler loads and
        /// removes.
        /// </summary>
        public int RequestId
        {
            get { return m_RequestId.GetInt32(); }
            set { m_RequestId.Value = value; }
        }

        /// <summary>
        /// Returns true only when the stored environment casts to None. Validate rejects the record
        /// in that case.
        /// </summary>
        public bool IsEnviromentNone()
            => SignProviderEnviromentEnum.None.Equals(EnviromentEnum);

        public bool IsEnviromentDeveloper()
            => SignProviderEnviromentEnum.Developer.Equals(EnviromentEnum);

        public bool IsEnviromentProduction()
           => SignProviderEnviromentEnum.Production.Equals(EnviromentEnum);

        /// <summary>
        /// The constructor calls this, which makes Developer the starting environment for new
        /// records.
        /// </summary>
        public void SetEnviromentDeveloper()
            => EnviromentEnum = SignProviderEnviromentEnum.Developer;

        public void SetEnviromentProduction()
            => EnviromentEnum = SignProviderEnviromentEnum.Production;

        public bool IsProviderTypeNone()
            => SignProviderTypeEnum.None.Equals(ProviderTypeEnum);
        public bool IsProviderTypeDocuSign()
            => SignProviderTypeEnum.DocuSign.Equals(ProviderTypeEnum);

        /// <summary>
        /// Returns true only for SignProviderTypeEnum.InventSign. The before-add and before-update
        /// handlers use this test to choose the shorter ValidatePlugSing path.
        /// </summary>
        public bool IsProviderTypePlugSign()
            => SignProviderTypeEnum.InventSign.Equals(ProviderTypeEnum);
        #endregion

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws. Environment and provider type
        /// must not be None. Then each of Name, ClientId, UserId, PrivateKeyRsa and EmailSubject
        /// must be non-empty and no longer than its field's Size. For example, a 101-character Name
        /// against a Size of 100 throws with 100 and [101] in the message.
        /// </summary>
        public void Validate()
        {
            if (IsEnviromentNone())
                throw new Exception("Tipo de ambiente inválido".i18n());

            if (IsProviderTypeNone())
                throw new Exception("Provedor inválido".i18n());

            if (string.IsNullOrEmpty(Name))
                throw new Exception("Nome não informado".i18n());

            // The emptiness test above must come first, because a null Name would otherwise throw
            // here when Length is read.
            if (Name.Length > m_Name.Size)
                throw new Exception("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]".i18n(FieldsDescription.Name, m_Name.Size, Name.Length));

            if (string.IsNullOrEmpty(ClientId))
                throw new Exception("Chave de Integração não informada".i18n());

            if (ClientId.Length > m_ClientId.Size)
                throw new Exception("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]".i18n(FieldsDescription.ClientId, m_ClientId.Size, ClientId.Length));

            if (string.IsNullOrEmpty(UserId))
                throw new Exception("Id de usuário não informado");

            if (UserId.Length > m_UserId.Size)
                throw new Exception("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]".i18n(FieldsDescription.UserId, m_UserId.Size, UserId.Length));

            // The private key gets the same non-empty and Size checks as in ValidatePlugSing, so
            // both paths enforce it.
            if (string.IsNullOrEmpty(PrivateKeyRsa))
                throw new Exception("Chave privada RSA não informada".i18n());

            if (PrivateKeyRsa.Length > m_PrivateKeyRsa.Size)
                throw new Exception("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]".i18n(FieldsDescription.PrivateKeyRsa, m_PrivateKeyRsa.Size, PrivateKeyRsa.Length));

            if (string.IsNullOrEmpty(EmailSubject))
                throw new Exception("Assunto do e-mail não informado".i18n());

            if (EmailSubject.Length > m_EmailSubject.Size)
                throw new Exception("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]".i18n(FieldsDescription.EmailSubject, m_EmailSubject.Size, EmailSubject.Length));
        }

        /// <summary>
        /// Only PrivateKeyRsa is checked here. Name, ClientId, UserId, EmailSubject, environment
        /// and provider type may be empty or None on this path.
        /// </summary>
        public void ValidatePlugSing()
        {
            if (string.IsNullOrEmpty(PrivateKeyRsa))
                throw new Exception("Chave privada RSA não informada".i18n());

            if (PrivateKeyRsa.Length > m_PrivateKeyRsa.Size)
                throw new Exception("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]".i18n(FieldsDescription.PrivateKeyRsa, m_PrivateKeyRsa.Size, PrivateKeyRsa.Length));
        }
    }
}
