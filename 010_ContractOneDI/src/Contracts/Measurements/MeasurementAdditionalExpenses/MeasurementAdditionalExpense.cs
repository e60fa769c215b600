/*
 * Maps one additional expense of a measurement onto a table adapter row. Each property reads and
 * writes a TableAdapterField that is declared with its column name, localized caption and database
 * type. The expense's percent and its amount are converted into each other relative to the
 * measurement's document total, each with its own rounding. Validate enforces the field rules by
 * throwing the matching domain exceptions.
 */
using Obberel.DI;
using System.Data;
using ContractOne.Common;
using ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses.Exceptions;
using ContractOne.DI.Exceptions;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses
{
    public class MeasurementAdditionalExpense : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The physical table name comes from the shared prefix helper, not from the literal
            /// alone.
            /// </summary>
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("MeasurementAdditionalExpense");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string ExpnsCode = "ExpnsCode";
            public static readonly string ExpnsName = "ExpnsName";
            public static readonly string Percent = "Percent";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string Comments = "Comments";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string ExpnsCode = "Cód. despesas adicional".i18n();
            public static readonly string ExpnsName = "Nome despesas Adicional".i18n();
            public static readonly string Percent = "%";
            public static readonly string LineTotal = "Valor".i18n();
            public static readonly string Comments = "Obs".i18n();
        }


        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id,
            DbType.Int32, 11, 0, true, true);

        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId,
            DbType.Int32);

        private readonly TableAdapterField m_ExpnsCode = new TableAdapterField(FieldsName.ExpnsCode, FieldsDescription.ExpnsCode,
            DbType.Int32);

        private readonly TableAdapterField m_ExpnsName = new TableAdapterField(FieldsName.ExpnsName, FieldsDescription.ExpnsName,
            200);

        /// <summary>
        /// Both decimal columns are declared as 16,6, but RoundPercent keeps only 4 decimal places,
        /// while RoundLineTotal keeps 6.
        /// </summary>
        private readonly TableAdapterField m_Percent = new TableAdapterField(FieldsName.Percent, FieldsDescription.Percent, DbType.Decimal, 16, 6);

        private readonly TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal, 16, 6);

        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments,
            200);


        public MeasurementAdditionalExpense() : base(Definition.TableName) { }

        /// <summary>
        /// Copy constructor: it builds an empty row on the same table and then copies the source's
        /// values through CopyBy.
        /// </summary>
        public MeasurementAdditionalExpense(MeasurementAdditionalExpense measurementAdditionalExpense) : this()
        {
            CopyBy(measurementAdditionalExpense);
        }

        #region fields

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        public int ExpnsCode
        {
            get { return m_ExpnsCode.GetInt32(); }
            set { m_ExpnsCode.Value = value; }
        }

        public string ExpnsName
        {
            get { return m_ExpnsName.GetString(); }
            set { m_ExpnsName.Value = value; }
        }

        public decimal Percent
        {
            get { return m_Percent.GetDecimal(); }
            set { m_Percent.Value = value; }
        }

        public decimal LineTotal
        {
            get { return m_LineTotal.GetDecimal(); }
            set { m_LineTotal.Value = value; }
        }

        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }

        #endregion

        /// <summary>
        /// Percent = lineTotal × 100 / docTotal, rounded to 4 places. Example: 150 of 2000 gives
        /// 7.5. A zero document total yields 0 instead of throwing DivideByZeroException.
        /// </summary>
        public void CalcPercent(decimal measurementDocTotal, decimal lineTotal)
        {
            Percent = measurementDocTotal == decimal.Zero ? decimal.Zero : RoundPercent((lineTotal * 100) / measurementDocTotal);
        }

        /// <summary>
        /// Inverse of CalcPercent, rounded to 6 places. The round trip is not exact: 100 of 3000
        /// gives a percent of 3.3333, which turns back into 99.999.
        /// </summary>
        public void CalcLineTotal(decimal measurementDocTotal, decimal percent)
        {
            LineTotal = RoundLineTotal((measurementDocTotal * percent) / 100);
        }

        private static decimal RoundPercent(decimal value)
        {
            // AwayFromZero rounds 0.00005 up to 0.0001, where the default banker's rounding would
            // give 0.
            return System.Math.Round(value, 4, System.MidpointRounding.AwayFromZero);
        }

        private static decimal RoundLineTotal(decimal value)
        {
            return System.Math.Round(value, 6, System.MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Stricter than Validate. A zero LineTotal passes Validate but makes IsValid return false.
        /// </summary>
        public bool IsValid()
        {
            return LineTotal > decimal.Zero;  
        }

        /// <summary>
        /// The checks run in order and throw on the first failure. A zero percent and a zero total
        /// are both accepted.
        /// </summary>
        public void Validate()
        {
            if (!(ExpnsCode > 0)) throw new AdditionalExpenseCodeRequiredException();
            if (string.IsNullOrWhiteSpace(ExpnsName)) throw new AdditionalExpenseNameRequiredException();
            if (Percent < decimal.Zero) throw new AdditionalExpensePercentInvalidException();
            if (LineTotal < decimal.Zero) throw new AdditionalExpenseLineTotalInvalidException();
        }
    }
}
