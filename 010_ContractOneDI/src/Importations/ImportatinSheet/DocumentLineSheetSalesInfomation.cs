/*
 * Maps one row of a sales-information table onto typed properties: a value range, a percentage, a
 * revenue type and a validity period. Each getter and setter goes straight through its own
 * TableAdapterField. Unlike the enterprise sheet, this class hooks no add or update events and
 * holds no child list.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Importations.ImportatinSheet
{
    public class DocumentLineSheetSalesInfomation : TableAdapter
    {
        /// <summary>
        /// Passes the table name from Prefix.DefaultTableName and a false flag, the same pair the
        /// enterprise sheet gives its base.
        /// </summary>
        public DocumentLineSheetSalesInfomation() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// The source is a DocumentLineSheet, not another sales-information row. The parameterless
        /// constructor runs first, and then CopyBy takes values from that object.
        /// </summary>
        public DocumentLineSheetSalesInfomation(DocumentLineSheet documentLineSheet) : this()
        {
            CopyBy(documentLineSheet);
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentLineSheetSalesInfomation");
        }

        /// <summary>
        /// These strings are the column names. The DocumentImportId entry holds "DocumentImportID",
        /// so that column's name differs in case from the property that reads it.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocumentImportId = "DocumentImportID";
            public static readonly string LineId = "LineId";
            public static readonly string InitialValue = "InitialValue";
            public static readonly string EndValue = "EndValue";
            public static readonly string Percent = "Percent";
            public static readonly string RevenueTypeId = "RevenueTypeId";
            public static readonly string EffectiveDataInicial = "EffectiveDataInicial";
            public static readonly string EffectiveDataFinal = "EffectiveDataFinal";
            public static readonly string AlternativeId = "AlternativeId";
            public static readonly string AlternativeDocLineImportId = "AlternativeDocLineImportId";

        }

        /// <summary>
        /// Each label passes through LanguageExtension.i18n once, when the struct's static fields
        /// are initialized, so the stored labels stay whatever i18n returned at that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = Common.Localizations.LanguageExtension.i18n("Nº");
            public static readonly string DocumentImportID = Common.Localizations.LanguageExtension.i18n("Nº Doc import");
            public static readonly string LineId = Common.Localizations.LanguageExtension.i18n("Cód. Linha");
            public static readonly string InitialValue = Common.Localizations.LanguageExtension.i18n("A Partir do Valor");
            public static readonly string EndValue = Common.Localizations.LanguageExtension.i18n("Até o Valor");
            public static readonly string Percent = Common.Localizations.LanguageExtension.i18n("% Sobre Faturamento");
            public static readonly string RevenueTypeId = Common.Localizations.LanguageExtension.i18n("Tipo de Receita");
            public static readonly string EffectiveDataInicial = Common.Localizations.LanguageExtension.i18n("Vigência Inicial");
            public static readonly string EffectiveDataFinal = Common.Localizations.LanguageExtension.i18n("Vigência Final");
            public static readonly string AlternativeId = Common.Localizations.LanguageExtension.i18n("Código Alter.");
            public static readonly string AlternativeDocLineImportId = Common.Localizations.LanguageExtension.i18n("Cód. Alter. Linha");
        }

        /// <summary>
        /// As in the enterprise sheet, only Id passes the extra arguments 11, 0, true, true after
        /// its DbType.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }

        private TableAdapterField m_DocumentImportId = new TableAdapterField(FieldsName.DocumentImportId, FieldsDescription.DocumentImportID, DbType.Int32);
        public int DocumentImportId { get { return m_DocumentImportId.GetInt32(); } set { m_DocumentImportId.Value = value; } }

        /// <summary>
        /// LineId and DocumentImportId are set only by the caller. Unlike the enterprise sheet,
        /// which stamps its own Id onto its products, this class never fills them itself.
        /// </summary>
        private TableAdapterField m_LineId = new TableAdapterField(FieldsName.LineId, FieldsDescription.LineId, DbType.Int32);
        public int LineId { get { return m_LineId.GetInt32(); } set { m_LineId.Value = value; } }

        /// <summary>
        /// Going by their labels, InitialValue and EndValue hold the lower and upper ends of one
        /// value range. Nothing in this class checks that InitialValue is below EndValue.
        /// </summary>
        private TableAdapterField m_InitialValue = new TableAdapterField(FieldsName.InitialValue, FieldsDescription.InitialValue, DbType.Decimal);
        public decimal InitialValue { get { return m_InitialValue.GetDecimal(); } set { m_InitialValue.Value = value; } }

        private TableAdapterField m_EndValue = new TableAdapterField(FieldsName.EndValue, FieldsDescription.EndValue, DbType.Decimal);
        public decimal EndValue { get { return m_EndValue.GetDecimal(); } set { m_EndValue.Value = value; } }

        private TableAdapterField m_Percent = new TableAdapterField(FieldsName.Percent, FieldsDescription.Percent, DbType.Decimal);
        public decimal Percent { get { return m_Percent.GetDecimal(); } set { m_Percent.Value = value; } }

        private TableAdapterField m_RevenueTypeId = new TableAdapterField(FieldsName.RevenueTypeId, FieldsDescription.RevenueTypeId, DbType.Int32);
        public int RevenueTypeId { get { return m_RevenueTypeId.GetInt32(); } set { m_RevenueTypeId.Value = value; } }


        /// <summary>
        /// These two properties are DateTime?, while every other property is a non-nullable int or
        /// decimal. The setter stores the value as given, so assigning null puts null into the
        /// field's Value.
        /// </summary>
        private TableAdapterField m_EffectiveDataInicial = new TableAdapterField(FieldsName.EffectiveDataInicial, FieldsDescription.EffectiveDataInicial, DbType.DateTime);
        public DateTime? EffectiveDataInicial { get { return m_EffectiveDataInicial.GetDateTime(); } set { m_EffectiveDataInicial.Value = value; } }

        /// <summary>
        /// EffectiveDataFinal works the same way as EffectiveDataInicial, and nothing here requires
        /// the final date to fall after the initial one.
        /// </summary>
        private TableAdapterField m_EffectiveDataFinal = new TableAdapterField(FieldsName.EffectiveDataFinal, FieldsDescription.EffectiveDataFinal, DbType.DateTime);
        public DateTime? EffectiveDataFinal { get { return m_EffectiveDataFinal.GetDateTime(); } set { m_EffectiveDataFinal.Value = value; } }

        private TableAdapterField m_AlternativeId = new TableAdapterField(FieldsName.AlternativeId, FieldsDescription.AlternativeId, DbType.Int32);
        public int AlternativeId { get { return m_AlternativeId.GetInt32(); } set { m_AlternativeId.Value = value; } }

        private TableAdapterField m_AlternativeDocLineImportId = new TableAdapterField(FieldsName.AlternativeDocLineImportId, FieldsDescription.AlternativeDocLineImportId, DbType.Int32);
        public int AlternativeDocLineImportId { get { return m_AlternativeDocLineImportId.GetInt32(); } set { m_AlternativeDocLineImportId.Value = value; } }

    }
}
