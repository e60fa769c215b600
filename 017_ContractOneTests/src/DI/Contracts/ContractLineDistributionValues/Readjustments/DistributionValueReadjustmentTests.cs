/*
 * Checks the boolean flags that a distribution value readjustment exposes about its contract,
 * billing, calculation, origin, classification and disagreement settings. Every test asks the
 * helper for a readjustment built from the same two numbers, 2000 and 20, plus seven enum
 * arguments, then reads one flag and asserts its value. The true cases pass a baseline of Active,
 * Fornecimento, CalculoValorEntrante, DistribuicaoInvestidor, Contrato, Centralizado and Nenhum.
 * Each false case changes exactly one of those arguments, so it differs from its true counterpart
 * by that single input.
 */
using ContractOne.Tests.DI.Helpers;
using NUnit.Framework;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;

namespace ContractOne.Tests.DI.Contracts.ContractLineDistributionValues.Readjustments;

[TestFixture]
public class DistributionValueReadjustmentTests
{
    /// <summary>
    /// Shared by all tests in the fixture. NUnit by default runs every test of a fixture on one
    /// instance, so this helper is created once and is not rebuilt between tests.
    /// </summary>
    private DistributionValueReadjustmentHelper _helper;

    /// <summary>
    /// Builds the helper in the constructor rather than in a [SetUp] method, so no per-test reset
    /// happens here.
    /// </summary>
    public DistributionValueReadjustmentTests()
    {
        _helper = new DistributionValueReadjustmentHelper();
    }

    [Test]
    public void DeveRetornarVerdadeiroSeContratoForAtivo()
    {
        // Baseline arguments: Active status with the Fornecimento, CalculoValorEntrante,
        // DistribuicaoInvestidor, Contrato, Centralizado and Nenhum values that the other true
        // cases also use.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento, 
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato, 
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsContractActive;

        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalsoSeContratoNaoForAtivo()
    {
        // Only the status changes, from Active to PendingApproval. With everything else at
        // baseline, the false result traces to the status alone.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.PendingApproval, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsContractActive;

        Assert.That(result, Is.False);
    }

    [Test]
    public void DeveRetornarVerdadeiroSeContratoForDeFornecedor()
    {
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        // Reads the provider flag on the baseline readjustment, whose contract type is
        // Fornecimento.
        var result = readjust.IsContractProvider;

        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalseSeContratoNaoForDeFornecedor()
    {
        // Swaps Fornecimento for Indefinido and keeps Active and the other baseline values, so
        // only the contract type separates this case from the true one.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Indefinido,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsContractProvider;

        Assert.That(result, Is.False);
    }

    [Test]
    public void DeveRetornarVerdadeiroSeForFaturamentoCalculado()
    {
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        // Baseline billing type CalculoValorEntrante is the value expected to count as a
        // calculated billing.
        var result = readjust.IsBillingCalculation;

        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalsoSeFaturamentoNaoForCalculado()
    {
        // Replaces CalculoValorEntrante with CalculoTratamentoQueimaEstoqueFisicoFutura. This is
        // the single billing type shown to give false, while every other argument stays at
        // baseline.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoTratamentoQueimaEstoqueFisicoFutura, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsBillingCalculation;

        Assert.That(result, Is.False);
    }

    [Test]
    public void DeveRetornarVerdadeiroSeTipoDeCalculorForDistribuicaoAoInvestidor()
    {
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsCalculationDistributionInvestor;

        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalsoSeTipoDeCalculorNaoForDistribuicaoAoInvestidor()
    {
        // CalculationTypeEnum.Nenhum replaces DistribuicaoInvestidor. This is the only change from
        // the baseline, so the flag's false value comes from the calculation type.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.Nenhum, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsCalculationDistributionInvestor;

        Assert.That(result, Is.False);
    }

    [Test]
    public void DeveRetornarVerdadeiroSeOrigemForContrato()
    {
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        // Baseline origin is Contrato, the value the true case relies on.
        var result = readjust.IsValueOriginContract;

        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalsoSeOrigemNaoForContrato()
    {
        // NotaFiscal takes the place of Contrato as the release value origin. The remaining
        // arguments keep their baseline values.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.NotaFiscal,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsValueOriginContract;

        Assert.That(result, Is.False);
    }

    /// <summary>
    /// Each TestCase attribute gives NUnit one run of this method, passing its enum value as the
    /// classificationProvision argument. The two runs cover Centralizado and Distribuido.
    /// </summary>
    [TestCase(ClassificationProvisionTypeEnum.Centralizado)]
    [TestCase(ClassificationProvisionTypeEnum.Distribuido)]
    [Test]
    public void DeveRetornarVerdadeiroSeProvisaoDaClassificacaoForCentralizadoOuDistribuido(ClassificationProvisionTypeEnum classificationProvision)
    {
        // The parameter is passed in the classification position in place of the baseline
        // Centralizado. The same true result is expected for both values.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            classificationProvision, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsClassificationProvisionCentralizedOrSprayed;

        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalsoSeProvisaoDaClassificacaoNaoForCentralizadoOuDistribuido()
    {
        // ClassificationProvisionTypeEnum.Nenhum is the value expected to make the
        // centralized-or-sprayed flag false. All other arguments stay at baseline.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Nenhum, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsClassificationProvisionCentralizedOrSprayed;

        Assert.That(result, Is.False);
    }

    [Test]
    public void DeveRetornarVerdadeiroSeDistratoForDiferenteDeTotal()
    {
        // The flag is negated, so the baseline disagreement value Nenhum must make it true.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.Nenhum);

        var result = readjust.IsNotDisagreementTotal;

        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalsoSeDistratoForTotal()
    {
        // ValorTotal is the only change from the baseline. Because the flag is negated, this total
        // disagreement value is expected to turn it false.
        var readjust = _helper.CriaReajusteDeDistribuicaoDeValorValido(2000, 20, ContractStatusEnum.Active, ContractTypeEnum.Fornecimento,
            BillingTypeEnum.CalculoValorEntrante, CalculationTypeEnum.DistribuicaoInvestidor, ReleaseValueOriginEnum.Contrato,
            ClassificationProvisionTypeEnum.Centralizado, DisagreementContractTypeEnum.ValorTotal);

        var result = readjust.IsNotDisagreementTotal;

        Assert.That(result, Is.False);
    }
}
