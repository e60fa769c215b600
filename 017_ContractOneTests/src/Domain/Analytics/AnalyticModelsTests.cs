/*
 * Checks the analytics models: FinancialKpi's Percentage as realized over contracted times 100,
 * rounded to two places and zero when nothing is contracted; AnalyticsFilter's customer and
 * provider checks on ContractType; and SimpleKpi as a plain value holder. Each test builds a fresh
 * model with an object initializer, so cases share no state.
 */
namespace ContractOne.Tests.Domain.Analytics
{
    using ContractOne.Domain.Analytics;
    using ContractOne.Domain.Contracts;

    [TestFixture]
    public class AnalyticModelsTests
    {
        /// <summary>
        /// Decimal inputs keep cents exact. 12.5 / 50 * 100 gives 25, and a reversal of -12.5 gives
        /// -25 instead of being clamped at zero. 62.5 over 50 gives 125, so realized values above
        /// the contract are not capped.
        /// </summary>
        private static IEnumerable<TestCaseData> FinancialAdjustmentCases()
        {
            yield return new TestCaseData(50m, 12.5m, 25d)
                .SetName("Financeiro_ValoresFracionados_PreservaPrecisao");

            yield return new TestCaseData(50m, -12.5m, -25d)
                .SetName("Financeiro_Estorno_PreservaPercentualNegativo");

            yield return new TestCaseData(50m, 62.5m, 125d)
                .SetName("Financeiro_RealizadoSuperiorAoContratado_PreservaExcedente");
        }

        [TestCaseSource(nameof(FinancialAdjustmentCases))]
        public void FinancialKpi_CalculaPercentualComCentavosEAjustes(decimal contractedValue, decimal realizedValue, double expectedPercentage)
        {
            var kpi = new FinancialKpi
            {
                ContractedValue = contractedValue,
                RealizedValue = realizedValue
            };

            Assert.That(kpi.Percentage, Is.EqualTo(expectedPercentage));
        }

        /// <summary>
        /// A zero contracted value yields 0 instead of dividing by zero, even with 100 realized.
        /// The doubles are compared exactly, so 1/3 must come out as 33.33 and 2/3 as 66.67, which
        /// means Percentage is rounded to two places, not truncated.
        /// </summary>
        [TestCase(0, 0, 0)]
        [TestCase(0, 100, 0)]
        [TestCase(100, 0, 0)]
        [TestCase(100, 25, 25)]
        [TestCase(100, 100, 100)]
        [TestCase(100, 150, 150)]
        [TestCase(3, 1, 33.33)]
        [TestCase(3, 2, 66.67)]
        public void FinancialKpi_CalculaPercentualSemDivisaoPorZero(int contracted, int realized, double expected)
        {
            var kpi = new FinancialKpi
            {
                ContractedValue = contracted,
                RealizedValue = realized
            };

            Assert.That(kpi.Percentage, Is.EqualTo(expected));
        }

        [Test]
        public void FinancialKpi_RecalculaAoAlterarValores()
        {
            var kpi = new FinancialKpi { ContractedValue = 200m, RealizedValue = 50m };
            Assert.That(kpi.Percentage, Is.EqualTo(25));

            // Percentage must follow each later assignment, so it cannot be fixed when the
            // initializer runs: 100 / 200 gives 50, and then a zero contracted value falls back to
            // 0.
            kpi.RealizedValue = 100m;
            Assert.That(kpi.Percentage, Is.EqualTo(50));

            kpi.ContractedValue = 0m;
            Assert.That(kpi.Percentage, Is.Zero);
        }

        /// <summary>
        /// None sets neither flag, and Customer and Provider each set only their own.
        /// </summary>
        [TestCase(ContractTypeEnum.None, false, false)]
        [TestCase(ContractTypeEnum.Customer, true, false)]
        [TestCase(ContractTypeEnum.Provider, false, true)]
        public void AnalyticsFilter_IdentificaTipoSelecionado(ContractTypeEnum type, bool customer, bool provider)
        {
            var filter = new AnalyticsFilter { ContractType = type };

            Assert.Multiple(() =>
            {
                Assert.That(filter.IsContractTypeCustomer(), Is.EqualTo(customer));
                Assert.That(filter.IsContractTypeProvider(), Is.EqualTo(provider));
            });
        }

        [Test]
        public void SimpleKpi_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
        {
            var kpi = new SimpleKpi { CustomerValue = 100m, ProviderValue = 200m };
            Assert.Multiple(() =>
            {
                Assert.That(kpi.CustomerValue, Is.EqualTo(100m));
                Assert.That(kpi.ProviderValue, Is.EqualTo(200m));
            });
        }
    }
}
