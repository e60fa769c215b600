/*
 * Holds one tax-partner setting row that pairs a tax (WtCode) with a partner (CardCode) for a
 * company. The row can be limited to a state and also carries a CFOP code, an invoice model, a
 * line tax code and a flag about changing the tax base. Each property reads and writes a private
 * TableAdapterField whose column name comes from FieldsName and whose caption comes from the
 * localized FieldsDescription. The constructor attaches one validation handler to both the
 * before-add and before-update events, so a row that breaks a rule throws a localized exception
 * before it is saved. The copy constructor runs the same setup and then copies another instance's
 * values.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;

using Obberel.DI;

using System;
using System.Data;

namespace ContractOne.DI.Settings
{
    public class SettingTaxPartner : TableAdapter
    {
        /// <summary>
        /// The key field is the only one built with the extra precision and flag arguments; the
        /// other fields pass just a type or a string length.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_CompanySourceId = new TableAdapterField(FieldsName.CompanySourceId, FieldsDescription.CompanySourceId, DbType.Int32);
        private TableAdapterField m_WtCode = new TableAdapterField(FieldsName.WtCode, FieldsDescription.WtCode, 4);
        private TableAdapterField m_WtName = new TableAdapterField(FieldsName.WtName, FieldsDescription.WtName, 200);
        private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 40);
        private TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private TableAdapterField m_UseState = new TableAdapterField(FieldsName.UseState, FieldsDescription.UseState, DbType.Boolean);
        /// <summary>
        /// Its declared size of 2 is what the save check compares State.Length against, so only a
        /// two-letter code fits.
        /// </summary>
        private TableAdapterField m_State = new TableAdapterField(FieldsName.State, FieldsDescription.State, 2);
        private TableAdapterField m_CfopCode = new TableAdapterField(FieldsName.CfopCode, FieldsDescription.CfopCode, 4);
        private TableAdapterField m_ModelId = new TableAdapterField(FieldsName.ModelId, FieldsDescription.ModelId, DbType.Int16);
        private TableAdapterField m_TaxCode = new TableAdapterField(FieldsName.TaxCode, FieldsDescription.TaxCode, 20);
        private TableAdapterField m_NotEnabledTaxBase = new TableAdapterField(FieldsName.NotEnabledTaxBase, FieldsDescription.NotEnabledTaxBase, DbType.Boolean);

        public struct Definition
        {
            /// <summary>
            /// The physical table name is derived from the base name through
            /// Prefix.DefaultTableName rather than used as written.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("SettingTaxPartner");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CompanySourceId = "CompanySourceId";
            public static readonly string WtCode = "WtCode";
            public static readonly string WtName = "WtName";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string UseState = "UseState";
            public static readonly string State = "State";
            public static readonly string CfopCode = "CfopCode";
            public static readonly string ModelId = "ModelId";
            public static readonly string TaxCode = "TaxCode";
            public static readonly string NotEnabledTaxBase = "NotEnabledTaxBase";
        }

        /// <summary>
        /// Captions are translated once, when the struct's static fields are first initialized.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string CompanySourceId = "Empresa".i18n();
            public static readonly string WtCode = "Imposto".i18n();
            public static readonly string WtName = "Nome do Imposto".i18n();
            public static readonly string CardCode = "Parceiro".i18n();
            public static readonly string CardName = "Nome do Parceiro".i18n();
            public static readonly string UseState = "Considerar Estado".i18n();
            public static readonly string State = "Estado".i18n();
            public static readonly string CfopCode = "CFOP".i18n();
            public static readonly string ModelId = "Modelo de Nota Fiscal".i18n();
            public static readonly string TaxCode = "Código do Imposto (Linha)".i18n();
            public static readonly string NotEnabledTaxBase = "Não permitir alteração na base de cálculo".i18n();
        }

        public SettingTaxPartner() : base(Definition.TableName, true)
        {
            OnBeforeAdd += SettingTaxPartner_OnBeforeSave;
            OnBeforeUpdate += SettingTaxPartner_OnBeforeSave;
        }

        /// <summary>
        /// Checks run in the order written and the first failure throws, so a row missing both
        /// WtCode and CardCode reports only the WtCode message.
        /// </summary>
        private void SettingTaxPartner_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            var CompanyError = 0;

            if (string.IsNullOrEmpty(WtCode))
                throw new Exception("O código do imposto não pode ser vazio.".i18n());

            if (string.IsNullOrEmpty(CardCode))
                throw new Exception("O código do parceiro do imposto não pode ser vazio.".i18n());

            // For example "SP" (length 2) passes, while a full state name such as "Sao Paulo"
            // (length 9) exceeds the size of 2 and is rejected.
            if (State.Length > m_State.Size)
                throw new Exception("Informe apenas a sigla do estado.".i18n());

            // A state is required only when UseState is set; a blank State passes the size check
            // above but still fails here when UseState is true.
            if (UseState && string.IsNullOrWhiteSpace(State))
                throw new Exception("O código do estado não pode ser vazio.".i18n());

            // CompanyError is 0, so a company id left at 0 counts as missing.
            if (CompanySourceId == CompanyError)
                throw new Exception("O código da empresa não pode ser vazio.".i18n());

            // Unlike the WtCode and CardCode checks above, this check and the CFOP check also
            // reject values made only of spaces.
            if (string.IsNullOrWhiteSpace(TaxCode))
                throw new Exception("O código do imposto é obrigatório.".i18n());

            if (string.IsNullOrWhiteSpace(CfopCode))
                throw new Exception("O código do CFOP é obrigatório.".i18n());
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the table name and validation handlers
        /// are in place before CopyBy fills in the values.
        /// </summary>
        public SettingTaxPartner(SettingTaxPartner pSettingTaxPartner) : this()
        {
            CopyBy(pSettingTaxPartner);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int CompanySourceId
        {
            get { return m_CompanySourceId.GetInt32(); }
            set { m_CompanySourceId.Value = value; }
        }

        public string WtCode
        {
            get { return m_WtCode.GetString(); }
            set { m_WtCode.Value = value; }
        }

        public string WtName
        {
            get { return m_WtName.GetString(); }
            set { m_WtName.Value = value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        public bool UseState
        {
            get { return m_UseState.GetBoolean(); }
            set { m_UseState.Value = value; }
        }

        public string State
        {
            get { return m_State.GetString(); }
            set { m_State.Value = value; }
        }

        public string CfopCode
        {
            get { return m_CfopCode.GetString(); }
            set { m_CfopCode.Value = value; }
        }

        /// <summary>
        /// Stored as a 16-bit value to match the Int16 column type.
        /// </summary>
        public short ModelId
        {
            get { return m_ModelId.GetInt16(); }
            set { m_ModelId.Value = value; }
        }

        public string TaxCode
        {
            get { return m_TaxCode.GetString(); }
            set { m_TaxCode.Value = value; }
        }

        public bool NotEnabledTaxBase
        {
            get { return m_NotEnabledTaxBase.GetBoolean(); }
            set { m_NotEnabledTaxBase.Value = value; }
        }
    }
}
