/*
 * Maps one row of the measurement line expense table, linking a MeasurementLineId to an
 * ExpensePeriodLineId over a span from PeriodInitial to PeriodFinal, with a Quantity. Columns are
 * TableAdapterFields named by FieldsName and labeled through FieldsDescription. Each property
 * converts its field value with a typed getter and stores through Value.
 */
using System;
using System.Data;
using ContractOne.Common.Localizations;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.ProductExtraCosts;

namespace ContractOne.DI.Contracts.Measurements
{
    public class MeasurementLineExpense : TableAdapter
    {
        private readonly TableAdapterField m_Id =
            new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_MeasurementLineId =
            new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_ExpensePeriodLineId =
            new TableAdapterField(FieldsName.ExpensePeriodLineId, FieldsDescription.ExpensePeriodLineId, DbType.Int32);
        private readonly TableAdapterField m_PeriodInitial =
            new TableAdapterField(FieldsName.PeriodInitial, FieldsDescription.PeriodInitial, DbType.DateTime);
        private readonly TableAdapterField m_PeriodFinal =
            new TableAdapterField(FieldsName.PeriodFinal, FieldsDescription.PeriodFinal, DbType.DateTime);
        /// <summary>
        /// Quantity passes 18 and 2 after DbType.Decimal, whereas MeasurementExtraCost passes 18
        /// and 6, so the two tables declare their same-named Quantity columns differently.
        /// </summary>
        private readonly TableAdapterField m_Quantity =
            new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 18, 2);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineExpense");
        }
  
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string ExpensePeriodLineId = "ExpensePeriodLineId";
            public static readonly string PeriodInitial = "PeriodInitial";
            public static readonly string PeriodFinal = "PeriodFinal";
            public static readonly string Quantity = "Quantity";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// The other two tables label their key "Código"; here the label is the plain text
            /// "Id".
            /// </summary>
            public static readonly string Id = LanguageExtension.i18n("Id");
            public static readonly string MeasurementLineId = LanguageExtension.i18n("Linha da Medição");
            public static readonly string ExpensePeriodLineId = LanguageExtension.i18n("Linha do Período");
            public static readonly string PeriodInitial = LanguageExtension.i18n("Período Inicial");
            public static readonly string PeriodFinal = LanguageExtension.i18n("Período Final");
            public static readonly string Quantity = LanguageExtension.i18n("Quantidade");
        }

        /// <summary>
        /// Field initializers run before this base call, so all six columns exist before
        /// TableAdapter's constructor runs.
        /// </summary>
        public MeasurementLineExpense() : base(Definition.TableName, false)
        {

        }

        /// <summary>
        /// CopyBy runs on an instance that this() has already set up with the table name and its
        /// own fields.
        /// </summary>
        public MeasurementLineExpense(MeasurementLineExpense measurementLineExpense) : this()
        {                       
            this.CopyBy(measurementLineExpense);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public int MeasurementLineId
        {
            get { return m_MeasurementLineId.GetInt32(); }
            set { m_MeasurementLineId.Value = value; }
        }
        public int ExpensePeriodLineId
        {
            get { return m_ExpensePeriodLineId.GetInt32(); }
            set { m_ExpensePeriodLineId.Value = value; }
        }
        /// <summary>
        /// Nothing here checks that PeriodInitial precedes PeriodFinal or that Quantity fits the
        /// span; each value is stored as given.
        /// </summary>
        public DateTime PeriodInitial
        {
            get { return m_PeriodInitial.GetDateTime(); }
            set { m_PeriodInitial.Value = value; }
        }
        public DateTime PeriodFinal
        {
            get { return m_PeriodFinal.GetDateTime(); }
            set { m_PeriodFinal.Value = value; }
        }
        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }
    }
}
