/*
 * Holds three typed report columns: a contract line id stored as Int32 and two balances stored as
 * Decimal. Each column is a TableAdapterField built from the same-named strings in FieldsName and
 * FieldsDescription. It is exposed through a property whose getter matches that field's DbType.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    public class MeasurementPeriodBalance : TableAdapter
    {
        /// <summary>
        /// The body is empty, so calling Create on this adapter does no work.
        /// </summary>
        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string LineTotalBalance = "LineTotalBalance";
        }

        public struct FieldsDescription
        {
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string LineTotalBalance = "LineTotalBalance";
        }

        /// <summary>
        /// The DbType given here and the getter used by the matching property must agree. An Int32
        /// field read with GetDecimal, or the reverse, would no longer line up.
        /// </summary>
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_QuantityBalance = new TableAdapterField(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
        private readonly TableAdapterField m_LineTotalBalance = new TableAdapterField(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);

        /// <summary>
        /// Setters store the value as the field's Value; getters read it back through the typed
        /// accessor.
        /// </summary>
        public int ContractLineId { get => m_ContractLineId.GetInt32(); set => m_ContractLineId.Value = value; }
        public decimal QuantityBalance { get => m_QuantityBalance.GetDecimal(); set => m_QuantityBalance.Value = value; }
        public decimal LineTotalBalance { get => m_LineTotalBalance.GetDecimal(); set => m_LineTotalBalance.Value = value; }
    }
}
