/*
 * Carries one flat row of account definition data as typed properties, each over a
 * TableAdapterField. Its columns group by prefix. AccDef values sit beside the header's CompanyId,
 * ItemCode and ItemName, DefItem values beside an item's Id, ItemCode and ItemName, and DefLine
 * values beside a line's Id, AcctCode and AcctName. Unlike the other adapters in this folder it
 * declares no table name, hooks no events and has no Validate, and Create is overridden to do
 * nothing. Callers fill and read it field by field, and nothing here stores it.
 */
using Obberel.DI;
using System;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;
using static ContractOne.Domain.Prefix;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions
{
    public class AccountDefinitionViewModel : TableAdapter
    {
        /// <summary>
        /// The column names a query or caller must use for the TableAdapterFields below to line up.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string AccDefId = "AccDefId";
            public static readonly string AccDefUndId = "AccDefUndId";
            public static readonly string AccDefCompSourceId = "AccDefCompSourceId";
            public static readonly string AccDefItemCode = "AccDefItemCode";
            public static readonly string AccDefItemName = "AccDefItemName";
            public static readonly string DefItemId = "DefItemId";
            public static readonly string DefItemCode = "DefItemCode";
            public static readonly string DefItemName = "DefItemName";
            public static readonly string DefLineId = "DefLineId";
            public static readonly string DefLineAcctCode = "DefLineAcctCode";
            public static readonly string DefLineAcctName = "DefLineAcctName";
        }

        /// <summary>
        /// Descriptions are plain strings passed as given to each TableAdapterField.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string AccDefId = "Definição Conta Contábil";
            public static readonly string AccDefUndId = "Nº Empreendimento";
            public static readonly string AccDefCompSourceId = "Empresa";
            public static readonly string AccDefItemCode = "Nº Item Principal";
            public static readonly string AccDefItemName = "Nome Item Principal";
            public static readonly string DefItemId = "Item Conta Contábil";
            public static readonly string DefItemCode = "Nº Subitem";
            public static readonly string DefItemName = "Nome Subitem";
            public static readonly string DefLineId = "Linha de Item Conta Contábil";
            public static readonly string DefLineAcctCode = "Código da Conta";
            public static readonly string DefLineAcctName = "Nome da Conta";
        }

        /// <summary>
        /// The three id fields at the header, item and line levels, AccDefId, DefItemId and
        /// DefLineId, are Int32 like the Id columns they sit beside. Every text field, codes
        /// included, is declared with the same 200 argument.
        /// </summary>
        private readonly TableAdapterField m_AccDefId = new TableAdapterField(FieldsName.AccDefId, FieldsDescription.AccDefId, DbType.Int32);
        private readonly TableAdapterField m_AccDefUndId = new TableAdapterField(FieldsName.AccDefUndId, FieldsDescription.AccDefUndId, DbType.Int32);
        /// <summary>
        /// AccDefCompSourceId is a string field, unlike the Int32 CompanyId on AccountDefinition,
        /// so its property returns text.
        /// </summary>
        private readonly TableAdapterField m_AccDefCompSourceId = new TableAdapterField(FieldsName.AccDefCompSourceId, FieldsDescription.AccDefCompSourceId, 200);
        private readonly TableAdapterField m_AccDefItemCode = new TableAdapterField(FieldsName.AccDefItemCode, FieldsDescription.AccDefItemCode, 200);
        private readonly TableAdapterField m_AccDefItemName = new TableAdapterField(FieldsName.AccDefItemName, FieldsDescription.AccDefItemName, 200);
        private readonly TableAdapterField m_DefItemId = new TableAdapterField(FieldsName.DefItemId, FieldsDescription.DefItemId, DbType.Int32);
        private readonly TableAdapterField m_DefItemCode = new TableAdapterField(FieldsName.DefItemCode, FieldsDescription.DefItemCode, 200);
        private readonly TableAdapterField m_DefItemName = new TableAdapterField(FieldsName.DefItemName, FieldsDescription.DefItemName, 200);
        private readonly TableAdapterField m_DefLineId = new TableAdapterField(FieldsName.DefLineId, FieldsDescription.DefLineId, DbType.Int32);
        private readonly TableAdapterField m_DefLineAcctCode = new TableAdapterField(FieldsName.DefLineAcctCode, FieldsDescription.DefLineAcctCode, 200);
        private readonly TableAdapterField m_DefLineAcctName = new TableAdapterField(FieldsName.DefLineAcctName, FieldsDescription.DefLineAcctName, 200);
        /// <summary>
        /// Empty override, so calling Create on this adapter does nothing.
        /// </summary>
        public override void Create() {}     

        /// <summary>
        /// The header-level properties, prefixed AccDef. Each getter converts the field's value
        /// with GetInt32 or GetString, and each setter stores straight into the field.
        /// </summary>
        public int AccDefId
        {
            get
            {
                return m_AccDefId.GetInt32();
            }
            set
            {
                m_AccDefId.Value = value;
            }
        }
        public int AccDefUndId
        {
            get
            {
                return m_AccDefUndId.GetInt32();
            }
            set
            {
                m_AccDefUndId.Value = value;
            }
        }
        public string AccDefCompSourceId
        {
            get
            {
                return m_AccDefCompSourceId.GetString();
            }
            set
            {
                m_AccDefCompSourceId.Value = value;
            }
        }
        public string AccDefItemCode
        {
            get
            {
                return m_AccDefItemCode.GetString();
            }
            set
            {
                m_AccDefItemCode.Value = value;
            }
        }
        public string AccDefItemName
        {
            get
            {
                return m_AccDefItemName.GetString();
            }
            set
            {
                m_AccDefItemName.Value = value;
            }
        }
        /// <summary>
        /// The item-level properties, prefixed DefItem. They have the same get and set pattern over
        /// their own fields.
        /// </summary>
        public int DefItemId
        {
            get
            {
                return m_DefItemId.GetInt32();
            }
            set
            {
                m_DefItemId.Value = value;
            }
        }
        public string DefItemCode
        {
            get
            {
                return m_DefItemCode.GetString();
            }
            set
            {
                m_DefItemCode.Value = value;
            }
        }
        public string DefItemName
        {
            get
            {
                return m_DefItemName.GetString();
            }
            set
            {
                m_DefItemName.Value = value;
            }
        }
        /// <summary>
        /// The line-level properties, prefixed DefLine. DefLineAcctCode and DefLineAcctName sit
        /// beside the AcctCode and AcctName of AccountDefinitionItemLine.
        /// </summary>
        public int DefLineId
        {
            get
            {
                return m_DefLineId.GetInt32();
            }
            set
            {
                m_DefLineId.Value = value;
            }
        }
        public string DefLineAcctCode
        {
            get
            {
                return m_DefLineAcctCode.GetString();
            }
            set
            {
                m_DefLineAcctCode.Value = value;
            }
        }
        public string DefLineAcctName
        {
            get
            {
                return m_DefLineAcctName.GetString();
            }
            set
            {
                m_DefLineAcctName.Value = value;
            }
        }
    }
}
