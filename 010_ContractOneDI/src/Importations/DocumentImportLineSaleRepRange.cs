/*
 * Maps one row of the DocumentImportLineSaleRepRange table. Each row is a band from InitialValue
 * to EndValue with a percent, a revenue type and an effective-date window, and
 * DocumentImportLineId ties it to an import line. Each column is a TableAdapterField created with
 * the instance. Each public property reads its field through a typed getter and writes by
 * assigning the field's Value, so the object's state lives in those fields.
 * DocumentImportService.FillSaleReportsInLines gets lists of these from its repository by line id
 * and assigns them to the line's SaleRepRanges.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;

namespace ContractOne.DI.Importations
{
    public class DocumentImportLineSaleRepRange : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The raw name goes through Prefix.DefaultTableName, and the constructor passes the
            /// result to the base class.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DocumentImportLineSaleRepRange");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocumentImportLineId = "DocumentImportLineId";
            public static readonly string InitialValue = "InitialValue";
            public static readonly string EndValue = "EndValue";
            public static readonly string Percent = "Percent";
            public static readonly string RevenueTypeId = "RevenueTypeId";
            public static readonly string EffectiveDateInitial = "EffectiveDateInitial";
            public static readonly string EffectiveDateFinal = "EffectiveDateFinal";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Captions go through i18n when the struct's static fields are first initialized, not
            /// on each use.
            /// </summary>
            public static readonly string Id = "Nº".i18n();
            public static readonly string DocumentImportLineId = "Cód. Linha da Importação".i18n();
            public static readonly string InitialValue = "A Partir do Valor".i18n();
            public static readonly string EndValue = "Até o Valor".i18n();
            public static readonly string Percent = "% Sobre Faturamento".i18n();
            public static readonly string RevenueTypeId = "Tipo de Receita".i18n();
            public static readonly string EffectiveDateInitial = "Vigência Inicial".i18n();
            public static readonly string EffectiveDateFinal = "Vigência Final".i18n();
        }

        /// <summary>
        /// The two trailing true arguments sit in the isPrimaryKey and isAuto_Increment positions,
        /// which the sibling adapters name explicitly, so Id is the auto-incremented primary key.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DocumentImportLineId = new TableAdapterField(FieldsName.DocumentImportLineId, FieldsDescription.DocumentImportLineId, System.Data.DbType.Int32);
        /// <summary>
        /// InitialValue and EndValue pass 18 and 6 after the type, while Percent passes 18 and 2,
        /// so percentages are declared with fewer decimal places than the band limits.
        /// </summary>
        private readonly TableAdapterField m_InitialValue = new TableAdapterField(FieldsName.InitialValue, FieldsDescription.InitialValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_EndValue = new TableAdapterField(FieldsName.EndValue, FieldsDescription.EndValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Percent = new TableAdapterField(FieldsName.Percent, FieldsDescription.Percent, System.Data.DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_RevenueTypeId = new TableAdapterField(FieldsName.RevenueTypeId, FieldsDescription.RevenueTypeId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_EffectiveDateInitial = new TableAdapterField(FieldsName.EffectiveDateInitial, FieldsDescription.EffectiveDateInitial, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_EffectiveDateFinal = new TableAdapterField(FieldsName.EffectiveDateFinal, FieldsDescription.EffectiveDateFinal, System.Data.DbType.DateTime);

        /// <summary>
        /// The false argument is the base constructor's isUserTable flag, as the other adapters
        /// name it.
        /// </summary>
        public DocumentImportLineSaleRepRange() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// This chains to the parameterless constructor first, so the table name and fields exist
        /// before CopyBy runs on them.
        /// </summary>
        public DocumentImportLineSaleRepRange(DocumentImportLineSaleRepRange documentImportLineSaleRepRange) : this()
        {
            CopyBy(documentImportLineSaleRepRange);
        }

        public int Id
        {
            // The getter converts the field's stored Value and the setter only assigns it. Neither
            // touches the database.
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int DocumentImportLineId
        {
            get => m_DocumentImportLineId.GetInt32();
            set => m_DocumentImportLineId.Value = value;
        }

        public decimal InitialValue
        {
            get => m_InitialValue.GetDecimal();
            set => m_InitialValue.Value = value;
        }

        public decimal EndValue
        {
            get => m_EndValue.GetDecimal();
            set => m_EndValue.Value = value;
        }

        public decimal Percent
        {
            get => m_Percent.GetDecimal();
            set => m_Percent.Value = value;
        }

        public int RevenueTypeId
        {
            get => m_RevenueTypeId.GetInt32();
            set => m_RevenueTypeId.Value = value;
        }

        public DateTime EffectiveDateInitial
        {
            get => m_EffectiveDateInitial.GetDateTime();
            set => m_EffectiveDateInitial.Value = value;
        }

        public DateTime EffectiveDateFinal
        {
            get => m_EffectiveDateFinal.GetDateTime();
            set => m_EffectiveDateFinal.Value = value;
        }
    }
}
