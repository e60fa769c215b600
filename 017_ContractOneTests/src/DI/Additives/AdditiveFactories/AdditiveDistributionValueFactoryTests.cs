/*
 * NUnit tests for the additive distribution value factory. The factory is built through
 * AdditiveDistributionValueFactoryHelper, and the readjustments come from
 * DistributionValueReadjustmentHelper. Each test configures only the distribution value lookup it
 * needs. The tests check the readjustment difference, how many values end up on an additive line,
 * and the zero percent check.
 */
namespace ContractOne.Tests.DI.Additives.AdditiveFactories;

using System;
using System.Collections.Generic;

using Moq;

using NUnit.Framework;

using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Contracts.Readjustment.AdditiveFactories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.Tests.DI.Contracts.ContractLineDistributionValues.Readjustments;

[TestFixture]
public class AdditiveDistributionValueFactoryTests
{
  private Mock<IContractService> _contractService;
  private Mock<IContractLineService> _contractLineService;
  private Mock<IContractLineDistributionValueService> _contractLineDistributionValueService;
  private DistributionValueReadjustmentHelper _readjustmentHelper = new();
  private AdditiveDistributionValueFactoryHelper _factoryHelper = new();

  /// <summary>
  /// Fresh mocks for each test keep a setup made by one test from carrying into the next.
  /// </summary>
  [SetUp]
  public void Setup()
  {
    _contractService = new();
    _contractLineService = new();
    _contractLineDistributionValueService = new();
  }

  [Test]
  [TestCase(10, 150)]
  public void DeveRetornarValorDeReajusteAplicado(decimal valorNovo, decimal valorAntigo)
  {
    var sut = _factoryHelper.CriaFabrica(null, null, null);

    // With 10 and 150, the expected result is 10 - 150 = -140, so the old value must be subtracted
    // from the new one and not the reverse.
    var result = sut.CalcReadJustmentApplied(valorNovo, valorAntigo);

    Assert.That(valorNovo - valorAntigo, Is.EqualTo(result));
  }

  [Test]
  public void DeveAdicionarDistribuicaoDeValoresNaLinhaDoAditivo()
  {
    var linhaDoAditivo = new ContractAdditiveLine();
    var reajustes = new List<DistributionValueReadjustment>
    {
      CriaReajusteValido(),
      CriaReajusteValido()
    };

    // Returns with a fixed object hands back that same distribution value, built once from 2000,
    // for every id, so both readjustments below resolve to one shared source value.
    _contractLineDistributionValueService
      .Setup(c => c.GetContractLineDistributionValue(It.IsAny<int>()))
      .Returns(_readjustmentHelper.CriaDistribuicaoDeValorValidoDaLinhaDoContrato(2000));

    var sut = _factoryHelper.CriaFabrica(null, null, _contractLineDistributionValueService.Object);

    sut.CreateDistributionValues(linhaDoAditivo, reajustes);

    // Two readjustments go in and two distribution values are expected on the line: one entry per
    // readjustment, with none merged or skipped.
    var result = linhaDoAditivo.DistributionValues.Count;

    Assert.That(2, Is.EqualTo(result));
  }

  [Test]
  public void DeveCriarDistribuicaoDeValorParaLinhaDoAditivo()
  {
    var readjusteDeDistribuicaoDeValor = CriaReajusteValido();

    _contractLineDistributionValueService
      .Setup(c => c.GetContractLineDistributionValue(It.IsAny<int>()))
      .Returns(_readjustmentHelper.CriaDistribuicaoDeValorValidoDaLinhaDoContrato(2000));

    var sut = _factoryHelper.CriaFabrica(null, null, _contractLineDistributionValueService.Object);

    // Only requires the call to complete; the created value itself is not inspected.
    Assert.DoesNotThrow(() => sut.CreateAdditiveLineDistributionValue(readjusteDeDistribuicaoDeValor));
  }

  [Test]
  public void DeveValidarSePercentualDeReajusteForZero()
  {
    var readjusteDeDistribuicaoDeValor = CriaReajusteValido();
    readjusteDeDistribuicaoDeValor.ReadjustmentPercent = 0;

    var sut = _factoryHelper.CriaFabrica(null, null, null);

    // No service has setups here, so the exception is expected from the percent check;
    // Assert.Throws matches the exact Exception type, not a subclass.
    Assert.Throws<Exception>(() => sut.CreateAdditiveLineDistributionValue(readjusteDeDistribuicaoDeValor),
                             "Necessário informar percentual para linhas.");
  }

  /// <summary>
  /// Builds a readjustment of 2000 at 20 percent on an active sale contract billed by measurement;
  /// the tests change only its percent.
  /// </summary>
  private DistributionValueReadjustment CriaReajusteValido()
  {
    return _readjustmentHelper.CriaReajusteDeDistribuicaoDeValorValido(2000,
                                                                        20,
                                                                        ContractStatusEnum.Active,
                                                                        ContractTypeEnum.Sale,
                                                                        BillingTypeEnum.Measurement,
                                                                        CalculationTypeEnum.Percentage,
                                                                        ReleaseValueOriginEnum.Readjustment,
                                                                        ClassificationProvisionTypeEnum.Service,
                                                                        DisagreementContractTypeEnum.None);
  }
}
