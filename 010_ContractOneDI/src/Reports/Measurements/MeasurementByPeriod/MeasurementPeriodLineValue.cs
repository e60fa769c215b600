/*
 * Holds one row of summed measurement figures for a single contract line: the contract line id
 * plus sums of measured quantity, measured total and readjustment value. The four properties store
 * nothing themselves, and their values live in the readonly TableAdapterField instances. Each
 * instance is built from a FieldsName string, a FieldsDescription string and a DbType. Create has
 * no body, so building the object sets up nothing beyond those field initializers.
 */
using System;
using System.Data;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    /// <summary>
    /// Row of per-contract-line sums read through the Obberel table adapter; each property reads
    /// and writes its backing field rather than holding its own value.
    /// </summary>
    public class MeasurementPeriodLineValue : Obberel.DI.TableAdapter
    {
        #region Propriedades

        public int ContractLineId { get { return m_ContractLineId.GetInt32(); } set { m_ContractLineId.Value = value; } }
        public decimal SumMeasurementQuantityTotal { get { return m_SumMeasurementQuantityTotal.GetDecimal(); } set { m_SumMeasurementQuantityTotal.Value = value; } }
        public decimal SumMeasurementTotal { get { return m_SumMeasurementTotal.GetDecimal(); } set { m_SumMeasurementTotal.Value = value; } }
        public decimal SumReadjustmentValue { get { return m_SumReadjustmentValue.GetDecimal(); } set { m_SumReadjustmentValue.Value = value; } }
        #endregion

        #region Fields

        /// <summary>
        /// Each field takes its column name from FieldsName and its description from
        /// FieldsDescription. Both structs currently hold identical strings, so renaming a column
        /// means editing the name entry and, if the description should follow, the matching
        /// description entry.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_ContractLineId = new Obberel.DI.TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_SumMeasurementQuantityTotal = new Obberel.DI.TableAdapterField(FieldsName.SumMeasurementQuantityTotal, FieldsDescription.SumMeasurementQuantityTotal, DbType.Decimal);
        private readonly Obberel.DI.TableAdapterField m_SumMeasurementTotal = new Obberel.DI.TableAdapterField(FieldsName.SumMeasurementTotal, FieldsDescription.SumMeasurementTotal, DbType.Decimal);
        private readonly Obberel.DI.TableAdapterField m_SumReadjustmentValue = new Obberel.DI.TableAdapterField(FieldsName.SumReadjustmentValue, FieldsDescription.SumReadjustmentValue, DbType.Decimal);

        #endregion
        #region Construtor

        public MeasurementPeriodLineValue() { }
        #endregion

        #region Create
        /// <summary>
        /// Overrides the base class hook with an empty body, so no extra setup runs when the
        /// adapter calls it.
        /// </summary>
        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string SumMeasurementQuantityTotal = "SumMeasurementQuantityTotal";
            public static readonly string SumMeasurementTotal = "SumMeasurementTotal";
            public static readonly string SumReadjustmentValue = "SumReadjustmentValue";
        }

        public struct FieldsDescription
        {
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string SumMeasurementQuantityTotal = "SumMeasurementQuantityTotal";
            public static readonly string SumMeasurementTotal = "SumMeasurementTotal";
            public static readonly string SumReadjustmentValue = "SumReadjustmentValue";
        }
        #endregion
    }
}
