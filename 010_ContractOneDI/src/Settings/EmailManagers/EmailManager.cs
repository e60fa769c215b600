/*
 * Holds an email alert rule and the branch rows that belong to it, stored through a table adapter.
 * Before add or update, the rule's fields are normalized by alert base type and then validated; on
 * add only, the server date becomes the creation date. After add or update, the Companies list is
 * saved, with the rule's Id copied onto the rows. The before-remove handler reloads the branch
 * rows from the database, marks each one Removed and saves them. Companies is shared between
 * callers and these handlers, so callers set it before saving.
 */
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common;
using System.Text;

namespace ContractOne.DI.Settings.EmailManagers
{
    public class EmailManager : TableAdapter
    {
        #region Constructors

        /// <summary>
        /// Companies starts as an empty list so the after-add and after-update handlers can iterate
        /// it even when the caller never set it.
        /// </summary>
        public EmailManager()
            : base(Definition.TableName, true)
        {
            base.OnBeforeAdd += new TableAdapterEventHandler(EmailManager_OnBeforeAdd);
            base.OnBeforeUpdate += new TableAdapterEventHandler(EmailManager_OnBeforeUpdate);
            base.OnBeforeRemove += new TableAdapterEventHandler(EmailManager_OnBeforeRemove);

            base.OnAfterAdd += new TableAdapterEventHandler(EmailManager_OnAfterAdd);
            base.OnAfterUpdate += new TableAdapterEventHandler(EmailManager_OnAfterUpdate);

            Companies = new List<EmailManagerCompany>();
        }

        /// <summary>
        /// Chaining to this() subscribes the handlers and creates Companies before CopyBy runs.
        /// </summary>
        public EmailManager(EmailManager emailManager)
            : this()
        {
            base.CopyBy(emailManager);
        }

        #endregion

        #region Fields

        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// The sizes given to string fields (200, 60, 4000) are the limits Validate compares
        /// against through Size.
        /// </summary>
        readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        readonly TableAdapterField m_AlertDateBaseType = new TableAdapterField(FieldsName.AlertDateBaseType, FieldsDescription.AlertDateBaseType, DbType.Int32);
        readonly TableAdapterField m_DaysToAlert = new TableAdapterField(FieldsName.DaysToAlert, FieldsDescription.DaysToAlert, DbType.Int32);
        readonly TableAdapterField m_Inactive = new TableAdapterField(FieldsName.Inactive, FieldsDescription.Inactive, DbType.Boolean);        
        readonly TableAdapterField m_CustomSubject = new TableAdapterField(FieldsName.CustomSubject, FieldsDescription.CustomSubject, 60);
        readonly TableAdapterField m_CustomMessage = new TableAdapterField(FieldsName.CustomMessage, FieldsDescription.CustomMessage, 4000);
        readonly TableAdapterField m_SendEmailToCreatorUser = new TableAdapterField(FieldsName.SendEmailToCreatorUser, FieldsDescription.SendEmailToCreatorUser, DbType.Boolean);
        readonly TableAdapterField m_SendEmailToApprovalUser = new TableAdapterField(FieldsName.SendEmailToApprovalUser, FieldsDescription.SendEmailToApprovalUser, DbType.Boolean);
        readonly TableAdapterField m_SendEmailToBusinessPartner = new TableAdapterField(FieldsName.SendEmailToBusinessPartner, FieldsDescription.SendEmailToBusinessPartner, DbType.Boolean);
        readonly TableAdapterField m_SendEmailToContactPerson = new TableAdapterField(FieldsName.SendEmailToContactPerson, FieldsDescription.SendEmailToContactPerson, DbType.Boolean);
        readonly TableAdapterField m_Recurrent = new TableAdapterField(FieldsName.Recurrent, FieldsDescription.Recurrent, DbType.Boolean);
        readonly TableAdapterField m_CustomQuery = new TableAdapterField(FieldsName.CustomQuery, FieldsDescription.CustomQuery, 4000);

        public new struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("EmailManager");
        }

        public new struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string AlertDateBaseType = "AlertDateBaseType";
            public static readonly string DaysToAlert = "DaysToAlert";
            public static readonly string Inactive = "Inactive";
            public static readonly string CustomSubject = "CustomSubject";
            public static readonly string CustomMessage = "CustomMessage";
            public static readonly string SendEmailToCreatorUser = "SendEmailToCreatorUser";
            public static readonly string SendEmailToApprovalUser = "SendEmailToApprovalUser";
            public static readonly string SendEmailToBusinessPartner = "SendEmailToBusinessPartner";
            public static readonly string SendEmailToContactPerson = "SendEmailToContactPerson";
            public static readonly string Recurrent = "Recurrent";
            public static readonly string CustomQuery = "CustomQuery";
        }

        /// <summary>
        /// These are static readonly, so each i18n call runs once when the type is first used. A
        /// language change after that is not reflected in these texts.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = Common.Localizations.LanguageExtension.i18n("Código");
            public static readonly string Description = Common.Localizations.LanguageExtension.i18n("Descrição");
            public static readonly string CreateDate = Common.Localizations.LanguageExtension.i18n("Data de Cadastro");
            public static readonly string AlertDateBaseType = Common.Localizations.LanguageExtension.i18n("Data Base Para Envio do Alerta");
            public static readonly string DaysToAlert = Common.Localizations.LanguageExtension.i18n("Dias Para Alerta");
            public static readonly string Inactive = Common.Localizations.LanguageExtension.i18n("Inativo");
            public static readonly string CustomSubject = Common.Localizations.LanguageExtension.i18n("Assunto de e-mail personalizado");
            public static readonly string CustomMessage = Common.Localizations.LanguageExtension.i18n("Mensagem de e-mail personalizada");
            public static readonly string SendEmailToCreatorUser = Common.Localizations.LanguageExtension.i18n("Enviar e-mail para usuário criador do contrato");
            public static readonly string SendEmailToApprovalUser = Common.Localizations.LanguageExtension.i18n("Enviar e-mail para usuário(s) aprovador(es) do contrato");
            public static readonly string SendEmailToBusinessPartner = Common.Localizations.LanguageExtension.i18n("Enviar e-mail para parceiro de negócio do contrato");
            public static readonly string SendEmailToContactPerson = Common.Localizations.LanguageExtension.i18n("Enviar e-mail para contatos do parceiro de negócio do contrato");
            public static readonly string Recurrent = Common.Localizations.LanguageExtension.i18n("Recorrente");
            public static readonly string CustomQuery = Common.Localizations.LanguageExtension.i18n("Script Personalizado");
        }

        #endregion

        #region Business Logic

        /// <summary>
        /// After an add, every entry gets the new Id. After an update, only entries in the New
        /// state get it, so existing rows keep their parent id.
        /// </summary>
        public List<EmailManagerCompany> Companies { get; set; }

        /// <summary>
        /// Normalizing first means Validate sees the cleared query and the zeroed days. CreateDate
        /// is set only here, so an update keeps the stored date.
        /// </summary>
        void EmailManager_OnBeforeAdd(object? sender, TableAdapterEventArgs e)
        {
            NormalizeFieldsByAlertDateBaseType();
            Validate();
            CreateDate = DataBaseAdapter.GetServerDate();
        }

        void EmailManager_OnBeforeUpdate(object? sender, TableAdapterEventArgs e)
        {
            NormalizeFieldsByAlertDateBaseType();
            Validate();
        }

        /// <summary>
        /// Example: type Custom with DaysToAlert 10 and Recurrent true keeps the query but becomes
        /// 0 and false. Type ContractDateEnd loses any query text and keeps its days and
        /// recurrence. Status-change and not-readjusted rules are also forced to 0 days and not
        /// recurrent.
        /// </summary>
        public void NormalizeFieldsByAlertDateBaseType()
        {
            if (!IsAlertCustom())
                CustomQuery = string.Empty;

            if (!IsAlertContractStatusChange() && !IsAlertCustom() && !IsAlertContractNotReadjusted())
                return;

            DaysToAlert = 0;
            Recurrent = false;
        }

        /// <summary>
        /// FillCompanies replaces the in-memory list with the stored rows, so unsaved changes to
        /// Companies are dropped before the rows are removed.
        /// </summary>
        void EmailManager_OnBeforeRemove(object? sender, TableAdapterEventArgs e)
        {
            FillCompanies();
            Companies.ForEach(c => c.StateRecord = eState.Removed);
            SaveLines(Companies);
        }

        /// <summary>
        /// Id is read after the add has run, and every company gets it whatever its state.
        /// </summary>
        void EmailManager_OnAfterAdd(object? sender, TableAdapterEventArgs e)
        {
            Companies.ForEach(c => c.EmailManagerId = Id);
            SaveLines(Companies);
        }

        void EmailManager_OnAfterUpdate(object? sender, TableAdapterEventArgs e)
        {
            Companies.Where(c => eState.New.Equals(c.StateRecord)).ToList().ForEach(x => x.EmailManagerId = Id);
            SaveLines(Companies);
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public string Description
        {
            get => m_Description.GetString();
            set => m_Description.Value = value;
        }

        public System.DateTime CreateDate
        {
            get => m_CreateDate.GetDateTime();
            set => m_CreateDate.Value = value;
        }

        public int AlertDateBaseType
        {
            get => m_AlertDateBaseType.GetInt32();
            set => m_AlertDateBaseType.Value = value;
        }

        /// <summary>
        /// A cast view over the stored integer. A value outside the enum casts without error, and
        /// none of the IsAlert helpers match it.
        /// </summary>
        public AlertDateBaseTypeEnum AlertDateBaseTypeEnum
        {
            get => (AlertDateBaseTypeEnum)AlertDateBaseType;
            set => AlertDateBaseType = (int)value;
        }

        public int DaysToAlert
        {
            get => m_DaysToAlert.GetInt32();
            set => m_DaysToAlert.Value = value;
        }

        public bool Inactive
        {
            get => m_Inactive.GetBoolean();
            set => m_Inactive.Value = value;
        }

        public string CustomSubject
        {
            get => m_CustomSubject.GetString();
            set => m_CustomSubject.Value = value;
        }

        public string CustomMessage
        {
            get => m_CustomMessage.GetString();
            set => m_CustomMessage.Value = value;
        }

        public bool SendEmailToCreatorUser
        {
            get => m_SendEmailToCreatorUser.GetBoolean();
            set => m_SendEmailToCreatorUser.Value = value;
        }

        public bool SendEmailToApprovalUser
        {
            get => m_SendEmailToApprovalUser.GetBoolean();
            set => m_SendEmailToApprovalUser.Value = value;
        }

        public bool SendEmailToBusinessPartner
        {
            get => m_SendEmailToBusinessPartner.GetBoolean();
            set => m_SendEmailToBusinessPartner.Value = value;
        }

        public bool SendEmailToContactPerson
        {
            get => m_SendEmailToContactPerson.GetBoolean();
            set => m_SendEmailToContactPerson.Value = value;
        }

        public bool Recurrent
        {
            get => m_Recurrent.GetBoolean();
            set => m_Recurrent.Value = value;
        }

        public string CustomQuery
        {
            get => m_CustomQuery.GetString();
            set => m_CustomQuery.Value = value;
        }

        /// <summary>
        /// Each check throws a localized message on the first failure. Description is null-checked
        /// before its Length is read. Negative DaysToAlert is rejected only for the two
        /// pending-approval types; other types accept it.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(Description))
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Descrição não informada."));

            if (AlertDateBaseTypeEnum.None.Equals(AlertDateBaseTypeEnum))
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Data base para envio de alerta não informada"));

            if (Description.Length > m_Description.Size)
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]", FieldsDescription.Description, m_Description.Size, Description.Length));

            if (CustomSubject.Length > m_CustomSubject.Size)
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]", FieldsDescription.CustomSubject, m_CustomSubject.Size, CustomSubject.Length));

            if (CustomMessage.Length > m_CustomMessage.Size)
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]", FieldsDescription.CustomMessage, m_CustomMessage.Size, CustomMessage.Length));

            if ((IsAlertMeasurementPendingApproval() || IsAlertGuaranteePaymentPendingApproval()) && DaysToAlert < 0)
                throw new Exceptions.NegativeDaysToAlertException();

            // The query is checked only for Custom rules; normalization empties it for every other
            // type. Length is checked before syntax, so an oversized query reports its size and
            // not its content.
            if (IsAlertCustom())
            {
                if (CustomQuery.Length > m_CustomQuery.Size)
                    throw new Exception(Common.Localizations.LanguageExtension.i18n("Campo \"{0}\" não pode conter mais que {1} caracteres. Total atual: [{2}]", FieldsDescription.CustomQuery, m_CustomQuery.Size, CustomQuery.Length));

                CustomQueryValidator.Validate(CustomQuery);
            }

            // At least one of the four recipient flags must be set.
            if (!SendEmailToCreatorUser && !SendEmailToApprovalUser && !SendEmailToBusinessPartner && !SendEmailToContactPerson)
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Necessário informar um destinatário"));

            if (string.IsNullOrEmpty(CustomSubject))
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Assunto não informado"));

            if (string.IsNullOrEmpty(CustomMessage))
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Mensagem não informada"));
        }
        
        /// <summary>
        /// Loads every branch row whose EmailManagerId equals this rule's Id and overwrites
        /// Companies with them.
        /// </summary>
        public void FillCompanies()
        {
            Companies = Factory.DBContractOne.GetAll<EmailManagerCompany>(new KeyValuePair<string, object>(EmailManagerCompany.FieldsName.EmailManagerId, Id));
        }

        /// <summary>
        /// Each helper compares the enum view of AlertDateBaseType with one enum member.
        /// </summary>
        public bool IsAlertContractDateEnd() => AlertDateBaseTypeEnum.ContractDateEnd.Equals(AlertDateBaseTypeEnum);

        public bool IsAlertLineBirthdayDate() => AlertDateBaseTypeEnum.LineBirthdayDate.Equals(AlertDateBaseTypeEnum);

        public bool IsAlertInstallmentNotReleased() => AlertDateBaseTypeEnum.InstallmentNotReleased.Equals(AlertDateBaseTypeEnum);

        public bool IsAlertContractStatusChange() => AlertDateBaseTypeEnum.ContractStatusChange.Equals(AlertDateBaseTypeEnum);

        public bool IsAlertMeasurementPendingApproval() => AlertDateBaseTypeEnum.MeasurementPendingApproval.Equals(AlertDateBaseTypeEnum);

        public bool IsAlertGuaranteePaymentPendingApproval() => AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval.Equals(AlertDateBaseTypeEnum);

        public bool IsAlertCustom() => AlertDateBaseTypeEnum.Custom.Equals(AlertDateBaseTypeEnum);
        
        public bool IsAlertContractNotReadjusted() => AlertDateBaseTypeEnum.ContractNotReadjusted.Equals(AlertDateBaseTypeEnum);

        #endregion
    }
}
