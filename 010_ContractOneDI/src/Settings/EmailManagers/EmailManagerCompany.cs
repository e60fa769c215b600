/*
 * Holds one branch row of an email alert rule, linking the rule's id to a branch id and keeping
 * the branch name alongside. EmailManager saves these rows as lines after its own add or update
 * and fills in EmailManagerId. The only business rule sits in Validate, which the before-add
 * handler calls to reject a zero branch id. No handler is attached to update here, so an update
 * does not pass through that check in this class.
 */
using System;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Settings.EmailManagers
{
    public class EmailManagerCompany : TableAdapter
    {
        #region Constructors

        public EmailManagerCompany()
            : base(Definition.TableName, false)
        {
            base.OnBeforeAdd += EmailManagerCompany_OnBeforeAdd;
        }

        /// <summary>
        /// Chaining to this() subscribes the before-add handler before CopyBy runs.
        /// </summary>
        public EmailManagerCompany(EmailManagerCompany emailManagerCompany)
            : this()
        {
            base.CopyBy(emailManagerCompany);
        }

        #endregion

        #region Fields

        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// Set by the parent EmailManager after it is added, and on update only for rows in the New
        /// state.
        /// </summary>
        readonly TableAdapterField m_EmailManagerId = new TableAdapterField(FieldsName.EmailManagerId, FieldsDescription.EmailManagerId, System.Data.DbType.Int32);
        readonly TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, FieldsDescription.BPLId, System.Data.DbType.Int32);
        readonly TableAdapterField m_BPLName = new TableAdapterField(FieldsName.BPLName, FieldsDescription.BPLName, 200);

        public new struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("EmailManagerCompany");
        }

        public new struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string EmailManagerId = "EmailManagerId";            
            public static readonly string BPLId = "BPLId";      
            public static readonly string BPLName = "BPLName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = Common.Localizations.LanguageExtension.i18n("Código");
            public static readonly string EmailManagerId = Common.Localizations.LanguageExtension.i18n("Código do Gestor de E-mail");
            public static readonly string BPLId = Common.Localizations.LanguageExtension.i18n("Código da Filial");
            public static readonly string BPLName = Common.Localizations.LanguageExtension.i18n("Nome da Filial");
        }

        #endregion

        #region BusinessLogic

        /// <summary>
        /// Only adds are validated; no update handler is subscribed here.
        /// </summary>
        void EmailManagerCompany_OnBeforeAdd(object? sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int EmailManagerId
        {
            get => m_EmailManagerId.GetInt32();
            set => m_EmailManagerId.Value = value;
        }

        public int BPLId
        {
            get => m_BPLId.GetInt32();
            set => m_BPLId.Value = value;
        }

        public string BPLName
        {
            get => m_BPLName.GetString();
            set => m_BPLName.Value = value;
        }

        /// <summary>
        /// Converting both sides to decimal makes this the same as BPLId == 0. A BPLId of 0 throws,
        /// while -1 passes.
        /// </summary>
        public void Validate()
        {
            if (Convert.ToDecimal(0).Equals((decimal)BPLId))
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Filial não informada"));    
        }

        #endregion
    }
}
