/*
 * Test support that builds a DistributionValueReadjustmentService and the entities and filter its
 * tests feed to it. CriaServico fills each dependency not passed in with a default Moq mock, so a
 * test supplies only the mocks it configures. The Cria methods return fully populated objects with
 * ids of 1 and optional overrides for amounts and enum states. Several values read DateTime.Now at
 * call time, so dates differ between calls and runs.
 */
using System;
using ContractOne.Common.Helpers;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment.AdditiveFactories;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Helpers;
using DistributionValueReadjustmentService = ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment.DistributionValueReadjustmentService;
using Moq;

namespace ContractOne.Tests.DI.Contracts.ContractLineDistributionValues.Readjustments;

/// <summary>
/// The class holds no state and each method returns a new object, so tests can share one instance
/// without affecting each other.
/// </summary>
public class DistributionValueReadjustmentHelper
{
    /// <summary>
    /// Every parameter is optional and defaults to null, so a test can inject only the repositories
    /// or services whose behaviour it checks.
    /// </summary>
    public IDistributionValueReadjustmentService CriaServico(IDistributionValueReadjustmentRepository
    distributionValueReadjustmentRepository = null,
    IDataBaseHelperRepository dataBaseHelperRepository = null,
    IFinancialIndexQuotationService financialIndexQuotationService = null,
    IAdditiveDistributionValueFactory additiveDistributionValueFactory = null,
    IPercentageCalculator percentageCalculator = null)
    {
        // A Moq mock created without setup uses loose behaviour and returns default values such as
        // null or zero for any member the service calls. Calls nobody configured therefore do not
        // throw.
        distributionValueReadjustmentRepository = distributionValueReadjustmentRepository ?? new Mock<IDistributionValueReadjustmentRepository>().Object;
        dataBaseHelperRepository = dataBaseHelperRepository ?? new Mock<IDataBaseHelperRepository>().Object;
        financialIndexQuotationService = financialIndexQuotationService ?? new Mock<IFinancialIndexQuotationService>().Object;
        additiveDistributionValueFactory = additiveDistributionValueFactory ?? new Mock<IAdditiveDistributionValueFactory>().Object;
        percentageCalculator = percentageCalculator ?? new Mock<IPercentageCalculator>().Object;

        // Arguments go in the constructor's order: readjustment repository, database helper, index
        // quotation service, additive factory, then percentage calculator.
        return new DistributionValueReadjustmentService(
                    distributionValueReadjustmentRepository,
                    dataBaseHelperRepository,
                    financialIndexQuotationService,
                    additiveDistributionValueFactory,
                    percentageCalculator
                );
    }

    /// <summary>
    /// Defaults are Active status, DPOutgoing type, Measurement billing, Amount calculation,
    /// Proportional origin and Simple provision. Tests change single enum parameters to reach other
    /// cases.
    /// </summary>
    public DistributionValueReadjustment CriaReajusteDeDistribuicaoDeValorValido(decimal referenceValue = 2000m, decimal readjustmentPercent = 20m,
    ContractStatusEnum statusContract = ContractStatusEnum.Active,
    ContractTypeEnum configurationType = ContractTypeEnum.DPOutgoing,
    BillingTypeEnum billingType = BillingTypeEnum.Measurement,
    CalculationTypeEnum calculationType = CalculationTypeEnum.Amount,
    ReleaseValueOriginEnum releaseValueOrigin = ReleaseValueOriginEnum.Proportional,
    ClassificationProvisionTypeEnum classificationProvisionType = ClassificationProvisionTypeEnum.Simple,
    DisagreementContractTypeEnum disagreementContractType = DisagreementContractTypeEnum.NoReady
    )
    {
        // ReadjustmentValue is derived from the two amount parameters; with the defaults it is
        // 2000 * (1 + 20 / 100) = 2400. SuggestedReadJustment keeps the unadjusted reference
        // value, and SuggestedPercentage is zero. NewBirthdayDate is one month after the current
        // time.
        return new DistributionValueReadjustment
        {
            ContractStatusEnum = statusContract,
            ContractTypeEnum = configurationType,
            BillingTypeEnum = billingType,
            CalculationTypeEnum = calculationType,
            ValueOriginEnum = releaseValueOrigin,
            ClassificationProvisionTypeEnum = classificationProvisionType,
            DisagreedStatusEnum = disagreementContractType,
            DistributionValueId = 1,
            ContractId = 1,
            ContractLineId = 1,
            UndertakingId = 1,
            DistributionReleaseTypeId = 1,
            ReferenceValue = referenceValue,
            AlternateNumber = "Contrato de fornecedor",
            CardCode = "F00001",
            CardName = "Fornecedor",
            FinancialIndexId = 1,
            DueDateBase = DateTime.Now,
            BirthdayDate = DateTime.Now,
            UndertakingCode = "UND01",
            UndertakingName = "Empreendimento 01",
            SuggestedPercentage = decimal.Zero,
            SuggestedReadJustment = referenceValue,
            ReadjustmentPercent = readjustmentPercent,
            ReadjustmentValue = referenceValue * (decimal.One + readjustmentPercent / 100),
            NewBirthdayDate = DateTime.Now.AddMonths(1)
        };
    }

    /// <summary>
    /// This builder has the same shape as the valid one, but status, type, billing, calculation,
    /// origin and provision default to None or NotSet. Disagreement status keeps NoReady, as in the
    /// valid builder.
    /// </summary>
    public DistributionValueReadjustment CriaReajusteDeDistribuicaoDeValorInValido(decimal referenceValue = 2000m, decimal readjustmentPercent = 20m,
    ContractStatusEnum statusContract = ContractStatusEnum.None,
    ContractTypeEnum configurationType = ContractTypeEnum.NotSet,
    BillingTypeEnum billingType = BillingTypeEnum.NotSet,
    CalculationTypeEnum calculationType = CalculationTypeEnum.NotSet,
    ReleaseValueOriginEnum releaseValueOrigin = ReleaseValueOriginEnum.NotSet,
    ClassificationProvisionTypeEnum classificationProvisionType = ClassificationProvisionTypeEnum.NotSet,
    DisagreementContractTypeEnum disagreementContractType = DisagreementContractTypeEnum.NoReady
    )
    {
        // All other fields match the valid builder, including the computed 2400 for the defaults.
        // Any difference in a test's outcome therefore comes from the enum fields alone.
        return new DistributionValueReadjustment
        {
            ContractStatusEnum = statusContract,
            ContractTypeEnum = configurationType,
            BillingTypeEnum = billingType,
            CalculationTypeEnum = calculationType,
            ValueOriginEnum = releaseValueOrigin,
            ClassificationProvisionTypeEnum = classificationProvisionType,
            DisagreedStatusEnum = disagreementContractType,
            DistributionValueId = 1,
            ContractId = 1,
            ContractLineId = 1,
            UndertakingId = 1,
            DistributionReleaseTypeId = 1,
            ReferenceValue = referenceValue,
            AlternateNumber = "Contrato de fornecedor",
            CardCode = "F00001",
            CardName = "Fornecedor",
            FinancialIndexId = 1,
            DueDateBase = DateTime.Now,
            BirthdayDate = DateTime.Now,
            UndertakingCode = "UND01",
            UndertakingName = "Empreendimento 01",
            SuggestedPercentage = decimal.Zero,
            SuggestedReadJustment = referenceValue,
            ReadjustmentPercent = readjustmentPercent,
            ReadjustmentValue = referenceValue * (decimal.One + readjustmentPercent / 100),
            NewBirthdayDate = DateTime.Now.AddMonths(1)
        };
    }

    /// <summary>
    /// Builds a contract-line distribution entry with id 1, both boolean flags set and empty
    /// account and report text. CalculationTypeId stores the integer value of
    /// CalculationTypeEnum.Amount.
    /// </summary>
    public ContractLineDistributionValue CriaDistribuicaoDeValorValidoDaLinhaDoContrato(decimal valorDeReferencia = 2000m)
    {
        return new ContractLineDistributionValue
        {
            Id = 1,
            ContractId = 1,
            ContractLineId = 1,
            UndertakingId = 1,
            AddToIrrfBase = true,
            DistributionReleaseTypeId = 1,
            SpreadsheetBase = true,
            ReferenceValue = valorDeReferencia,
            AccountBalance = "",
            AccountBalanceName = "",
            FinancialReport = "",
            FinancialReportName = "",
            FinancialReportCategory = "",
            CalculationTypeId = (int)CalculationTypeEnum.Amount
        };
    }

    /// <summary>
    /// This is the additive-line counterpart of the previous builder and sets
    /// ContractLineDistributionValueId to 1. ContractLineId and FinancialReportName are not
    /// assigned, so they keep whatever the type initialises them to.
    /// </summary>
    public AdditiveLineDistributionValue CriaDistribuicaoDeValorValidaParaLinhaDoAditivo(decimal valorDeReferencia = 2000m)
    {
        return new AdditiveLineDistributionValue
        {
            ContractLineDistributionValueId = 1,
            ContractId = 1,
            UndertakingId = 1,
            AddToIrrfBase = true,
            DistributionReleaseTypeId = 1,
            SpreadsheetBase = true,
            ReferenceValue = valorDeReferencia,
            AccountBalance = "",
            AccountBalanceName = "",
            FinancialReport = "",
            FinancialReportCategory = "",
            CalculationTypeId = (int)CalculationTypeEnum.Amount
        };
    }

    /// <summary>
    /// StartDate and EndDate each read DateTime.Now separately, so the filter's range covers
    /// roughly a single instant.
    /// </summary>
    public IDistributionValueReadjustmentFilter ObtemFiltrosDeReajuste()
    {
        return new DistributionValueReadjustmentFilter
        {
            CompanyId = 1,
            ContractId = 1,
            ClassificationId = 1,
            StartDate = DateTime.Now,
            EndDate = DateTime.Now
        };
    }

    /// <summary>
    /// Returns an index-type quotation for financial index 1, with AmountIndex taken from
    /// valorIndice (10 by default) and two decimal places. Its DateQotation is set from the current
    /// time.
    /// </summary>
    public FinancialIndexQuotation CriaIndiceDeCotacao(DateTime dateQuotation, decimal valorIndice = 10m)
    {
        return new FinancialIndexQuotation
        {
            ID = 1,
            FinancialIndex = 1,
            DateQotation = DateTime.Now,
            AmountIndex = valorIndice,
            QuotationTypeEnum = eFinancialIndexQuotationType.Index,
            DecimalPlacesIndex = 2,
        };
    }
}
