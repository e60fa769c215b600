/*
 * Maps one table row of IRRF base figures for a CNPJ root and reference date: income, reserve
 * fund, exempt amount, base, rate, tax amount, deductions and net value, plus the date and user of
 * the last change. The class computes none of these figures. Each property only reads or writes
 * its own field, so callers must supply consistent values. The constructor attaches handlers that
 * call SaveLines after an add or update and FillLines before a removal. The copy constructor
 * reuses that setup before copying values.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationIrrfBase : TableAdapter
    {
        /// <summary>
        /// The key field uses the same constructor arguments as the Id fields of the other tables
        /// here.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// Text field constructed with size 20 and read back as a string.
        /// </summary>
        private readonly TableAdapterField m_CnpjRoot = new TableAdapterField(FieldsName.CnpjRoot, FieldsDescription.CnpjRoot, 20);
        private readonly TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        /// <summary>
        /// All monetary and rate fields from here on are decimals with precision 18 and scale 6,
        /// which leaves 12 digits before the point and 6 after it.
        /// </summary>
        private readonly TableAdapterField m_IncomeValue = new TableAdapterField(FieldsName.IncomeValue, FieldsDescription.IncomeValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ReserveFundValue = new TableAdapterField(FieldsName.ReserveFundValue, FieldsDescription.ReserveFundValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_IrrfExemptAmount = new TableAdapterField(FieldsName.IrrfExemptAmount, FieldsDescription.IrrfExemptAmount, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_IrrfBaseValue = new TableAdapterField(FieldsName.IrrfBaseValue, FieldsDescription.IrrfBaseValue, DbType.Decimal, 18, 6);
        /// <summary>
        /// The rate is stored as given; this class applies no scale or unit conversion to it.
        /// </summary>
        private readonly TableAdapterField m_IrrfRate = new TableAdapterField(FieldsName.IrrfRate, FieldsDescription.IrrfRate, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_IrrfAmount = new TableAdapterField(FieldsName.IrrfAmount, FieldsDescription.IrrfAmount, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_IrrfDeductions = new TableAdapterField(FieldsName.IrrfDeductions, FieldsDescription.IrrfDeductions, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_IrrfNetValue = new TableAdapterField(FieldsName.IrrfNetValue, FieldsDescription.IrrfNetValue, DbType.Decimal, 18, 6);
        /// <summary>
        /// No code in this class sets the change date or change user; callers must fill them when
        /// they save.
        /// </summary>
        private readonly TableAdapterField m_DateChange = new TableAdapterField(FieldsName.DateChange, FieldsDescription.DateChange, DbType.DateTime);
        private readonly TableAdapterField m_UserChange = new TableAdapterField(FieldsName.UserChange, FieldsDescription.UserChange, 50);

        public struct Definition
        {
            /// <summary>
            /// The physical table name comes from Prefix.DefaultTableName.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationIrrfBase");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CnpjRoot = "CnpjRoot";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string IncomeValue = "IncomeValue";
            public static readonly string ReserveFundValue = "ReserveFundValue";
            public static readonly string IrrfBaseValue = "IrrfBaseValue";
            public static readonly string IrrfRate = "IrrfRate";
            public static readonly string IrrfAmount = "IrrfAmount";
            public static readonly string IrrfDeductions = "IrrfDeductions";
            public static readonly string IrrfExemptAmount = "IrrfExemptAmount";
            public static readonly string IrrfNetValue = "IrrfNetValue";
            public static readonly string DateChange = "DateChange";
            public static readonly string UserChange = "UserChange";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string CnpjRoot = "CNPJ Raiz".i18n();
            public static readonly string ReferenceDate = "Data Referência".i18n();
            public static readonly string IncomeValue = "Valor Rendimento".i18n();
            public static readonly string ReserveFundValue = "Valor Fundo Reserva".i18n();
            public static readonly string IrrfBaseValue = "Base IRRF".i18n();
            public static readonly string IrrfRate = "% IRRF".i18n();
            public static readonly string IrrfAmount = "Valor IRRF".i18n();
            public static readonly string IrrfDeductions = "IRRF Deduções".i18n();
            public static readonly string IrrfExemptAmount = "Valor Isento IRRF".i18n();
            public static readonly string IrrfNetValue = "IRRF Líquido".i18n();
            public static readonly string DateChange = "Data Alteração".i18n();
            public static readonly string UserChange = "Usuário Alteração".i18n();
        }

        /// <summary>
        /// Handlers are attached once per instance, so both the default constructor and the copy
        /// constructor get them.
        /// </summary>
        public DistributionCalculationIrrfBase() : base(Definition.TableName, useCodeGeneratorType: false)
        {
            OnAfterAdd += DistributionCalculationIrrfBase_OnAfterAdd;
            OnAfterUpdate += DistributionCalculationIrrfBase_OnAfterUpdate;
            OnBeforeRemove += DistributionCalculationIrrfBase_OnBeforeRemove;
        }

        /// <summary>
        /// Runs after the base adapter has added the row.
        /// </summary>
        private void DistributionCalculationIrrfBase_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        private void DistributionCalculationIrrfBase_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Runs before the base adapter removes the row.
        /// </summary>
        private void DistributionCalculationIrrfBase_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillLines();
        }

        private void FillLines()
        {
        }

        private void SaveLines()
        {
        }

        /// <summary>
        /// this() runs first so the fields and handlers exist, then CopyBy copies values from the
        /// source record.
        /// </summary>
        public DistributionCalculationIrrfBase(DistributionCalculationIrrfBase pDistributionCalculationIrrfBase) : this() =>
            base.CopyBy(pDistributionCalculationIrrfBase);

        #region [ Propriedades ]

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public string CnpjRoot
        {
            get => m_CnpjRoot.GetString();
            set => m_CnpjRoot.Value = value;
        }

        public DateTime ReferenceDate
        {
            get => m_ReferenceDate.GetDateTime();
            set => m_ReferenceDate.Value = value;
        }

        /// <summary>
        /// Setting the income does not recompute IrrfBaseValue, IrrfAmount or IrrfNetValue.
        /// </summary>
        public decimal IncomeValue
        {
            get => m_IncomeValue.GetDecimal();
            set => m_IncomeValue.Value = value;
        }

        public decimal ReserveFundValue
        {
            get => m_ReserveFundValue.GetDecimal();
            set => m_ReserveFundValue.Value = value;
        }

        public decimal IrrfExemptAmount
        {
            get => m_IrrfExemptAmount.GetDecimal();
            set => m_IrrfExemptAmount.Value = value;
        }

        /// <summary>
        /// The base is not derived here from income, reserve fund or exempt amount; it holds
        /// whatever value was last assigned.
        /// </summary>
        public decimal IrrfBaseValue
        {
            get => m_IrrfBaseValue.GetDecimal();
            set => m_IrrfBaseValue.Value = value;
        }

        public decimal IrrfRate
        {
            get => m_IrrfRate.GetDecimal();
            set => m_IrrfRate.Value = value;
        }

        public decimal IrrfAmount
        {
            get => m_IrrfAmount.GetDecimal();
            set => m_IrrfAmount.Value = value;
        }

        public decimal IrrfDeductions
        {
            get => m_IrrfDeductions.GetDecimal();
            set => m_IrrfDeductions.Value = value;
        }

        /// <summary>
        /// The net value is stored as set; it is not computed from IrrfAmount and IrrfDeductions.
        /// </summary>
        public decimal IrrfNetValue
        {
            get => m_IrrfNetValue.GetDecimal();
            set => m_IrrfNetValue.Value = value;
        }

        /// <summary>
        /// Not stamped automatically when other properties change.
        /// </summary>
        public DateTime DateChange
        {
            get => m_DateChange.GetDateTime();
            set => m_DateChange.Value = value;
        }

        public string UserChange
        {
            get => m_UserChange.GetString();
            set => m_UserChange.Value = value;
        }
        #endregion
    }
}
