/*
 * Represents one installment row of an installment setting, identified by the pair InstallmentId
 * and InstallNum, the two fields marked as key. Each row carries a due date, a percentage, a
 * total, a value and a residue, plus a measurement reference. The constructor limits change
 * notification to InstPrcnt and InstPercentValue and hooks a handler that rejects negative amounts
 * in either one. InstallmentId is filled by InstallmentSetting's after-add hook, just before that
 * hook saves the lines.
 */
using ContractOne.Common;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Measurements
{
    public class InstallmentSettingLines : TableAdapter
    {
        TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, System.Data.DbType.Int32);
        /// <summary>
        /// Forms the composite key with InstallNum, so two lines of the same setting must differ in
        /// InstallNum.
        /// </summary>
        TableAdapterField m_InstallmentId = new TableAdapterField(FieldsName.InstallmentId, FieldsDescription.InstallmentId, System.Data.DbType.Int32, isKey: true);
        TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, System.Data.DbType.DateTime);
        TableAdapterField m_InstallNum = new TableAdapterField(FieldsName.InstallNum, FieldsDescription.InstallNum, System.Data.DbType.Int32, isKey: true);
        TableAdapterField m_InstPrcnt = new TableAdapterField(FieldsName.InstPrcnt, FieldsDescription.InstPrcnt, System.Data.DbType.Decimal);
        TableAdapterField m_InstTotal = new TableAdapterField(FieldsName.InstTotal, FieldsDescription.InstTotal, System.Data.DbType.Decimal);
        TableAdapterField m_InstPercentValue = new TableAdapterField(FieldsName.InstPercentValue, FieldsDescription.InstPercentValue, System.Data.DbType.Decimal);
        TableAdapterField m_InstResidue = new TableAdapterField(FieldsName.InstResidue, FieldsDescription.InstResidue, System.Data.DbType.Decimal);

        public InstallmentSettingLines() : base(Definition.TableName, false)
        {
            // Only these two fields raise PropertyChanged, so InstTotal and InstResidue are never
            // passed through the negative check.
            PropertyChangedNotify = new List<string>() 
            { 
            FieldsName.InstPrcnt,
            FieldsName.InstPercentValue
            };

            PropertyChanged += InstallmentSettingLines_PropertyChanged;
        }

        void InstallmentSettingLines_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Both pending values are checked whichever field changed, so a negative value already
            // pending in one field makes a change to the other throw as well. For example, setting
            // InstPrcnt to -5 throws, and setting it to 0 passes.
            if (m_InstPrcnt.ValueNew.To<decimal>() < 0 || m_InstPercentValue.ValueNew.To<decimal>() < 0)
                throw new Exception("Valor da parcela não pode ser menor que zero");
        }

        /// <summary>
        /// MeasurementId is not a key and is not assigned by InstallmentSetting's after-add hook.
        /// </summary>
        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        public int InstallmentId
        {
            get { return m_InstallmentId.GetInt32(); }
            set { m_InstallmentId.Value = value; }
        }

        public DateTime DueDate
        {
            get { return m_DueDate.GetDateTime(); }
            set { m_DueDate.Value = value; }
        }

        /// <summary>
        /// InstallNum completes the key with InstallmentId and is not assigned by
        /// InstallmentSetting, so callers must give each line its own number before saving.
        /// </summary>
        public int InstallNum
        {
            get { return m_InstallNum.GetInt32(); }
            set { m_InstallNum.Value = value; }
        }

        public decimal InstPrcnt
        {
            get { return m_InstPrcnt.GetDecimal(); }
            set { m_InstPrcnt.Value = value; }
        }

        public decimal InstTotal
        {
            get { return m_InstTotal.GetDecimal(); }
            set { m_InstTotal.Value = value; }
        }

        public decimal InstPercentValue
        {
            get { return m_InstPercentValue.GetDecimal(); }
            set { m_InstPercentValue.Value = value; }
        }

        public decimal InstResidue
        {
            get { return m_InstResidue.GetDecimal(); }
            set { m_InstResidue.Value = value; }
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("InstallmentSettingLines");
        }

        public struct FieldsName
        {
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string InstallmentId = "InstallmentId";
            public static readonly string DueDate = "DueDate";
            public static readonly string InstallNum = "InstallNum";
            public static readonly string InstPrcnt = "InstPrcnt";
            public static readonly string InstTotal = "InstTotal";
            public static readonly string InstPercentValue = "InstPercentValue";
            public static readonly string InstResidue = "InstResidue";

        }

        public struct FieldsDescription
        {
            public static readonly string MeasurementId = "Nº Medição";
            public static readonly string InstallmentId = "Identificador Parcela";
            public static readonly string DueDate = "Data de pagamento";
            public static readonly string InstallNum = "Nº de parcela";
            public static readonly string InstPrcnt = "%";
            public static readonly string InstTotal = "Total";
            public static readonly string InstPercentValue = "Valor da parcela";
            public static readonly string InstResidue = "Resíduo da parcela";
        }
    }
}
