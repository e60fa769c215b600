/*
 * Represents a row that ties an MsrLineExpAppItemId to an ExpAppItemLineId and records the
 * transfer percent and transfer value for that pair. It maps to the table named by
 * Definition.TableName. Each column is a TableAdapterField, read and written through a typed
 * property.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common.Localizations;
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Measurements.MeasurementLineExpApps
{
    public class MeasurementLineExpAppItemLine : TableAdapter
    {
        public MeasurementLineExpAppItemLine() : base(Definition.TableName) { }

        /// <summary>
        /// Chains to the parameterless constructor, so the base is given the table name before
        /// CopyBy copies the field values.
        /// </summary>
        public MeasurementLineExpAppItemLine(MeasurementLineExpAppItemLine msrLineExpAppItemLine) : this()
        {
            CopyBy(msrLineExpAppItemLine);
        }

        #region Fields
        /// <summary>
        /// Id uses the same extra arguments (11, 0, true, true) as the Id columns of the import
        /// tables.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0,  true, true);
        private readonly TableAdapterField m_MsrLineExpAppItemId = new TableAdapterField(FieldsName.MsrLineExpAppItemId, FieldsDescription.MsrLineExpAppItemId, DbType.Int32);
        private readonly TableAdapterField m_ExpAppItemLineId = new TableAdapterField(FieldsName.ExpAppItemLineId, FieldsDescription.ExpAppItemLineId, DbType.Int32);
        /// <summary>
        /// Percent and value are both decimals declared with 18 and 2. Each is stored as given, and
        /// nothing in this class derives one from the other.
        /// </summary>
        private readonly TableAdapterField m_TransferPercent = new TableAdapterField(FieldsName.TransferPercent, FieldsDescription.TransferPercent, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal, 18, 2);

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int MsrLineExpAppItemId { get { return m_MsrLineExpAppItemId.GetInt32(); } set { m_MsrLineExpAppItemId.Value = value; } }
        public int ExpAppItemLineId { get { return m_ExpAppItemLineId.GetInt32(); } set { m_ExpAppItemLineId.Value = value; } }
        public decimal TransferPercent { get { return m_TransferPercent.GetDecimal(); } set { m_TransferPercent.Value = value; } }
        public decimal TransferValue { get { return m_TransferValue.GetDecimal(); } set { m_TransferValue.Value = value; } }
        #endregion Fields

        #region Header
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineExpAppItemLine");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MsrLineExpAppItemId = "MsrLineExpAppItemId";
            public static readonly string ExpAppItemLineId = "ExpAppItemLineId";
            public static readonly string TransferPercent = "TransferPercent";
            public static readonly string TransferValue = "TransferValue";
        }

        /// <summary>
        /// Id and MsrLineExpAppItemId keep raw labels, while the other three labels go through
        /// i18n().
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string MsrLineExpAppItemId = "MsrLineExpAppItemId";
            public static readonly string ExpAppItemLineId = "Linha Rateio de Despesas".i18n();
            public static readonly string TransferPercent = "% Repasse".i18n();
            public static readonly string TransferValue = "Valor do Repasse".i18n();
        }
        #endregion Header
    }
}
