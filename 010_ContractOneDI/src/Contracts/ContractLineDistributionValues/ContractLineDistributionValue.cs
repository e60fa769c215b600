/*
 * Maps one row of the contract-line distribution value table, which describes how an amount for a
 * contract line and undertaking is sourced. The source can be a fixed reference value, an account
 * balance or financial report, a spreadsheet base, or a calculation type, and the row also carries
 * an IRRF-base flag. Column-backed properties read and write private TableAdapterFields, while
 * AccountBalanceName, FinancialReportName and LimitValueRef are plain properties. Validate, hooked
 * to the before-add and before-update events, only demands a non-zero ContractId and
 * ContractLineId. ValidateValues checks the source-specific fields by loading the
 * DistributionReleaseType from the database, and nothing in this class calls it, so it runs only
 * when invoked explicitly.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues
{
    public class ContractLineDistributionValue : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractLineDistributionValue");
        }

        /// <summary>
        /// Id is the only field given the extra constructor arguments after its DbType.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, ContractLineDistributionValue.FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, ContractLineDistributionValue.FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, ContractLineDistributionValue.FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_AddToIrrfBase = new TableAdapterField(FieldsName.AddToIrrfBase, ContractLineDistributionValue.FieldsDescription.AddToIrrfBase, DbType.Boolean);
        private readonly TableAdapterField m_DistributionReleaseTypeId = new TableAdapterField(FieldsName.DistributionReleaseTypeId, ContractLineDistributionValue.FieldsDescription.DistributionReleaseTypeId, DbType.Int32);
        private readonly TableAdapterField m_SpreadsheetBase = new TableAdapterField(FieldsName.SpreadsheetBase, ContractLineDistributionValue.FieldsDescription.SpreadsheetBase, DbType.Boolean);
        private readonly TableAdapterField m_ReferenceValue = new TableAdapterField(FieldsName.ReferenceValue, ContractLineDistributionValue.FieldsDescription.ReferenceValue, DbType.Decimal, 18, 2);
        /// <summary>
        /// AccountBalance, FinancialReport and FinancialReportCategory pass a number instead of a
        /// DbType, the overload the text fields use in the other adapters.
        /// </summary>
        private readonly TableAdapterField m_AccountBalance = new TableAdapterField(FieldsName.AccountBalance, ContractLineDistributionValue.FieldsDescription.AccountBalance, 30);
        private readonly TableAdapterField m_FinancialReport = new TableAdapterField(FieldsName.FinancialReport, ContractLineDistributionValue.FieldsDescription.FinancialReport, 30);
        private readonly TableAdapterField m_FinancialReportCategory = new TableAdapterField(FieldsName.FinancialReportCategory, ContractLineDistributionValue.FieldsDescription.FinancialReportCategory, 10);
        private readonly TableAdapterField m_CalculationTypeId = new TableAdapterField(FieldsName.CalculationTypeId, ContractLineDistributionValue.FieldsDescription.CalculationTypeId, DbType.Int32);


        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string AddToIrrfBase = "AddToIrrfBase";
            public static readonly string DistributionReleaseTypeId = "DistributionReleaseTypeId";
            public static readonly string SpreadsheetBase = "SpreadsheetBase";
            public static readonly string ReferenceValue = "ReferenceValue";
            public static readonly string AccountBalance = "AccountBalance";
            /// <summary>
            /// AccountBalanceName and FinancialReportName have a name and description here but no
            /// TableAdapterField, so they exist only as the plain properties further down.
            /// </summary>
            public static readonly string AccountBalanceName = "AccountBalanceName";
            public static readonly string FinancialReport = "FinancialReport";
            public static readonly string FinancialReportName = "FinancialReportName";
            public static readonly string FinancialReportCategory = "FinancialReportCategory";
            public static readonly string CalculationTypeId = "CalculationTypeId";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractId = "Cód. Contrato".i18n();
            public static readonly string ContractLineId = "Cód. Linha".i18n();
            public static readonly string UndertakingId = "Empreendimento".i18n();
            public static readonly string AddToIrrfBase = "Adicionar na Base IRRF".i18n();
            public static readonly string DistributionReleaseTypeId = "Tipo de Lançamento".i18n();
            public static readonly string SpreadsheetBase = "Base Planilha".i18n();
            public static readonly string ReferenceValue = "Valor Referencia".i18n();
            public static readonly string AccountBalance = "Conta Saldo".i18n();
            public static readonly string AccountBalanceName = "Nome da Conta Saldo".i18n();
            public static readonly string FinancialReport = "Relatório Financeiro".i18n();
            public static readonly string FinancialReportName = "Nome do Relatório Financeiro".i18n();
            public static readonly string FinancialReportCategory = "Conta Relatório Financeiro".i18n();
            public static readonly string CalculationTypeId = "Tipo de Calculo".i18n();
        }

        /// <summary>
        /// Both handlers call Validate, so an add and an update are held to the same id checks.
        /// </summary>
        public ContractLineDistributionValue() : base(Definition.TableName, true)
        {
            OnBeforeAdd += new TableAdapterEventHandler(LimitValueDefinition_OnBeforeAdd);
            OnBeforeUpdate += new TableAdapterEventHandler(LimitValueDefinition_OnBeforeUpdate);
        }

        public ContractLineDistributionValue(ContractLineDistributionValue contractLineDistributionValue) : this()
        {
            // this() runs first, so the copy is already wired to the validation hooks when CopyBy
            // fills it.
            CopyBy(contractLineDistributionValue);
        }
        private void LimitValueDefinition_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void LimitValueDefinition_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void Validate()
        {
            // Zero means not informed. The checks run in order, so a row missing both ids reports
            // the contract id first.
            if (ContractId == 0)
            {
                throw new Exception("O codigo do contrato não foi informado".i18n());
            }

            if (ContractLineId == 0)
            {
                throw new Exception("A linha do contrato não foi informada".i18n());
            }
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }
        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }
        public int ContractLineId
        {
            get => m_ContractLineId.GetInt32();
            set => m_ContractLineId.Value = value;
        }

        public bool AddToIrrfBase
        {
            get => m_AddToIrrfBase.GetBoolean();
            set => m_AddToIrrfBase.Value = value;
        }

        public int UndertakingId
        {
            get => m_UndertakingId.GetInt32();
            set => m_UndertakingId.Value = value;
        }

        public int DistributionReleaseTypeId
        {
            get => m_DistributionReleaseTypeId.GetInt32();
            set => m_DistributionReleaseTypeId.Value = value;
        }

        public bool SpreadsheetBase
        {
            get => m_SpreadsheetBase.GetBoolean();
            set => m_SpreadsheetBase.Value = value;
        }
        public decimal ReferenceValue
        {
            get => m_ReferenceValue.GetDecimal();
            set => m_ReferenceValue.Value = value;
        }
        public string AccountBalance
        {
            get => m_AccountBalance.GetString();
            set => m_AccountBalance.Value = value;
        }
        /// <summary>
        /// This is not a column: its value stays on this object and is not read from or written to
        /// a TableAdapterField.
        /// </summary>
        public string AccountBalanceName { get; set; }
        public string FinancialReport
        {
            get => m_FinancialReport.GetString();
            set => m_FinancialReport.Value = value;
        }

        public string FinancialReportCategory
        {
            get => m_FinancialReportCategory.GetString();
            set => m_FinancialReportCategory.Value = value;
        }
        public string FinancialReportName { get; set; }
        public ContractLineDistributionValue LimitValueRef { get; set; }

        public int CalculationTypeId
        {
            get => m_CalculationTypeId.GetInt32();
            set => m_CalculationTypeId.Value = value;
        }

        /// <summary>
        /// DistributionReleaseTypeId and UndertakingId are checked first, and both reject 0. As a
        /// result, the database lookup below only runs with a non-zero release type id.
        /// </summary>
        public void ValidateValues()
        {
            if (DistributionReleaseTypeId == 0)
            {
                throw new Exception("O tipo de Lançamento não foi informado".i18n());
            }

            if (UndertakingId == 0)
            {
                throw new Exception("O empreendimento não foi informado".i18n());
            }

            // The release type's ValueOriginEnum decides which fields are required. Origins
            // without a case below pass with no further checks.
            var distributionReleaseType = DBContractOne.GetByKey<DistributionReleaseType>(DistributionReleaseTypeId);

            switch (distributionReleaseType.ValueOriginEnum)
            {
                case ReleaseValueOriginEnum.Contract:
                    // Only exactly zero is rejected, so a negative reference value such as -10.00
                    // passes.
                    if (ReferenceValue == 0)
                    {
                        throw new Exception("O valor referência não foi informado".i18n());
                    }
                    break;
                case ReleaseValueOriginEnum.AccountingAccountBalance:
                    // A spreadsheet-based row skips every check in this case, so AccountBalance
                    // and FinancialReport may both be empty when SpreadsheetBase is true.
                    if (SpreadsheetBase)
                        break;
                    // At least one source is required. AccountBalance set with FinancialReport
                    // empty passes, while both empty throws.
                    if (String.IsNullOrEmpty(AccountBalance) && String.IsNullOrEmpty(FinancialReport))
                    {
                        throw new Exception("Não foi informada uma Conta saldo e nenhum Relatório financeiro".i18n());
                    }
                    // A financial report without its category is rejected even when an account
                    // balance is also given; an account balance alone needs no category.
                    if (!String.IsNullOrEmpty(FinancialReport) && String.IsNullOrEmpty(FinancialReportCategory))
                    {
                        throw new Exception("A categoria do relatório financeiro não informada".i18n());
                    }
                    break;
                case ReleaseValueOriginEnum.FinancialReport:
                    // For a financial-report origin, both the report and its category are
                    // mandatory whatever SpreadsheetBase or AccountBalance hold.
                    if (String.IsNullOrEmpty(FinancialReport))
                        throw new Exception("Relatório financeiro não informado".i18n());
                    if (String.IsNullOrEmpty(FinancialReportCategory))
                        throw new Exception("A categoria do relatório financeiro não informada".i18n());
                    break;
                case ReleaseValueOriginEnum.Calculated:
                    // Uses <= 0 rather than == 0, so negative calculation type ids are rejected as
                    // well.
                    if (CalculationTypeId <= 0)
                    {
                        throw new Exception("Tipo de cálculo não informado".i18n());
                    }

                    break;
            }
        }
    }
}
