/*
 * Represents one earlier measurement line of a contract and derives two figures from it: the
 * quantity the measurement stands for, and the readjustment left above unit price times that
 * quantity. Price, measured value, measured total, balances and measurement mode are read and
 * written through TableAdapterField instances. QuantityTotalCalculated and ReadjustmentValue are
 * plain auto-properties held only in the object. CalcReadjustmentValue reads
 * QuantityTotalCalculated, so a caller has to store the result of GetQuantityTotalCalculated there
 * before asking for the readjustment.
 */
using ContractOne.DI.Contracts;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Data;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    public class MeasurementPeriodPrevious : Obberel.DI.TableAdapter
    {
        #region Create
        public override void Create() {}
        #endregion

        #region Propriedades

        /// <summary>
        /// Not backed by an adapter field, so it starts at zero and holds only what a caller
        /// assigns. CalcReadjustmentValue multiplies by it.
        /// </summary>
        public decimal QuantityTotalCalculated { get; set; }
        public decimal ReadjustmentValue { get; set; }

        public decimal PriceUnit { get { return m_PriceUnit.GetDecimal(); } set { m_PriceUnit.Value = value; } }
        public decimal MeasurementValue { get { return m_MeasurementValue.GetDecimal(); } set { m_MeasurementValue.Value = value; } }
        public decimal MeasurementTotal { get { return m_MeasurementTotal.GetDecimal(); } set { m_MeasurementTotal.Value = value; } }
        public decimal MeasurementQuantityTotal { get { return m_MeasurementQuantityTotal.GetDecimal(); } set { m_MeasurementQuantityTotal.Value = value; } }
        public decimal LineTotalBalance { get { return m_LineTotalBalance.GetDecimal(); } set { m_LineTotalBalance.Value = value; } }
        public decimal QuantityBalance { get { return m_QuantityBalance.GetDecimal(); } set { m_QuantityBalance.Value = value; } }
        
        public int MeasurementById { get { return m_MeasurementById.GetInt32(); } set { m_MeasurementById.Value = value; } }
        /// <summary>
        /// Typed view of MeasurementById. The getter casts the stored integer and the setter writes
        /// back through MeasurementById, so both properties always reflect the same field value.
        /// </summary>
        public MeasurementByEnum MeasurementByEnum { get { return (MeasurementByEnum)MeasurementById; } set { MeasurementById = value.To<int>(); } }
        #endregion

        #region Fields

        private readonly Obberel.DI.TableAdapterField m_PriceUnit = new Obberel.DI.TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private readonly Obberel.DI.TableAdapterField m_MeasurementValue = new Obberel.DI.TableAdapterField(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, DbType.Decimal);
        private readonly Obberel.DI.TableAdapterField m_MeasurementTotal = new Obberel.DI.TableAdapterField(FieldsName.MeasurementTotal, FieldsDescription.MeasurementTotal, DbType.Decimal);
        private readonly Obberel.DI.TableAdapterField m_MeasurementQuantityTotal = new Obberel.DI.TableAdapterField(FieldsName.MeasurementQuantityTotal, FieldsDescription.MeasurementQuantityTotal, DbType.Decimal);
        private readonly Obberel.DI.TableAdapterField m_LineTotalBalance = new Obberel.DI.TableAdapterField(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);
        private readonly Obberel.DI.TableAdapterField m_QuantityBalance = new Obberel.DI.TableAdapterField(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
        private readonly Obberel.DI.TableAdapterField m_MeasurementById = new Obberel.DI.TableAdapterField(FieldsName.MeasurementById, FieldsDescription.MeasurementById, DbType.Int32);
        #endregion
        #region Construtor

        public MeasurementPeriodPrevious() { }
        #endregion


        public struct FieldsName
        {
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string MeasurementValue = "MeasurementValue";
            public static readonly string MeasurementTotal = "MeasurementTotal";
            public static readonly string MeasurementQuantityTotal = "MeasurementQuantityTotal";
            public static readonly string LineTotalBalance = "LineTotalBalance";
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string MeasurementById = "MeasurementById";
        }

        public struct FieldsDescription
        {
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string MeasurementValue = "MeasurementValue";
            public static readonly string MeasurementTotal = "MeasurementTotal";
            public static readonly string MeasurementQuantityTotal = "MeasurementQuantityTotal";
            public static readonly string LineTotalBalance = "LineTotalBalance";
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string MeasurementById = "MeasurementById";
        }

        /// <summary>
        /// Converts the measurement into a quantity according to its mode. ByValue scales the
        /// measured value by quantity balance over line total balance, e.g. 500 * 20 / 1000 = 10.
        /// ByPercent does the same with MeasurementTotal, e.g. 300 * 20 / 1000 = 6. ByQuantity
        /// returns the measured value unchanged. A line total balance of zero or below gives 0
        /// instead of dividing, and an id that matches none of the three cases also returns 0.
        /// </summary>
        public decimal GetQuantityTotalCalculated()
        {
            decimal measurementValue = MeasurementValue;
            decimal lineTotalBalance = LineTotalBalance;
            decimal quantityBalance = QuantityBalance;
            decimal result = default(decimal);

            switch (MeasurementByEnum)
            {
                case MeasurementByEnum.ByValue:
                    result = lineTotalBalance > 0M ? measurementValue * quantityBalance / lineTotalBalance : 0;
                    break;

                case MeasurementByEnum.ByPercent:
                    result = lineTotalBalance > 0M ? (MeasurementTotal * quantityBalance) / lineTotalBalance : 0;
                    break;

                case MeasurementByEnum.ByQuantity:
                    result = measurementValue;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Subtracts unit price times the stored calculated quantity from the measured total, e.g.
        /// 1050 - 100 * 10 = 50. Any result of 0.1 or less, negatives included, is reported as 0.
        /// </summary>
        public decimal CalcReadjustmentValue()
        {
            decimal total = MeasurementTotal - (PriceUnit * QuantityTotalCalculated);
            return total > 0.1M ? total : 0;
        }
    }
}
