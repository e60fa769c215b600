using System;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    /// <summary>
    /// Holds one beneficiary's withholding-tax base for a distribution calculation. Each row is
    /// keyed by calculation, release, release type and beneficiary, and carries the amounts that
    /// make up the taxable base.
    /// </summary>
    public class DistributionCalculationBaseValueOfIrrf : Obberel.DI.TableAdapter
    {
        /// <summary>
        /// Create is overridden with an empty body, so calling it on this adapter does nothing.
        /// </summary>
        public override void Create()
        {
        }

        #region Métodos

        /// <summary>
        /// True only when both flags are set. A beneficiary that is not a physical person gives
        /// false, whatever its international flag says.
        /// </summary>
        public bool IsInternationalPhysicalPerson()
        {
            // Both values come from stored boolean columns, so the result depends on whatever
            // GetBool returns for an unset column.
            return BenefIsPhysicalPerson && BenefIsInternationalPerson;
        }

        /// <summary>
        /// Together with IsInternationalPhysicalPerson, this splits physical persons into two
        /// groups with no overlap. A beneficiary that is not a physical person falls into neither
        /// group.
        /// </summary>
        public bool IsNonInternationalPhysicalPerson()
        {
            // The international flag is negated only after the physical-person check, so the
            // international flag alone never makes this true.
            return BenefIsPhysicalPerson && !BenefIsInternationalPerson;
        }

        #endregion

        #region Campos e Propriedades

        /// <summary>
        /// These instance field initializers read the static strings of FieldsName and
        /// FieldsDescription. Those nested structs get their static values on first access, so
        /// declaring them later in the file does not leave the names or descriptions null here.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_DistributionCalculationId = new Obberel.DI.TableAdapterField(FieldsName.DistributionCalculationId, FieldsDescription.DistributionCalculationId, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_DistributionCalculationReleaseId = new Obberel.DI.TableAdapterField(FieldsName.DistributionCalculationReleaseId, FieldsDescription.DistributionCalculationReleaseId, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_DistributionReleaseTypeId = new Obberel.DI.TableAdapterField(FieldsName.DistributionReleaseTypeId, FieldsDescription.DistributionReleaseTypeId, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_ReferenceDate = new Obberel.DI.TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        private readonly Obberel.DI.TableAdapterField m_ContractId = new Obberel.DI.TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_ClassificationId = new Obberel.DI.TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        /// <summary>
        /// RootCnpj is text of length 30, and it is held as a string rather than a number.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_RootCnpj = new Obberel.DI.TableAdapterField(FieldsName.RootCnpj, FieldsDescription.RootCnpj, 30);
        private readonly Obberel.DI.TableAdapterField m_ReleaseTypeDescription = new Obberel.DI.TableAdapterField(FieldsName.ReleaseTypeDescription, FieldsDescription.ReleaseTypeDescription, 100);
        /// <summary>
        /// ReleaseTypeOrder is a plain integer, and it carries the release type's position as
        /// stored.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_ReleaseTypeOrder = new Obberel.DI.TableAdapterField(FieldsName.ReleaseTypeOrder, FieldsDescription.ReleaseTypeOrder, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_CalculationBeneficiaryId = new Obberel.DI.TableAdapterField(FieldsName.CalculationBeneficiaryId, FieldsDescription.CalculationBeneficiaryId, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_DistributionCalculationUnitId = new Obberel.DI.TableAdapterField(FieldsName.DistributionCalculationUnitId, FieldsDescription.DistributionCalculationUnitId, DbType.Int32);
        /// <summary>
        /// BeneficiaryCode is a text code of length 30, kept separate from the numeric
        /// BeneficiaryId.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_BeneficiaryCode = new Obberel.DI.TableAdapterField(FieldsName.BeneficiaryCode, FieldsDescription.BeneficiaryCode, 30);
        private readonly Obberel.DI.TableAdapterField m_BeneficiaryId = new Obberel.DI.TableAdapterField(FieldsName.BeneficiaryId, FieldsDescription.BeneficiaryId, DbType.Int32);
        /// <summary>
        /// BeneficiaryName is limited to 150 characters.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_BeneficiaryName = new Obberel.DI.TableAdapterField(FieldsName.BeneficiaryName, FieldsDescription.BeneficiaryName, 150);
        /// <summary>
        /// Two independent boolean columns; the helper methods above combine them.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_BenefIsPhysicalPerson = new Obberel.DI.TableAdapterField(FieldsName.BenefIsPhysicalPerson, FieldsDescription.BenefIsPhysicalPerson, DbType.Boolean);
        private readonly Obberel.DI.TableAdapterField m_BenefIsInternationalPerson = new Obberel.DI.TableAdapterField(FieldsName.BenefIsInternationalPerson, FieldsDescription.BenefIsInternationalPerson, DbType.Boolean);
        /// <summary>
        /// All monetary columns use Decimal(18, 6): 12 integer digits and 6 fractional. For
        /// example, 999999999999.999999 is the largest value that fits.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_BeneficiaryValue = new Obberel.DI.TableAdapterField(FieldsName.BeneficiaryValue, FieldsDescription.BeneficiaryValue, DbType.Decimal, 18, 6);
        private readonly Obberel.DI.TableAdapterField m_ReserveFundValue = new Obberel.DI.TableAdapterField(FieldsName.ReserveFundValue, FieldsDescription.ReserveFundValue, DbType.Decimal, 18, 6);
        private readonly Obberel.DI.TableAdapterField m_DeductionsValue = new Obberel.DI.TableAdapterField(FieldsName.DeductionsValue, FieldsDescription.DeductionsValue, DbType.Decimal, 18, 6);
        private readonly Obberel.DI.TableAdapterField m_FixedMinimumRent = new Obberel.DI.TableAdapterField(FieldsName.FixedMinimumRent, FieldsDescription.FixedMinimumRent, DbType.Decimal, 18, 6);
        /// <summary>
        /// The exempt amount is stored alongside the other components. No subtraction or total is
        /// worked out in this class.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_IrrfExemptAmount = new Obberel.DI.TableAdapterField(FieldsName.IrrfExemptAmount, FieldsDescription.IrrfExemptAmount, DbType.Decimal, 18, 6);
        private readonly Obberel.DI.TableAdapterField m_AccrualsValues = new Obberel.DI.TableAdapterField(FieldsName.AccrualsValues, FieldsDescription.AccrualsValues, DbType.Decimal, 18, 6);
        /// <summary>
        /// Profit or loss is a single signed decimal, so a loss is held as a negative value in the
        /// same column.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_AccountingProfitOrLossValue = new Obberel.DI.TableAdapterField(FieldsName.AccountingProfitOrLossValue, FieldsDescription.AccountingProfitOrLossValue, DbType.Decimal, 18, 6);

        /// <summary>
        /// The properties below only pass values to and from their fields; none of them validates
        /// or converts the value.
        /// </summary>
        public int DistributionCalculationId
        {
            get { return m_DistributionCalculationId.GetInt32(); }
            set { m_DistributionCalculationId.Value = value; }
        }

        public int DistributionCalculationReleaseId
        {
            get { return m_DistributionCalculationReleaseId.GetInt32(); }
            set { m_DistributionCalculationReleaseId.Value = value; }
        }

        public int DistributionReleaseTypeId
        {
            get { return m_DistributionReleaseTypeId.GetInt32(); }
            set { m_DistributionReleaseTypeId.Value = value; }
        }

        public DateTime ReferenceDate
        {
            get { return m_ReferenceDate.GetDateTime(); }
            set { m_ReferenceDate.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int ClassificationId
        {
            get { return m_ClassificationId.GetInt32(); }
            set { m_ClassificationId.Value = value; }
        }

        public string RootCnpj
        {
            get { return m_RootCnpj.GetString(); }
            set { m_RootCnpj.Value = value; }
        }

        public string ReleaseTypeDescription
        {
            get { return m_ReleaseTypeDescription.GetString(); }
            set { m_ReleaseTypeDescription.Value = value; }
        }

        public int ReleaseTypeOrder
        {
            get { return m_ReleaseTypeOrder.GetInt32(); }
            set { m_ReleaseTypeOrder.Value = value; }
        }

        public int CalculationBeneficiaryId
        {
            get { return m_CalculationBeneficiaryId.GetInt32(); }
            set { m_CalculationBeneficiaryId.Value = value; }
        }

        public int DistributionCalculationUnitId
        {
            get { return m_DistributionCalculationUnitId.GetInt32(); }
            set { m_DistributionCalculationUnitId.Value = value; }
        }

        public int BeneficiaryId
        {
            get { return m_BeneficiaryId.GetInt32(); }
            set { m_BeneficiaryId.Value = value; }
        }

        public string BeneficiaryCode
        {
            get { return m_BeneficiaryCode.GetString(); }
            set { m_BeneficiaryCode.Value = value; }
        }

        public string BeneficiaryName
        {
            get { return m_BeneficiaryName.GetString(); }
            set { m_BeneficiaryName.Value = value; }
        }

        /// <summary>
        /// Set this together with BenefIsInternationalPerson; the two helper methods read both
        /// flags.
        /// </summary>
        public bool BenefIsPhysicalPerson
        {
            get { return m_BenefIsPhysicalPerson.GetBool(); }
            set { m_BenefIsPhysicalPerson.Value = value; }
        }

        /// <summary>
        /// This flag only has an effect in the helper methods when BenefIsPhysicalPerson is also
        /// true.
        /// </summary>
        public bool BenefIsInternationalPerson
        {
            get { return m_BenefIsInternationalPerson.GetBool(); }
            set { m_BenefIsInternationalPerson.Value = value; }
        }

        /// <summary>
        /// Valor do beneficiário
        /// </summary>
        public decimal BeneficiaryValue
        {
            get { return m_BeneficiaryValue.GetDecimal(); }
            set { m_BeneficiaryValue.Value = value; }
        }

        /// <summary>
        /// Valor do fundo de reserva sobre o beneficiário
        /// </summary>
        public decimal ReserveFundValue
        {
            get { return m_ReserveFundValue.GetDecimal(); }
            set { m_ReserveFundValue.Value = value; }
        }

        /// <summary>
        /// Deduções
        /// </summary>
        public decimal DeductionsValue
        {
            get { return m_DeductionsValue.GetDecimal(); }
            set { m_DeductionsValue.Value = value; }
        }

        /// <summary>
        /// Valor aluguel mínimo / fixo
        /// </summary>
        public decimal FixedMinimumRent
        {
            get { return m_FixedMinimumRent.GetDecimal(); }
            set { m_FixedMinimumRent.Value = value; }
        }

        /// <summary>
        /// Valor isento de IRRF
        /// </summary>
        public decimal IrrfExemptAmount
        {
            get { return m_IrrfExemptAmount.GetDecimal(); }
            set { m_IrrfExemptAmount.Value = value; }
        }

        /// <summary>
        /// Valores de acréscimos
        /// </summary>
        public decimal AccrualsValues
        {
            get { return m_AccrualsValues.GetDecimal(); }
            set { m_AccrualsValues.Value = value; }
        }

        /// <summary>
        /// Lucro / prejuízo contábil
        /// </summary>
        public decimal AccountingProfitOrLossValue
        {
            get { return m_AccountingProfitOrLossValue.GetDecimal(); }
            set { m_AccountingProfitOrLossValue.Value = value; }
        }

        #endregion

        #region Nome dos Campos e Suas Descrições

        /// <summary>
        /// Propriedades da tabela.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Distribuição Cálculo Código.
            /// </summary>
            public static readonly string DistributionCalculationId = "DistributionCalculationId";

            /// <summary>
            /// Distribuição Cálculo Lançamento Compartilhamento Código.
            /// </summary>
            public static readonly string DistributionCalculationReleaseId = "DistributionCalculationReleaseId";

            /// <summary>
            /// Distribuição Cálculo Lançamento Tipo Lançamento Código.
            /// </summary>
            public static readonly string DistributionReleaseTypeId = "DistributionReleaseTypeId";

            /// <summary>
            /// The column name matches the one used by DistributionCalculationAccounting.
            /// </summary>
            public static readonly string ReferenceDate = "ReferenceDate";

            /// <summary>
            /// Distribuição Cálculo Contrato Número Contrato.
            /// </summary>
            public static readonly string ContractId = "ContractId";

            /// <summary>
            /// Distribuição Cálculo Contrato Classificação Número Classificação.
            /// </summary>
            public static readonly string ClassificationId = "ClassificationId";

            /// <summary>
            /// CNPJ Raiz.
            /// </summary>
            public static readonly string RootCnpj = "RootCnpj";

            /// <summary>
            /// The release type description is copied onto the row as text of length 100, next to
            /// the release type id.
            /// </summary>
            public static readonly string ReleaseTypeDescription = "ReleaseTypeDescription";

            /// <summary>
            /// Ordem do Tipo de Lançamento.
            /// </summary>
            public static readonly string ReleaseTypeOrder = "ReleaseTypeOrder";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário Código.
            /// </summary>
            public static readonly string CalculationBeneficiaryId = "CalculationBeneficiaryId";

            /// <summary>
            /// Distribuição Cálculo Unidade Código .
            /// </summary>
            public static readonly string DistributionCalculationUnitId = "DistributionCalculationUnitId";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário Beneficiário Número Beneficiário.
            /// </summary>
            public static readonly string BeneficiaryId = "BeneficiaryId";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário Beneficiário Código Beneficiário.
            /// </summary>
            public static readonly string BeneficiaryCode = "BeneficiaryCode";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário Beneficiário Declaração Beneficiário Beneficiário Nome.
            /// </summary>
            public static readonly string BeneficiaryName = "BeneficiaryName";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor.
            /// </summary>
            public static readonly string BeneficiaryValue = "BeneficiaryValue";

            /// <summary>
            /// Beneficiário pessoa física.
            /// </summary>
            public static readonly string BenefIsPhysicalPerson = "BenefIsPhysicalPerson";

            /// <summary>
            /// Beneficiário pessoa física internacional.
            /// </summary>
            public static readonly string BenefIsInternationalPerson = "BenefIsInternationalPerson";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor do Fundo Reserva.
            /// </summary>
            public static readonly string ReserveFundValue = "ReserveFundValue";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor do Desconto.
            /// </summary>
            public static readonly string DeductionsValue = "DeductionsValue";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor Aluguel Mínimo / Fixo.
            /// </summary>
            public static readonly string FixedMinimumRent = "FixedMinimumRent";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor Isento.
            /// </summary>
            public static readonly string IrrfExemptAmount = "IrrfExemptAmount";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor da Acréscimo.
            /// </summary>
            public static readonly string AccrualsValues = "AccrualsValues";

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor Lucro/Prejuiz.
            /// </summary>
            public static readonly string AccountingProfitOrLossValue = "AccountingProfitOrLossValue";
        }

        /// <summary>
        /// Descrição dos propriedades da tabela.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Distribuição Cálculo Código.
            /// </summary>
            public static readonly string DistributionCalculationId = i18n("Distribuição Código");

            /// <summary>
            /// Distribuição Cálculo Lançamento Compartilhamento Código.
            /// </summary>
            public static readonly string DistributionCalculationReleaseId = i18n("Distribuição Lançamento Código");

            /// <summary>
            /// Distribuição Cálculo Lançamento Tipo Lançamento Código.
            /// </summary>
            public static readonly string DistributionReleaseTypeId = i18n("Cod. Tipo de Lançamento");

            /// <summary>
            /// The display label is the same as the ReferenceDate label in
            /// DistributionCalculationAccounting.
            /// </summary>
            public static readonly string ReferenceDate = i18n("Data Referência");

            /// <summary>
            /// Distribuição Cálculo Contrato Número Contrato.
            /// </summary>
            public static readonly string ContractId = i18n("Nº Contrato");

            /// <summary>
            /// Distribuição Cálculo Contrato Classificação Número Classificação.
            /// </summary>
            public static readonly string ClassificationId = i18n("Classificação");

            /// <summary>
            /// CNPJ Raiz.
            /// </summary>
            public static readonly string RootCnpj = i18n("CNPJ Raiz");

            /// <summary>
            /// This label is shown for the description column, while the id column uses a separate
            /// "Cod." label.
            /// </summary>
            public static readonly string ReleaseTypeDescription = i18n("Tipo de Lançamento");

            /// <summary>
            /// Ordem do Tipo de Lançamento.
            /// </summary>
            public static readonly string ReleaseTypeOrder = i18n("Ordem");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário Código.
            /// </summary>
            public static readonly string CalculationBeneficiaryId = i18n("Cálculo Beneficiário Código");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário Unidade Código.
            /// </summary>
            public static readonly string DistributionCalculationUnitId = i18n("Cálculo Beneficiário Unidade Código");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário Beneficiário Número Beneficiário.
            /// </summary>
            public static readonly string BeneficiaryId = i18n("Nº Beneficiário");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário Beneficiário Código Beneficiário.
            /// </summary>
            public static readonly string BeneficiaryCode = i18n("Cod. Beneficiário");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário Beneficiário Declaração Beneficiário Beneficiário Nome.
            /// </summary>
            public static readonly string BeneficiaryName = i18n("Nome do Beneficiário");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor.
            /// </summary>
            public static readonly string BeneficiaryValue = i18n("Valor Beneficiário");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor Isento.
            /// </summary>
            public static readonly string IrrfExemptAmount = i18n("Valor Isento IRRF");

            /// <summary>
            /// Beneficiário pessoa física
            /// </summary>
            public static readonly string BenefIsPhysicalPerson = i18n("Benef. Pessoa Física");

            /// <summary>
            /// Beneficiário pessoa física internacional
            /// </summary>
            public static readonly string BenefIsInternationalPerson = i18n("Benef. Pessoa Física Internacional");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor do Fundo Reserva.
            /// </summary>
            public static readonly string ReserveFundValue = i18n("Valor Fundo Reserva");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor do Desconto.
            /// </summary>
            public static readonly string DeductionsValue = i18n("Deduções");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor Aluguel Mínimo / Fixo.
            /// </summary>
            public static readonly string FixedMinimumRent = i18n("Valor Aluguel Mínimo / Fixo");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor da Acréscimo.
            /// </summary>
            public static readonly string AccrualsValues = i18n("Valores de Acréscimos");

            /// <summary>
            /// Distribuição Cálculo Lançamento Beneficiário IRRF Base Valor Lucro/Prejuiz.
            /// </summary>
            public static readonly string AccountingProfitOrLossValue = i18n("Lucro / Prejuizo Contábil");
        }

        #endregion
    }
}
