/*
 * Describes one row of measurement totals for a contract line: the item, the date, the measurement
 * id, the status, the measured value and the billing type. Each value is held in a
 * TableAdapterField and exposed through a typed property. Create is overridden to do nothing, so
 * no table of its own is created for this type. The enum-typed properties cast the stored
 * integers, and the predicate methods test those casts, so callers can ask about billing type or
 * status without comparing raw numbers.
 */
using System;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Measurements;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.MeasurementCalcTotals
{
    public class MeasurementCalculation : TableAdapter
    {
        #region Methods
        public override void Create()
        {
            // Do not create any sap table
        }


        /// <summary>
        /// Compares against the enum view of BillingType. An integer that matches no enum member
        /// still casts without error, so every one of these predicates returns false for it.
        /// </summary>
        public bool IsBillingInstallment() => BillingTypeEnum == BillingTypeEnum.Installment;

        public bool IsBillingRecurrence() => BillingTypeEnum == BillingTypeEnum.Recurrence;

        public bool IsBillingMeasurement() => BillingTypeEnum == BillingTypeEnum.Measurement;

        /// <summary>
        /// Equals on the enum gives the same answer as the == comparisons above.
        /// </summary>
        public bool IsBillingByCalculation() => BillingTypeEnum.Calculation.Equals(BillingTypeEnum);

        public bool IsBillingByMeasuredInstallment() => BillingTypeEnum.MeasuredInstallment.Equals(BillingTypeEnum);

        /// <summary>
        /// True for three billing types: Installment, Recurrence and MeasuredInstallment.
        /// Measurement and Calculation fall outside it. For example, a row whose BillingTypeEnum is
        /// Recurrence fails the first test and passes the second, so the third test is never
        /// evaluated.
        /// </summary>
        public bool IsInstallmentOrRecurrenceOrMsrInst() => IsBillingInstallment() || IsBillingRecurrence() || IsBillingByMeasuredInstallment();
        public bool IsStatusCanceled() => MeasurementStatusEnum.Canceled.Equals(MeasurementStatusEnum);
        #endregion

        #region Fields
        /// <summary>
        /// Each field pairs a column name from FieldsName with a label from FieldsDescription. The
        /// properties below read and write only through these objects.
        /// </summary>
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        /// <summary>
        /// The text columns take a numeric third argument in place of a DbType, and their
        /// properties read them with GetString.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 200);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_MeasurementStatus = new TableAdapterField(FieldsName.MeasurementStatus, FieldsDescription.MeasurementStatus, DbType.Int32);
        /// <summary>
        /// The only decimal column in this class, and the only field declared with the extra
        /// arguments 18 and 6.
        /// </summary>
        private readonly TableAdapterField m_MeasurementValue = new TableAdapterField(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_BillingType = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);

        public int ContractLineId { get { return m_ContractLineId.GetInt32(); } set { m_ContractLineId.Value = value; } }
        public int LineNum { get { return m_LineNum.GetInt32(); } set { m_LineNum.Value = value; } }
        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string ItemName { get { return m_ItemName.GetString(); } set { m_ItemName.Value = value; } }
        public DateTime DateAdd { get { return m_DateAdd.GetDateTime(); } set { m_DateAdd.Value = value; } }
        public int MeasurementId { get { return m_MeasurementId.GetInt32(); } set { m_MeasurementId.Value = value; } }
        public int MeasurementStatus { get { return m_MeasurementStatus.GetInt32(); } set { m_MeasurementStatus.Value = value; } }
        /// <summary>
        /// Reads and writes through MeasurementStatus, so the enum and integer views cannot drift
        /// apart. Setting Canceled stores (int)Canceled in the field.
        /// </summary>
        public MeasurementStatusEnum MeasurementStatusEnum { get { return (MeasurementStatusEnum)MeasurementStatus; } set { MeasurementStatus = (int)value; } }
        public decimal MeasurementValue { get { return m_MeasurementValue.GetDecimal(); } set { m_MeasurementValue.Value = value; } }
        public int BillingType { get { return m_BillingType.GetInt32(); } set { m_BillingType.Value = value; } }
        /// <summary>
        /// Follows the same pattern as MeasurementStatusEnum, backed by BillingType.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum { get { return (BillingTypeEnum)BillingType; } set { BillingType = (int)value; } }
        #endregion Fields

        #region Header
        /// <summary>
        /// Column names, identical to the property names.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string LineNum = "LineNum";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string MeasurementStatus = "MeasurementStatus";
            public static readonly string MeasurementValue = "MeasurementValue";
            public static readonly string BillingType = "BillingType";
        }

        /// <summary>
        /// Display labels, each passed through i18n() once, when the static fields initialise.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string ContractLineId = "Código".i18n();
            public static readonly string LineNum = "Nº da Linha".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string DateAdd = "Data".i18n();
            public static readonly string MeasurementId = "Nº Medição".i18n();
            public static readonly string MeasurementStatus = "Status".i18n();
            public static readonly string MeasurementValue = "Valor Medido".i18n();
            public static readonly string BillingType = "Faturamento".i18n();
        }
        #endregion Header
    }
}
