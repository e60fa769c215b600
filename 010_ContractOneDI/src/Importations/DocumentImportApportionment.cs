/*
 * Holds one apportionment row of a document import as a table adapter, with eleven field objects
 * that store the column values behind the public properties. Column names come from FieldsName,
 * labels from FieldsDescription and the table name from Definition, all static strings set once
 * per type. A row starts empty from the parameterless constructor or as a copy of another row.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Importations
{
    public class DocumentImportApportionment : TableAdapter
    {
        #region Atributos

        /// <summary>
        /// Only the key field passes the extra numeric and boolean arguments; the other fields give
        /// a name, a label, and either a DbType or a number, so they differ from this one only in
        /// those arguments.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DocumentImportLineId = new TableAdapterField(FieldsName.DocumentImportLineId, FieldsDescription.DocumentImportLineId, DbType.Int32);
        /// <summary>
        /// String fields are built without a DbType, unlike the integer and decimal fields around
        /// them.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 100);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 100);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 100);
        /// <summary>
        /// Percentage is the only decimal column, and its property reads it through GetDecimal to
        /// match.
        /// </summary>
        private readonly TableAdapterField m_Percentage = new TableAdapterField(FieldsName.Percentage, FieldsDescription.Percentage, DbType.Decimal);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_Usage = new TableAdapterField(FieldsName.Usage, FieldsDescription.Usage, DbType.Int32);
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        private readonly TableAdapterField m_AlternativeItemName = new TableAdapterField(FieldsName.AlternativeItemName, FieldsDescription.AlternativeItemName, 300);

        #endregion Atributos

        #region Estrutura

        /// <summary>
        /// Definition, FieldsName and FieldsDescription are structs that are never instanced here;
        /// they only group static strings.
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// The class name is passed by nameof, so renaming the class changes the table name
            /// that Prefix.DefaultTableName builds.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(DocumentImportApportionment));
        }

        /// <summary>
        /// Each name is its own identifier through nameof, so renaming a member here also changes
        /// the column name string passed to the matching field.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string DocumentImportLineId = nameof(DocumentImportLineId);
            public static readonly string ItemCode = nameof(ItemCode);
            public static readonly string ItemName = nameof(ItemName);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
            public static readonly string Percentage = nameof(Percentage);
            public static readonly string CompanyId = nameof(CompanyId);
            public static readonly string Usage = nameof(Usage);
            public static readonly string WhsCode = nameof(WhsCode);
            public static readonly string AlternativeItemName = nameof(AlternativeItemName);
        }

        /// <summary>
        /// Each label is a Portuguese text passed through i18n once, when the struct's static
        /// fields are first set.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Nº");
            public static readonly string DocumentImportLineId = i18n("Cód. Linha da Importação");
            public static readonly string ItemCode = i18n("Item");
            public static readonly string ItemName = i18n("Nome do Item");
            public static readonly string CardCode = i18n("Parceiro");
            public static readonly string CardName = i18n("Nome do Parceiro");
            public static readonly string Percentage = i18n("% de Part.");
            public static readonly string CompanyId = i18n("Entidade");
            public static readonly string Usage = i18n("Utilização");
            public static readonly string WhsCode = i18n("Depósito");
            public static readonly string AlternativeItemName = i18n("Nome Alter. do Item");
        }

        #endregion Estrutura

        #region Construtores

        /// <summary>
        /// Every instance gives the same table name and the same false flag to the base adapter.
        /// </summary>
        public DocumentImportApportionment() : base(Definition.TableName, false) { }

        /// <summary>
        /// Calling this() first sets up the base adapter with the table name before CopyBy runs
        /// with the source row.
        /// </summary>
        public DocumentImportApportionment(DocumentImportApportionment documentImportApportionment) : this() => CopyBy(documentImportApportionment);

        #endregion Construtores

        #region Propriedades

        public int Id
        {
            // Each property reads through the typed getter of its own field and writes by
            // assigning the field's Value, so the field objects stay fixed and only their contents
            // change.
            get => m_Id.GetInt32(); set => m_Id.Value = value;
        }

        public int DocumentImportLineId
        {
            get => m_DocumentImportLineId.GetInt32(); set => m_DocumentImportLineId.Value = value;
        }

        public string ItemCode
        {
            get => m_ItemCode.GetString(); set => m_ItemCode.Value = value;
        }

        public string ItemName
        {
            get => m_ItemName.GetString(); set => m_ItemName.Value = value;
        }

        public string CardCode
        {
            get => m_CardCode.GetString(); set => m_CardCode.Value = value;
        }

        public string CardName
        {
            get => m_CardName.GetString(); set => m_CardName.Value = value;
        }

        public decimal Percentage
        {
            // A decimal written here is stored as the Value of a field built with DbType.Decimal.
            get => m_Percentage.GetDecimal(); set => m_Percentage.Value = value;
        }

        public int CompanyId
        {
            get => m_CompanyId.GetInt32(); set => m_CompanyId.Value = value;
        }

        public int Usage
        {
            get => m_Usage.GetInt32(); set => m_Usage.Value = value;
        }

        public string WhsCode
        {
            // Warehouse code goes through a field built with the number 20, the smallest number
            // given to any string field here.
            get => m_WhsCode.GetString(); set => m_WhsCode.Value = value;
        }

        public string AlternativeItemName
        {
            // AlternativeItemName is kept apart from ItemName, and each has its own field, label
            // and column name.
            get => m_AlternativeItemName.GetString(); set => m_AlternativeItemName.Value = value;
        }

        #endregion Propriedades
    }
}
