/*
 * Maps one row of the contract line tree table, a sub-item tied to a contract line through
 * ContractId and ContractLineId, with item code, name, quantity, unit price and line total. Every
 * column is a TableAdapterField built from the FieldsName and FieldsDescription constants. Each
 * typed property converts through that field's getter and stores through its Value. Definition
 * gives the table name handed to the base constructor. Validate is a separate check the caller has
 * to invoke; nothing in this class runs it when a property is set.
 */
using System;

using Obberel.DI;

using ContractOne.Common;
using ContractOne.Common.Localizations;
using System.Data;

namespace ContractOne.DI.Contracts
{
    /// <summary>Árvore de item em linha de contrato</summary>
    public class ContractLineTree : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        /// <summary>
        /// The two string columns pass a number instead of a DbType: 50 for ItemCode and 255 for
        /// ItemName.
        /// </summary>
        private TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        private TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 255);
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        /// <summary>
        /// PriceUnit and LineTotal pass 16 and 6 after the DbType, while Quantity uses the shorter
        /// form without them.
        /// </summary>
        private TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 16, 6);
        private TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal, 16, 6);

        /// <summary>
        /// Construtor defalt para uso do dotNet.
        /// </summary>
        public ContractLineTree()
            : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Construtor de cópia, copia tudo 
        /// </summary>
        /// <param name="pContractLineTree"></param>
        public ContractLineTree(ContractLineTree pContractLineTree)
            : this()
        {
            // As with the default constructor, the table name and new field objects are set up
            // first through this(), then CopyBy copies the source values into them.
            this.CopyBy<ContractLineTree>(pContractLineTree);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }

        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set { m_PriceUnit.Value = value; }
        }

        public decimal LineTotal
        {
            // LineTotal is stored exactly as given. The class never derives it from Quantity times
            // PriceUnit, so any agreement between the three values is up to the caller.
            get { return m_LineTotal.GetDecimal(); }
            set { m_LineTotal.Value = value; }
        }

        /// <summary>
        /// Valida os valores.
        /// </summary>
        public void Validate()
        {
            // Throws once the code is longer than 40 characters, so a 41-character code fails
            // while a 40-character one passes. The message is formatted with the code, the name
            // and the limit 40.
            if (ItemCode.Length > 40) throw new Exception("Código do subitem [{0}]-[{1}] excede {2} caracteres.".i18n(ItemCode, ItemName, 40));
        }

        /// <summary>Defini o nome da tabela no SQL e seu respectivo nome popular</summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractLineTree");
        }

        /// <summary>Define os nomes dos campos da base de dados</summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string LineTotal = "LineTotal";
        }

        /// <summary>Define a descrição dos campos</summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Each label goes through i18n once, when this struct's statics initialize, and is
            /// then reused by every instance.
            /// </summary>
            public static readonly string Id = "Nº".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string ContractId = "Nº contrato".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string ContractLineId = "Nº linha contrato".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string ItemCode = "Cód".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string ItemName = "Descrição".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string Quantity = "Qtd".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string PriceUnit = "Preço Unitário".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string LineTotal = "Total da Linha".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n

        }
    }
}
