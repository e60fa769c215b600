/*
 * Describes one distribution-value row of an additive line as a table-backed record: each
 * persisted column is a TableAdapterField, and the public properties read and write those fields.
 * Its name and label tables feed the field constructors. Adding a record through the base adapter
 * first raises OnBeforeAdd, which runs Validate to require a contract and a line id. The checks
 * that depend on where a release value comes from sit in ValidateValues, which callers must invoke
 * themselves with the origin. FillBy seeds a new row from a contract-line distribution value, and
 * the service classes hand back lists of these rows.
 */
using ContractOne.Common;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues
{
    public class AdditiveLineDistributionValue : TableAdapter
    {
        #region [ Struct DataBase Definition ]

        public struct Definition
        {
            /// <summary>
            /// The table name is built once, when the type is first used, by passing the base name
            /// through Prefix.DefaultTableName, so every instance shares the same name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("AdditiveLineDistributionValue");
        }

        /// <summary>
        /// Column names used to build the fields below. FinancialReportName has a name and a label
        /// here, but no field or property in this class uses it.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string AdditiveLineId = "AdditiveLineId";
            public static readonly string ContractLineDistributionValueId = "ContractLineDistributionValueId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string AddToIrrfBase = "AddToIrrfBase";
            public static readonly string DistributionReleaseTypeId = "DistributionReleaseTypeId";
            public static readonly string SpreadsheetBase = "SpreadsheetBase";
            public static readonly string ReferenceValue = "ReferenceValue";
            public static readonly string AccountBalance = "AccountBalance";
            public static readonly string AccountBalanceName = "AccountBalanceName";
            public static readonly string FinancialReport = "FinancialReport";
            public static readonly string FinancialReportName = "FinancialReportName";
            public static readonly string FinancialReportCategory = "FinancialReportCategory";
            public static readonly string CalculationTypeId = "CalculationTypeId";
            public static readonly string Readjustment = "Readjustment";
            public static readonly string SuggestedPercentage = "SuggestedPercentage";
            public static readonly string SuggestedReadJustment = "SuggestedReadJustment";
            public static readonly string PercentageApplied = "PercentageApplied";
            public static readonly string ReadJustmentApplied = "ReadJustmentApplied";
            public static readonly string ReadJustmentValue = "ReadJustmentValue";
        }

        /// <summary>
        /// Display labels paired with FieldsName by member name. ContractLineDistributionValueId
        /// has no translated label and reuses its column name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string ContractId = "Cód. Contrato";
            public static readonly string AdditiveLineId = "Cód. Linha";
            public static readonly string ContractLineDistributionValueId = "ContractLineDistributionValueId";
            public static readonly string UndertakingId = "Empreendimento";
            public static readonly string AddToIrrfBase = "Adicionar na Base IRRF";
            public static readonly string DistributionReleaseTypeId = "Tipo de Lançamento";
            public static readonly string SpreadsheetBase = "Base Planilha";
            public static readonly string ReferenceValue = "Valor Referência";
            public static readonly string AccountBalance = "Conta Saldo";
            public static readonly string AccountBalanceName = "Nome da Conta Saldo";
            public static readonly string FinancialReport = "Relatório Financeiro";
            public static readonly string FinancialReportName = "Nome do Relatório Financeiro";
            public static readonly string FinancialReportCategory = "Conta Relatório Financeiro";
            public static readonly string CalculationTypeId = "Tipo de Cálculo";
            public static readonly string Readjustment = "Reajuste";
            public static readonly string SuggestedPercentage = "% Sugerido";
            public static readonly string SuggestedReadJustment = "Reajuste Sugerido";
            public static readonly string PercentageApplied = "% Aplicado";
            public static readonly string ReadJustmentApplied = "Reajuste Aplicado";
            public static readonly string ReadJustmentValue = "Valor do Reajuste";
        }

        #endregion

        #region [ TableAdapterField ]

        /// <summary>
        /// The only primary key, and it is auto-increment, so Id is filled on the database side
        /// rather than set by callers when adding.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, isPrimaryKey: true, isAutoIncrement: true);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_AdditiveLineId = new TableAdapterField(FieldsName.AdditiveLineId, FieldsDescription.AdditiveLineId, DbType.Int32);

        private readonly TableAdapterField m_ContractLineDistributionValueId = new TableAdapterField(FieldsName.ContractLineDistributionValueId, FieldsDescription.ContractLineDistributionValueId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_AddToIrrfBase = new TableAdapterField(FieldsName.AddToIrrfBase, FieldsDescription.AddToIrrfBase, DbType.Boolean);
        private readonly TableAdapterField m_DistributionReleaseTypeId = new TableAdapterField(FieldsName.DistributionReleaseTypeId, FieldsDescription.DistributionReleaseTypeId, DbType.Int32);
        private readonly TableAdapterField m_SpreadsheetBase = new TableAdapterField(FieldsName.SpreadsheetBase, FieldsDescription.SpreadsheetBase, DbType.Boolean);
        /// <summary>
        /// Unlike the four-decimal-places-plus percentage and readjustment fields further down,
        /// which use 16 and 6, ReferenceValue uses the decimal overload with 18 and 2.
        /// </summary>
        private readonly TableAdapterField m_ReferenceValue = new TableAdapterField(FieldsName.ReferenceValue, FieldsDescription.ReferenceValue, DbType.Decimal, 18, 2);
        /// <summary>
        /// These three text columns use the overload that takes no DbType, only a name, a label and
        /// a number.
        /// </summary>
        private readonly TableAdapterField m_AccountBalance = new TableAdapterField(FieldsName.AccountBalance, FieldsDescription.AccountBalance, 30);
        private readonly TableAdapterField m_FinancialReport = new TableAdapterField(FieldsName.FinancialReport, FieldsDescription.FinancialReport, 30);
        private readonly TableAdapterField m_FinancialReportCategory = new TableAdapterField(FieldsName.FinancialReportCategory, FieldsDescription.FinancialReportCategory, 10);
        private readonly TableAdapterField m_CalculationTypeId = new TableAdapterField(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);
        private readonly TableAdapterField m_Readjustment = new TableAdapterField(FieldsName.Readjustment, FieldsDescription.Readjustment, DbType.Boolean);
        /// <summary>
        /// The five suggested or applied percentage and readjustment fields use the same decimal
        /// settings. FillBy never sets them, so they keep whatever the adapter gives them until a
        /// caller assigns them.
        /// </summary>
        private readonly TableAdapterField m_SuggestedPercentage = new TableAdapterField(FieldsName.SuggestedPercentage, FieldsDescription.SuggestedPercentage, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_SuggestedReadJustment = new TableAdapterField(FieldsName.SuggestedReadJustment, FieldsDescription.SuggestedReadJustment, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_PercentageApplied = new TableAdapterField(FieldsName.PercentageApplied, FieldsDescription.PercentageApplied, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_ReadJustmentApplied = new TableAdapterField(FieldsName.ReadJustmentApplied, FieldsDescription.ReadJustmentApplied, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_ReadJustmentValue = new TableAdapterField(FieldsName.ReadJustmentValue, FieldsDescription.ReadJustmentValue, DbType.Decimal, 16, 6);

        #endregion

        /// <summary>
        /// The second base argument is passed as false. The handler attached here makes every add
        /// go through Validate before it proceeds.
        /// </summary>
        public AdditiveLineDistributionValue()
        : base(Definition.TableName, false)
        {
            this.OnBeforeAdd += AdditiveLineDistributionValue_OnBeforeAdd;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the copy also gets its table name,
        /// fields and OnBeforeAdd handler, and then base.CopyBy takes its values from the source
        /// record.
        /// </summary>
        public AdditiveLineDistributionValue(AdditiveLineDistributionValue additiveLineDistributionValue)
        : this()
        {
            base.CopyBy<AdditiveLineDistributionValue>(additiveLineDistributionValue);
        }


        #region [ Métodos - Eventos ]

        /// <summary>
        /// If Validate throws, the exception leaves this handler, so the failure reaches the code
        /// that started the add.
        /// </summary>
        private void AdditiveLineDistributionValue_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #endregion

        #region [ Propriedades ]

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractId 
        {
            get { return m_ContractId.GetInt32(); }
            set { this.m_ContractId.Value = value; }
        }

        public int AdditiveLineId
        {
            get { return m_AdditiveLineId.GetInt32(); }
            set { this.m_AdditiveLineId.Value = value; }
        }

        public int ContractLineDistributionValueId
        {
            get { return m_ContractLineDistributionValueId.GetInt32(); }
            set { this.m_ContractLineDistributionValueId.Value = value; }
        }

        public bool AddToIrrfBase
        {
            get { return m_AddToIrrfBase.GetBoolean(); }
            set { this.m_AddToIrrfBase.Value = value; }
        }

        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { this.m_UndertakingId.Value = value; }
        }

        public int DistributionReleaseTypeId
        {
            get { return m_DistributionReleaseTypeId.GetInt32(); }
            set { this.m_DistributionReleaseTypeId.Value = value; }
        }

        public bool SpreadsheetBase
        {
            get { return m_SpreadsheetBase.GetBoolean(); }
            set { this.m_SpreadsheetBase.Value = value; }
        }

        public decimal ReferenceValue
        {
            get { return m_ReferenceValue.GetDecimal(); }
            set { this.m_ReferenceValue.Value = value; }
        }

        public string AccountBalance
        {
            get { return m_AccountBalance.GetString(); }
            set { this.m_AccountBalance.Value = value; }
        }
        /// <summary>
        /// A plain auto-property with no TableAdapterField behind it, so it lives only on this
        /// object. CopyBy or the adapter do not visibly carry it, and FillBy sets it by hand.
        /// </summary>
        public string AccountBalanceName { get; set; }

        public string FinancialReport
        {
            get { return m_FinancialReport.GetString(); }
            set { this.m_FinancialReport.Value = value; }
        }

        public string FinancialReportCategory
        {
            get { return m_FinancialReportCategory.GetString(); }
            set { this.m_FinancialReportCategory.Value = value; }
        }

        public int CalculationTypeId
        {
            get { return m_CalculationTypeId.GetInt32(); }
            set { this.m_CalculationTypeId.Value = value; }
        }

        public bool Readjustment
        {
            get
            {
                return m_Readjustment.GetBool();
            }
            set
            {
                this.m_Readjustment.Value = value;
            }
        }
        public decimal SuggestedPercentage
        {
            get
            {
                return this.m_SuggestedPercentage.GetDecimal();
            }
            set
            {
                this.m_SuggestedPercentage.Value = value;
            }
        }
        public decimal SuggestedReadJustment
        {
            get
            {
                return this.m_SuggestedReadJustment.GetDecimal();
            }
            set
            {
                this.m_SuggestedReadJustment.Value = value;
            }
        }
        public decimal PercentageApplied
        {
            get
            {
                return this.m_PercentageApplied.GetDecimal();
            }
            set
            {
                this.m_PercentageApplied.Value = value;
            }
        }
        public decimal ReadJustmentApplied
        {
            get
            {
                return this.m_ReadJustmentApplied.GetDecimal();
            }
            set
            {
                this.m_ReadJustmentApplied.Value = value;
            }
        }
        public decimal ReadJustmentValue
        {
            get
            {
                return this.m_ReadJustmentValue.GetDecimal();
            }
            set
            {
                this.m_ReadJustmentValue.Value = value;
            }
        }

        #endregion

        #region [ Métodos ]

        #region [ Métodos - Validações ]

        /// <summary>
        /// Runs on each add through OnBeforeAdd and treats a zero id as missing. For example, a row
        /// filled by FillBy alone still has AdditiveLineId 0, so it fails here until the line id is
        /// set.
        /// </summary>
        private void Validate()
        {
            if (ContractId == 0)
                throw new Exception("O codigo do contrato não foi informado");

            if (AdditiveLineId == 0)
                throw new Exception("A linha do contrato não foi informada");
        }

        /// <summary>
        /// Checks that depend on the value origin. They are separate from Validate and run only
        /// when a caller passes the origin. The release type and the undertaking are required for
        /// every origin, and a zero in either throws before the switch is reached.
        /// </summary>
        public void ValidateValues(ReleaseValueOriginEnum valueOrigin)
        {
            if (DistributionReleaseTypeId == 0)
                throw new Exception("O tipo de Lançamento não foi informado");

            if (UndertakingId == 0)
                throw new Exception("O empreendimento não foi informado");

            switch (valueOrigin)
            {
                // A Contract origin needs a nonzero reference value. Negative values pass, since
                // only zero is rejected.
                case ReleaseValueOriginEnum.Contract:
                    {
                        if (ReferenceValue == 0)
                            throw new Exception("Valor de referência não informado");

                        break;
                    }
                // A balance origin with SpreadsheetBase set skips the account and report checks.
                // Otherwise, given AccountBalance "A" and an empty FinancialReport, the row
                // passes. Given an empty AccountBalance and FinancialReport "R" with an empty
                // category, it fails on the category. With both left empty, it fails on the first
                // check.
                case ReleaseValueOriginEnum.AccountingAccountBalance:
                    {
                        // Base de Planilha está marcada, não é necessário validar as informações a seguir
                        if (SpreadsheetBase)
                            break;

                        if (string.IsNullOrEmpty(AccountBalance) && string.IsNullOrEmpty(FinancialReport))
                            throw new Exception("Não foi informada uma conta saldo e nenhum relatório financeiro");

                        if (!string.IsNullOrEmpty(FinancialReport) && string.IsNullOrEmpty(FinancialReportCategory))
                            throw new Exception("Categoria do relatório financeiro não informada");

                        break;
                    }
                // A FinancialReport origin needs both the report and its category. AccountBalance
                // is not looked at here.
                case ReleaseValueOriginEnum.FinancialReport:
                    {
                        if (string.IsNullOrEmpty(FinancialReport))
                            throw new Exception("Relatório financeiro não informado");

                        if (string.IsNullOrEmpty(FinancialReportCategory))
                            throw new Exception("Categoria do relatório financeiro não informada");

                        break;
                    }
                case ReleaseValueOriginEnum.Calculated:
                    {
                        // Uses <= 0 rather than == 0, so a negative calculation type id is also
                        // rejected.
                        if (CalculationTypeId <= 0)
                            throw new Exception("Tipo de cálculo não informado");

                        break;
                    }
                // Any other origin gets only the release-type and undertaking checks made above
                // the switch.
                default:
                    break;
            }
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Copies the shared distribution settings from a contract line's value and keeps its Id as
        /// ContractLineDistributionValueId, which links back to the source. It does not set Id,
        /// AdditiveLineId or any readjustment field, so AdditiveLineId must be assigned before
        /// adding, or Validate throws. The argument is used without a null check.
        /// </summary>
        public void FillBy(ContractLineDistributionValue contractLineDistributionValue)
        {
            ContractLineDistributionValueId = contractLineDistributionValue.Id;
            ContractId = contractLineDistributionValue.ContractId;
            UndertakingId = contractLineDistributionValue.UndertakingId;
            AddToIrrfBase = contractLineDistributionValue.AddToIrrfBase;
            DistributionReleaseTypeId = contractLineDistributionValue.DistributionReleaseTypeId;
            SpreadsheetBase = contractLineDistributionValue.SpreadsheetBase;
            ReferenceValue = contractLineDistributionValue.ReferenceValue;
            AccountBalance = contractLineDistributionValue.AccountBalance;
            AccountBalanceName = contractLineDistributionValue.AccountBalanceName;
            FinancialReport = contractLineDistributionValue.FinancialReport;
            FinancialReportCategory = contractLineDistributionValue.FinancialReportCategory;
            CalculationTypeId = contractLineDistributionValue.CalculationTypeId;
        }

        #endregion

        #endregion
    }
}
