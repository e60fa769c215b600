/*
 * Describes one row in an adapter-backed table: the expense apportionment applied to a measurement
 * line. The row holds ids linking it to the measurement line, the apportionment and their item
 * lines, plus the period, the item, and the transfer total, percentage and value. Each public
 * property wraps a TableAdapterField built from a column name in FieldsName, a localized caption
 * in FieldsDescription, and a database type. The getters read the stored value through a typed
 * accessor, and the setters write straight to the field's Value.
 */
using Obberel.DI;
using ContractOne.Common.Localizations;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.Measurements.ViewModels
{
    public class MsrLineExpAppViewModel : TableAdapter
    {
        /// <summary>
        /// Create is overridden with an empty body, so building this adapter adds no setup of its
        /// own.
        /// </summary>
        public override void Create() { }
        /// <summary>
        /// The column names are kept in one place, and the field declarations below and any queries
        /// that use these names depend on them matching.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string MsrLineExpAppId = "MsrLineExpAppId";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string ExpApportionmentId = "ExpApportionmentId";
            public static readonly string PeriodInitial = "PeriodInitial";
            public static readonly string PeriodFinal = "PeriodFinal";
            public static readonly string MsrLineAppItemId = "MsrLineAppItemId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string TransferTotal = "TransferTotal";
            public static readonly string MsrLineItemLineId = "MsrLineItemLineId";
            public static readonly string ExpAppItemLineId = "ExpAppItemLineId";
            public static readonly string TransferPercent = "TransferPercent";
            public static readonly string TransferValue = "TransferValue";
        }
        /// <summary>
        /// These captions are translated through i18n inside static readonly initializers. The
        /// translation therefore runs once, when the struct is first used, and the result is kept
        /// from then on.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string MsrLineExpAppId = "Cód. Rateio Med.".i18n();
            public static readonly string MeasurementLineId = "Linha Med.".i18n();
            public static readonly string ExpApportionmentId = "Rateio de Despesas".i18n();
            public static readonly string PeriodInitial = "Período Inicial".i18n();
            public static readonly string PeriodFinal = "Período Final".i18n();
            public static readonly string MsrLineAppItemId = "Cód. Item Rateio Med.".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string TransferTotal = "Total p/ Repasse".i18n();
            public static readonly string MsrLineItemLineId = "Cód. Linha do Item Rateio Med.".i18n();
            public static readonly string ExpAppItemLineId = "Linha Rateio de Despesas".i18n();
            public static readonly string TransferPercent = "% Repasse".i18n();
            public static readonly string TransferValue = "Valor do Repasse".i18n();
        }

        #region Fields
        /// <summary>
        /// The integer ids and the two dates are declared with an explicit DbType. The
        /// TableAdapterField constructor takes the column name first and the caption second.
        /// </summary>
        private readonly TableAdapterField m_MsrLineExpAppId = new TableAdapterField(FieldsName.MsrLineExpAppId, FieldsDescription.MsrLineExpAppId, DbType.Int32);
        private readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_ExpApportionmentId = new TableAdapterField(FieldsName.ExpApportionmentId, FieldsDescription.ExpApportionmentId, DbType.Int32);
        private readonly TableAdapterField m_PeriodInitial = new TableAdapterField(FieldsName.PeriodInitial, FieldsDescription.PeriodInitial, DbType.DateTime);
        private readonly TableAdapterField m_PeriodFinal = new TableAdapterField(FieldsName.PeriodFinal, FieldsDescription.PeriodFinal, DbType.DateTime);
        private readonly TableAdapterField m_MsrLineAppItemId = new TableAdapterField(FieldsName.MsrLineAppItemId, FieldsDescription.MsrLineAppItemId, DbType.Int32);
        /// <summary>
        /// ItemCode and ItemName use the constructor overload that takes a number where the other
        /// fields take a DbType.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        /// <summary>
        /// The three decimal fields, TransferTotal, TransferPercent and TransferValue, all pass 18
        /// and 2 after DbType.Decimal.
        /// </summary>
        private readonly TableAdapterField m_TransferTotal = new TableAdapterField(FieldsName.TransferTotal, FieldsDescription.TransferTotal, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_MsrLineItemLineId = new TableAdapterField(FieldsName.MsrLineItemLineId, FieldsDescription.MsrLineItemLineId, DbType.Int32);
        private readonly TableAdapterField m_ExpAppItemLineId = new TableAdapterField(FieldsName.ExpAppItemLineId, FieldsDescription.ExpAppItemLineId, DbType.Int32);
        private readonly TableAdapterField m_TransferPercent = new TableAdapterField(FieldsName.TransferPercent, FieldsDescription.TransferPercent, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal, 18, 2);
        #endregion Fields

        #region Properties
        /// <summary>
        /// Each property reads through the field's typed accessor, here GetInt32, so callers see a
        /// typed value and never the raw field Value.
        /// </summary>
        public int MsrLineExpAppId
        {
            get => m_MsrLineExpAppId.GetInt32();
            set => m_MsrLineExpAppId.Value = value;
        }

        public int MeasurementLineId
        {
            get => m_MeasurementLineId.GetInt32();
            set => m_MeasurementLineId.Value = value;
        }

        public int ExpApportionmentId
        {
            get => m_ExpApportionmentId.GetInt32();
            set => m_ExpApportionmentId.Value = value;
        }

        /// <summary>
        /// The period dates are read with GetDateTime and written by assigning the DateTime
        /// directly to the field's Value.
        /// </summary>
        public DateTime PeriodInitial
        {
            get => m_PeriodInitial.GetDateTime();
            set => m_PeriodInitial.Value = value;
        }

        public DateTime PeriodFinal
        {
            get => m_PeriodFinal.GetDateTime();
            set => m_PeriodFinal.Value = value;
        }

        public int MsrLineAppItemId
        {
            get => m_MsrLineAppItemId.GetInt32();
            set => m_MsrLineAppItemId.Value = value;
        }

        /// <summary>
        /// The string properties are read with GetString. A value longer than the field's declared
        /// size is passed to the field as given.
        /// </summary>
        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }

        public string ItemName
        {
            get => m_ItemName.GetString();
            set => m_ItemName.Value = value;
        }

        /// <summary>
        /// The decimal getters read with GetDecimal. TransferTotal, TransferPercent and
        /// TransferValue are stored independently of one another, and nothing in this class
        /// calculates one from another.
        /// </summary>
        public decimal TransferTotal
        {
            get => m_TransferTotal.GetDecimal();
            set => m_TransferTotal.Value = value;
        }

        public int MsrLineItemLineId
        {
            get => m_MsrLineItemLineId.GetInt32();
            set => m_MsrLineItemLineId.Value = value;
        }

        public int ExpAppItemLineId
        {
            get => m_ExpAppItemLineId.GetInt32();
            set => m_ExpAppItemLineId.Value = value;
        }

        public decimal TransferPercent
        {
            get => m_TransferPercent.GetDecimal();
            set => m_TransferPercent.Value = value;
        }

        public decimal TransferValue
        {
            get => m_TransferValue.GetDecimal();
            set => m_TransferValue.Value = value;
        }
        #endregion Properties
    }
}
