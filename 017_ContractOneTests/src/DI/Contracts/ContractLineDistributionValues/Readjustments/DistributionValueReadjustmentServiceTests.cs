/*
 * Exercises the distribution value readjustment service through NUnit tests. Each test builds the
 * service with the shared helper, passing Moq mocks or nulls. Mocks are recreated before every
 * test, so each test sets up only the calls its path reaches: the repository list, the server date
 * and the quotation series. The tests cover filtering rows for readjustment and compounding a
 * quotation series into a percentage. They also cover assigning suggested and applied fields,
 * converting between a percentage and a readjusted value in both directions, and the validations
 * that throw when no value or no percentage is present.
 */
using ContractOne.Common.Helpers;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment.AdditiveFactories;
using ContractOne.DI.Helpers;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Contracts.ContractLineDistributionValues.Readjustments
{
    [TestFixture]
    public class DistributionValueReadjustmentServiceTests
    {
        /// <summary>
        /// Repository mock. In the filtering test it returns the whole fake list for any filter, so
        /// only the service's own checks decide which rows remain.
        /// </summary>
        private Mock<IDistributionValueReadjustmentRepository> _distributionValueReadjustmentRepository;
        /// <summary>
        /// Supplies the server date. The field-assignment tests expect this exact value to end up
        /// in NewBirthdayDate.
        /// </summary>
        private Mock<IDataBaseHelperRepository> _dataBaseHelperRepository;
        /// <summary>
        /// Returns the quotation series for any index id and date range. The expected percentages
        /// in the field-assignment tests are derived from the list this returns.
        /// </summary>
        private Mock<IFinancialIndexQuotationService> _financialIndexQuotationService;
        private Mock<IAdditiveDistributionValueFactory> _additiveDistributionValueFactory;
        private Mock<IPercentageCalculator> _percentageCalculator;
        /// <summary>
        /// Builds filters, fake readjustment rows, quotations and the service itself. Unlike the
        /// mocks, it is not reset between tests.
        /// </summary>
        private DistributionValueReadjustmentHelper _helper;

        public DistributionValueReadjustmentServiceTests()
        {
            // NUnit reuses one fixture instance for the tests by default, so this helper is built
            // once and shared, while the mocks below are rebuilt per test.
            _helper = new DistributionValueReadjustmentHelper();
        }

        [SetUp]
        public void Setup()
        {
            // Creating fresh mocks in SetUp keeps a Setup/Returns configured in one test from
            // leaking into the next one.
            _distributionValueReadjustmentRepository = new Mock<IDistributionValueReadjustmentRepository>();
            _dataBaseHelperRepository = new Mock<IDataBaseHelperRepository>();
            _financialIndexQuotationService = new Mock<IFinancialIndexQuotationService>();
            _additiveDistributionValueFactory = new Mock<IAdditiveDistributionValueFactory>();
            _percentageCalculator = new Mock<IPercentageCalculator>();
        }

        [Test]
        public void DeveObterLinhasParaReajuste()
        {
            // The filter only reaches the repository mock, which matches any filter through
            // It.IsAny, so its contents do not change the rows returned.
            var filter = _helper.ObtemFiltrosDeReajuste();

            var fakeLista = new List<DistributionValueReadjustment>();
            // An empty quotation series, so the row count asserted below does not depend on any
            // computed percentage.
            var _listaDeCotacoesFake = new List<FinancialIndexQuotation>();

            // The first two rows are built as valid: active contract, UnicoComFormula billing and
            // ValorCadaPeriodo calculation.
            fakeLista.Add(_helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 2000, 
                readjustmentPercent: 20, 
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo)); 
            fakeLista.Add(_helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 2000, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo));
            // The third row differs on every axis: draft status, Legado configuration, Recorrente
            // billing and ValorTotal calculation. It is the one the service is expected to drop.
            fakeLista.Add(_helper.CriaReajusteDeDistribuicaoDeValorInValido(
                referenceValue: 2000,
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Draft,
                configurationType: ContractTypeEnum.Legado,
                billingType: BillingTypeEnum.Recorrente,
                calculationType: CalculationTypeEnum.ValorTotal));

            // The repository hands back all three rows, so the expected count of 2 shows that
            // GetReadjustments itself removes the invalid row.
            _distributionValueReadjustmentRepository.Setup(c => c.GetDistributionValueReadjustments(It.IsAny<IDistributionValueReadjustmentFilter>())).Returns(fakeLista);
            _dataBaseHelperRepository.Setup(c => c.GetServerDate()).Returns(DateTime.Now);
            _financialIndexQuotationService.Setup(c => c.GetFinancialQuotation(It.IsAny<int>(), It.IsAny<DateTime>(), It.IsAny<DateTime>())).Returns(_listaDeCotacoesFake);

            // The two trailing dependencies are passed as null for this path.
            var service = _helper.CriaServico(_distributionValueReadjustmentRepository.Object, _dataBaseHelperRepository.Object, _financialIndexQuotationService.Object, null, null);
            var result = service.GetReadjustments(filter);

            // Two of the three rows survive, matching the two built with the valid helper.
            Assert.That(2, Is.EqualTo(result.Count));
        }

        //COTAÇÃO
        [Test]
        public void DeveAtribuirCamposNoPrimeiroReajusteInformado()
        {
            var filter = _helper.ObtemFiltrosDeReajuste();
            // The same three-quotation series (5, 4, 3) is reused by every field-assignment test,
            // so all of them expect the same percentage.
            var _listaDeCotacoesFake = new List<FinancialIndexQuotation>();
            var data1 = _helper.CriaIndiceDeCotacao(DateTime.Now, 5);
            var data2 = _helper.CriaIndiceDeCotacao(DateTime.Now, 4);
            var data3 = _helper.CriaIndiceDeCotacao(DateTime.Now, 3);
            _listaDeCotacoesFake.Add(data1);
            _listaDeCotacoesFake.Add(data2);
            _listaDeCotacoesFake.Add(data3);

            var reajusteUm = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 2000, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            
            var reajusteDois = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 4000, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            
            // Both rows go through SetFields together. This test checks only the first row, and
            // the next test checks the second.
            List<DistributionValueReadjustment> listFakeComDadosValidos = new List<DistributionValueReadjustment> { reajusteUm, reajusteDois };

            // DateTime.Now is captured once and fed to the server date mock. The equality assert
            // on NewBirthdayDate then compares the identical value, not two separate clock
            // readings.
            var dataDoProximoAniversario = DateTime.Now;
            // Expected figures follow from compounding the quotations as percentages: 1.05 × 1.04
            // × 1.03 = 1.12476, so 12.476 percent. Applied to the first row's reference value,
            // 2000 × 1.12476 = 2249.52.
            double percentualDeReajusteEsperado = 12.476;
            double valorDeReajusteEsperado = 2249.52;

            _financialIndexQuotationService.Setup(c => c.GetFinancialQuotation(It.IsAny<int>(), It.IsAny<DateTime>(), It.IsAny<DateTime>())).Returns(_listaDeCotacoesFake);
            _dataBaseHelperRepository.Setup(c => c.GetServerDate()).Returns(dataDoProximoAniversario);

            // SetFields receives the rows directly, so no repository is supplied.
            var service = _helper.CriaServico(null, _dataBaseHelperRepository.Object, _financialIndexQuotationService.Object, null, null);
            service.SetFields(listFakeComDadosValidos);

            // After assignment, both the suggested and the applied percentage and value are
            // expected to hold the same computed figures.
            Assert.That(percentualDeReajusteEsperado, Is.EqualTo(reajusteUm.SuggestedPercentage));
            Assert.That(valorDeReajusteEsperado, Is.EqualTo(reajusteUm.SuggestedReadJustment));
            Assert.That(percentualDeReajusteEsperado, Is.EqualTo(reajusteUm.ReadjustmentPercent));
            Assert.That(valorDeReajusteEsperado, Is.EqualTo(reajusteUm.ReadjustmentValue));
            Assert.That(dataDoProximoAniversario, Is.EqualTo(reajusteUm.NewBirthdayDate));
        }
        
        [Test]
        public void DeveAtribuirCamposNoSegundoReajusteInformado()
        {
            var filter = _helper.ObtemFiltrosDeReajuste();
            var _listaDeCotacoesFake = new List<FinancialIndexQuotation>();
            var data1 = _helper.CriaIndiceDeCotacao(DateTime.Now, 5);
            var data2 = _helper.CriaIndiceDeCotacao(DateTime.Now, 4);
            var data3 = _helper.CriaIndiceDeCotacao(DateTime.Now, 3);
            _listaDeCotacoesFake.Add(data1);
            _listaDeCotacoesFake.Add(data2);
            _listaDeCotacoesFake.Add(data3);

            var reajusteUm = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 2000, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            
            // The second row has a different reference value, which shows each row is readjusted
            // from its own base rather than a shared one.
            var reajusteDois = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 4000, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            
            List<DistributionValueReadjustment> listFakeComDadosValidos = new List<DistributionValueReadjustment> { reajusteUm, reajusteDois };

            var dataDoProximoAniversario = DateTime.Now;
            double percentualDeReajusteEsperado = 12.476;
            // Same 12.476 percent applied to the second row's base: 4000 × 1.12476 = 4499.04.
            double valorDeReajusteEsperado = 4499.04;

            _financialIndexQuotationService.Setup(c => c.GetFinancialQuotation(It.IsAny<int>(), It.IsAny<DateTime>(), It.IsAny<DateTime>())).Returns(_listaDeCotacoesFake);
            _dataBaseHelperRepository.Setup(c => c.GetServerDate()).Returns(dataDoProximoAniversario);

            var service = _helper.CriaServico(null, _dataBaseHelperRepository.Object, _financialIndexQuotationService.Object, null, null);
            service.SetFields(listFakeComDadosValidos);

            // Only the second row is asserted here. The first row's figures are covered by the
            // previous test.
            Assert.That(percentualDeReajusteEsperado, Is.EqualTo(reajusteDois.SuggestedPercentage));
            Assert.That(valorDeReajusteEsperado, Is.EqualTo(reajusteDois.SuggestedReadJustment));
            Assert.That(percentualDeReajusteEsperado, Is.EqualTo(reajusteDois.ReadjustmentPercent));
            Assert.That(valorDeReajusteEsperado, Is.EqualTo(reajusteDois.ReadjustmentValue));
            Assert.That(dataDoProximoAniversario, Is.EqualTo(reajusteDois.NewBirthdayDate));
        }

        //COTAÇÃO
        [Test]
        public void DeveAtribuirCamposDoReajuste()
        {
            var filter = _helper.ObtemFiltrosDeReajuste();
            var _listaDeCotacoesFake = new List<FinancialIndexQuotation>();
            var data1 = _helper.CriaIndiceDeCotacao(DateTime.Now, 5);
            var data2 = _helper.CriaIndiceDeCotacao(DateTime.Now, 4);
            var data3 = _helper.CriaIndiceDeCotacao(DateTime.Now, 3);
            _listaDeCotacoesFake.Add(data1);
            _listaDeCotacoesFake.Add(data2);
            _listaDeCotacoesFake.Add(data3);

            // Same row data and quotation series as the list tests, but the calculation is driven
            // through SetFieldsCalculations on a single row.
            var reajuste = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 2000, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            
            var dataDoProximoAniversario = DateTime.Now;
            // Identical expectations to the first list test: 12.476 percent and 2000 × 1.12476 =
            // 2249.52.
            double percentualDeReajusteEsperado = 12.476;
            double valorDeReajusteEsperado = 2249.52;

            _financialIndexQuotationService.Setup(c => c.GetFinancialQuotation(It.IsAny<int>(), It.IsAny<DateTime>(), It.IsAny<DateTime>())).Returns(_listaDeCotacoesFake);
            _dataBaseHelperRepository.Setup(c => c.GetServerDate()).Returns(dataDoProximoAniversario);

            var service = _helper.CriaServico(null, _dataBaseHelperRepository.Object, _financialIndexQuotationService.Object, null, null);
            // Fields are set on the passed row in place. The asserts below read them back from the
            // same object.
            service.SetFieldsCalculations(reajuste);

            Assert.That(percentualDeReajusteEsperado, Is.EqualTo(reajuste.SuggestedPercentage));
            Assert.That(valorDeReajusteEsperado, Is.EqualTo(reajuste.SuggestedReadJustment));
            Assert.That(percentualDeReajusteEsperado, Is.EqualTo(reajuste.ReadjustmentPercent));
            Assert.That(valorDeReajusteEsperado, Is.EqualTo(reajuste.ReadjustmentValue));
            Assert.That(dataDoProximoAniversario, Is.EqualTo(reajuste.NewBirthdayDate));
        }
        
        [Test]
        public void Percentual_Deve_Ser_Zero_Quando_Tiver_Apenas_Uma_Cotacao()
        {
            // A lone quotation of 10 is expected to produce 0, not 10, so a single point yields no
            // readjustment percentage.
            var data1 = _helper.CriaIndiceDeCotacao(DateTime.Now, 10);
            
            var cotacoes = new List<FinancialIndexQuotation>();
            cotacoes.Add(data1);

            // GetReadjustmentPercentage works on the list alone, so every dependency is null.
            var service = _helper.CriaServico(null, null, null, null, null);
            var result = service.GetReadjustmentPercentage(cotacoes);

            Assert.That(0, Is.EqualTo(result));
        }
        
        [Test]
        public void Percentual_Deve_Considerar_Valor_Da_Primeira_Cotacao()
        {
            // Two quotations, 5 and 4, are expected to compound to 9.2: 1.05 × 1.04 = 1.092.
            var data1 = _helper.CriaIndiceDeCotacao(DateTime.Now, 5);
            var data2 = _helper.CriaIndiceDeCotacao(DateTime.Now, 4);

            var cotacoes = new List<FinancialIndexQuotation>();
            cotacoes.Add(data1);
            cotacoes.Add(data2);

            var service = _helper.CriaServico(null, null, null, null, null);
            var result = service.GetReadjustmentPercentage(cotacoes);

            Assert.That(9.2, Is.EqualTo(result));
        } 
        
        [Test]
        public void Percentual_Deve_Considerar_Acumulado()
        {
            // Adding a third quotation of 3 extends the compounding: 1.092 × 1.03 = 1.12476,
            // giving 12.476.
            var data1 = _helper.CriaIndiceDeCotacao(DateTime.Now, 5); 
            var data2 = _helper.CriaIndiceDeCotacao(DateTime.Now, 4);
            var data3 = _helper.CriaIndiceDeCotacao(DateTime.Now, 3); 

            var cotacoes = new List<FinancialIndexQuotation>();
            cotacoes.Add(data1);
            cotacoes.Add(data2);
            cotacoes.Add(data3);

            var service = _helper.CriaServico(null, null, null, null, null);
            var result = service.GetReadjustmentPercentage(cotacoes);

            // Exact equality on a double depends on the service's arithmetic producing exactly
            // this value for the series above.
            Assert.That(12.476, Is.EqualTo(result));
        }
        // ValueToReadjust

        [Test]
        [TestCase(1000, -10, 900)]
        [TestCase(1000, 10, 1100)]
        [TestCase(1000, 20, 1200)]
        [TestCase(1000, 30, 1300)]
        [TestCase(2000, 11.5, 2230)]
        public void DeveRetornarValorParaReajusteAoAlterarPercentualParaReajuste(decimal valorParaReajuste, decimal percentualParaReajuste, decimal valorParaReajusteEsperado)
        {
            // The helper's base values are overwritten just below with the test case values. Only
            // the row's other fields come from the helper.
            var reajuste = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 2000, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            // ChangeReadjustmentValue is expected to set ReadjustmentValue = ReferenceValue × (1 +
            // percent / 100). For example, 2000 × 1.115 = 2230, and a negative percentage lowers
            // it: 1000 × 0.9 = 900.
            reajuste.ReferenceValue = valorParaReajuste;
            reajuste.ReadjustmentPercent = percentualParaReajuste;
            
            var service = _helper.CriaServico(null, null, null, null, null);
            service.ChangeReadjustmentValue(reajuste);

            // Rounding to six places makes the comparison with the decimal case value ignore any
            // trailing digits of the product.
            decimal result = Math.Round(reajuste.ReadjustmentValue, 6);
            Assert.That(valorParaReajusteEsperado, Is.EqualTo(result));
        }

        [Test]
        [TestCase(50, 10, 400)]
        [TestCase(100, 80, 25)]
        [TestCase(165, 150, 10)]
        [TestCase(190, 180, 5.555556)]
        [TestCase(2200, 2000, 10)]
        [TestCase(5500, 5000, 10)]
        [TestCase(10, 50, -80)]
        [TestCase(80, 100, -20)]
        [TestCase(150, 165, -9.090909)]
        [TestCase(180, 190, -5.263158)]
        [TestCase(2000, 2200, -9.090909)]
        [TestCase(5000, 5500, -9.090909)]
        public void DeveRetornarPercentualParaReajusteAoAlterarValorParaReajuste(decimal novoValor, decimal valorAntigo, decimal percentualEsperado)
        {
            var reajuste = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 2000, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            
            // ReferenceValue acts as the old value and ReadjustmentValue as the new one. The
            // expected percentage is (new − old) / old × 100, e.g. (190 − 180) / 180 × 100 =
            // 5.5555…, and (10 − 50) / 50 × 100 = −80.
            reajuste.ReferenceValue = valorAntigo;
            reajuste.ReadjustmentValue = novoValor;
            
            var service = _helper.CriaServico(null, null, null, null, null);
            service.ChangeReadjustmentePercentage(reajuste);

            // Six places match the case values, because quotients such as 10/180 or 15/165 do not
            // terminate.
            var result = Math.Round(reajuste.ReadjustmentPercent, 6);
            Assert.That(percentualEsperado, Is.EqualTo(result));
        }

        [Test]
        [TestCase(10)]
        [TestCase(2200)]
        public void NaoDeveRetornarErroQuandoHouverValorParaReajuste(decimal valorDeReferencia)
        {
            // Any nonzero reference value, small or large, must pass GetValueToReadjust without
            // throwing.
            var reajuste = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: valorDeReferencia, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            var sut = _helper.CriaServico(null, null, null, null, null);

            Assert.DoesNotThrow(() => sut.GetValueToReadjust(reajuste));
        }
        [Test]
        public void DeveRetornarErroQuandoNaoHouverValorParaReajuste()
        {
            // A zero reference value is the case where there is nothing to readjust.
            var reajuste = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 0, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            var sut = _helper.CriaServico(null, null, null, null, null);
            // Assert.Throws<Exception> requires exactly System.Exception, not a subclass. The
            // string is NUnit's failure message shown when nothing is thrown; the exception's own
            // text is not compared.
            Assert.Throws<Exception>(() => sut.GetValueToReadjust(reajuste), $"Não há valor para reajuste para distribuição do contrato [{reajuste.ContractId}]"); 
        }

        //ReadjustmentPercent
        [Test]
        [TestCase(1000, -10, 900)]
        [TestCase(1000, 10, 1100)]
        [TestCase(1000, 20, 1200)]
        [TestCase(1000, 30, 1300)]
        [TestCase(2000, 11.5, 2230)]
        public void DeveCalcularValorDeReajuste(decimal valorParaReajuste, decimal percentualParaReajuste, decimal valorParaReajusteEsperado)
        {
            // Same cases as the ChangeReadjustmentValue test, but calling the pure calculation
            // with decimals and comparing without rounding, so 2000 at 11.5 must give exactly
            // 2230.
            var service = _helper.CriaServico(null, null, null, null, null);

            var result = service.CalcReadjustmentValue(valorParaReajuste, percentualParaReajuste);
            Assert.That(valorParaReajusteEsperado, Is.EqualTo(result));
        }
        [Test]
        [TestCase(50, 10, 400)]
        [TestCase(100, 80, 25)]
        [TestCase(165, 150, 10)]
        [TestCase(190, 180, 5.555556)]
        [TestCase(2200, 2000, 10)]
        [TestCase(5500, 5000, 10)]
        public void DeveCalcularPercentualAplicadoQuandoHouverAcrecimo(decimal novoValor, decimal valorAntigo, decimal percentualEsperado)
        {
            // Increases give positive percentages relative to the old value: (50 − 10) / 10 × 100
            // = 400, and (2200 − 2000) / 2000 × 100 = 10.
            var service = _helper.CriaServico(null, null, null, null, null);

            var result = Math.Round(service.CalcPercentApplied(novoValor, valorAntigo), 6);
            Assert.That(percentualEsperado, Is.EqualTo(result));
        }
        
        [Test]
        [TestCase(10, 50, -80)]
        [TestCase(80, 100, -20)]
        [TestCase(150, 165, -9.090909)]
        [TestCase(180, 190, -5.263158)]
        [TestCase(2000, 2200, -9.090909)]
        [TestCase(5000, 5500, -9.090909)]
        public void DeveCalcularPercentualAplicadoQuandoHouverDecrescimo(decimal novoValor, decimal valorAntigo, decimal percentualEsperado)
        {
            // Decreases give negative percentages relative to the old value: (150 − 165) / 165 ×
            // 100 = −9.090909…, and the same ratio recurs for 2000 against 2200 and 5000 against
            // 5500.
            var service = _helper.CriaServico(null, null, null, null, null);

            var result = Math.Round(service.CalcPercentApplied(novoValor, valorAntigo), 6);
            Assert.That(percentualEsperado, Is.EqualTo(result));
        }
        [Test]
        [TestCase(10, 10)]
        [TestCase(2000, 2000)]
        [TestCase(10000, 10000)]
        public void DeveRetornarZeroSeValorAntigoForIgualAoNovoValorAoCalcularPercentualAplicado(decimal novoValor, decimal valorAntigo)
        {
            var service = _helper.CriaServico(null, null, null, null, null);
            // Equal old and new values must give exactly 0, with no rounding applied before the
            // assert.
            var result = service.CalcPercentApplied(novoValor, valorAntigo);
            
            Assert.That(0, Is.EqualTo(result));
        }
        
        [Test]
        public void DeveRetornarZeroSeValorAntigoForZeroAoCalcularPercentualAplicado()
        {
            // An old value of 0 is expected to return 0 rather than divide by zero, even though
            // the new value is 2200.
            var valorAntigo = 0;
            var novoValor = 2200;
            var service = _helper.CriaServico(null, null, null, null, null);
            var result = service.CalcPercentApplied(novoValor, valorAntigo);
            
            Assert.That(0, Is.EqualTo(result));
        }

        // ValidReadjustmentPercent
        [Test]
        public void NaoDeveGerarErroAoValidarPercentualDeReajusteComValorDiferenteDeZero()
        {
            // A row with 20 percent passes validation, so a nonzero percentage is enough to avoid
            // the exception.
            var reajuste = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 2000, 
                readjustmentPercent: 20,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            var sut = _helper.CriaServico(null, null, null, null, null);

            Assert.DoesNotThrow(() => sut.ValidReadjustmentPercent(reajuste));
        }
        [Test]
        public void DeveGerarErroAoValidarPercentualDeReajusteComValorZero()
        {
            // The only change from the passing case is a percentage of 0, so the throw below comes
            // from that value alone.
            var reajuste = _helper.CriaReajusteDeDistribuicaoDeValorValido(
                referenceValue: 2000, 
                readjustmentPercent: 0,
                statusContract: ContractStatusEnum.Active,
                billingType: BillingTypeEnum.UnicoComFormula,
                calculationType: CalculationTypeEnum.ValorCadaPeriodo);
            var sut = _helper.CriaServico(null, null, null, null, null);
            
            // Again exactly System.Exception is required. The string is only the NUnit failure
            // message and does not check the exception's text.
            Assert.Throws<Exception>(() => sut.ValidReadjustmentPercent(reajuste), "Necessário informar percentual para linhas.");
        }
    }
}
