/*
 * Tests AnalyticService against a strict Moq repository whose setups read mutable test fields, so
 * each test arranges data by changing those fields before calling GetAnalytics or
 * GetPendingContracts. The tests pin down the customer/provider percentage splits for counts and
 * balances with two-decimal rounding, the per-period summing of the financial series, how
 * cash-flow months are merged and ordered, and the copied filter used only for the financial
 * queries. They also cover rejection of an inverted financial period, pass-through of the pending
 * queue, and propagation of repository exceptions without wrapping.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Analytics;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using Moq;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace ContractOne.Tests.Domain.Analytics
{
    /// <summary>
    /// Both cultures are pinned for every test, so month labels formatted with "MMM/yyyy" on the
    /// expected side and in the service come out the same on any machine.
    /// </summary>
    [TestFixture]
    [SetCulture("pt-BR")]
    [SetUICulture("pt-BR")]
    public class AnalyticServiceTests
    {
        /// <summary>
        /// Contract counts used by ActiveContractCases; the pairs give exact quarters (3 and 1) and
        /// a repeating third (1 and 2).
        /// </summary>
        private const int NoContracts = 0;
        private const int SingleContract = 1;
        private const int TwoContracts = 2;
        private const int ThreeContracts = 3;
        private const int FiveContracts = 5;

        /// <summary>
        /// Balance pairs for ActiveBalanceCases: 300 and 100 split 75/25, and 1 and 2 give
        /// repeating thirds that must be rounded.
        /// </summary>
        private static readonly decimal NoBalance = 0m;
        private static readonly decimal SingleBalanceUnit = 1m;
        private static readonly decimal DoubleBalanceUnit = 2m;
        private static readonly decimal MinorityBalance = 100m;
        private static readonly decimal MajorityBalance = 300m;
        private static readonly decimal ExclusiveBalance = 500m;

        /// <summary>
        /// Expected shares on a 0 to 100 scale rounded to two decimals, e.g. 1/3 = 33.333… gives
        /// 33.33 and 2/3 = 66.666… gives 66.67.
        /// </summary>
        private static readonly decimal NoPercentage = 0m;
        private static readonly decimal FullPercentage = 100m;
        private static readonly decimal HalfPercentage = 50m;
        private static readonly decimal QuarterPercentage = 25m;
        private static readonly decimal ThreeQuartersPercentage = 75m;
        private static readonly decimal RoundedOneThirdPercentage = 33.33m;
        private static readonly decimal RoundedTwoThirdsPercentage = 66.67m;

        /// <summary>
        /// Each field below is returned by a repository setup through a lambda, so whatever a test
        /// assigns here is what the service receives.
        /// </summary>
        private Mock<IAnalyticRepository> _repository;
        private AnalyticService _sut;
        private AnalyticsFilter _filter;
        private SimpleKpi _active;
        private SimpleKpi _measurement;
        private SimpleKpi _readjustment;
        private SimpleKpi _expiring;
        private Dictionary<string, decimal> _contracted;
        private Dictionary<string, decimal> _billed;
        private Dictionary<string, decimal> _provider;
        private Dictionary<string, decimal> _provisioned;
        private List<PendingContractQueueItem> _pending;

        [SetUp]
        public void SetUp()
        {
            // Strict behaviour makes any repository member without a setup throw, so an unexpected
            // call by the service fails the test; VerifyNoOtherCalls in later tests relies on the
            // recorded invocations.
            _repository = new Mock<IAnalyticRepository>(MockBehavior.Strict);
            _sut = new AnalyticService(_repository.Object);
            // The filter spans all of 2026 with no financial dates set, so the financial queries
            // fall back to these dates.
            _filter = new AnalyticsFilter
            {
                DateBegin = new DateTime(2026, 1, 1),
                DateEnd = new DateTime(2026, 12, 31)
            }; _active = new SimpleKpi();
            // Fresh KPI objects and collections per test keep one test's mutations from leaking
            // into the next.
            _measurement = new SimpleKpi();
            _readjustment = new SimpleKpi();
            _expiring = new SimpleKpi();
            _contracted = new Dictionary<string, decimal>();
            _billed = new Dictionary<string, decimal>();
            _provider = new Dictionary<string, decimal>();
            _provisioned = new Dictionary<string, decimal>();
            _pending = new List<PendingContractQueueItem>();
            // Returns(() => field) is evaluated on each call, so a test can fill or replace the
            // fields after SetUp and the mock still returns the current object; It.IsAny also
            // matches the copied filter the service passes to the financial queries.
            _repository.Setup(r => r.GetActiveContractsCount(It.IsAny<AnalyticsFilter>())).Returns(() => _active);
            _repository.Setup(r => r.GetMeasurementPendingKpi(It.IsAny<AnalyticsFilter>())).Returns(() => _measurement);
            _repository.Setup(r => r.GetExpiredReadjustmentsCount(It.IsAny<AnalyticsFilter>())).Returns(() => _readjustment);
            _repository.Setup(r => r.GetContractsExpiringCount(It.IsAny<AnalyticsFilter>())).Returns(() => _expiring);
            _repository.Setup(r => r.GetContractedValueCustomer(It.IsAny<AnalyticsFilter>())).Returns(() => _contracted);
            _repository.Setup(r => r.GetBilledValueCustomer(It.IsAny<AnalyticsFilter>())).Returns(() => _billed);
            _repository.Setup(r => r.GetCurrentValueProvider(It.IsAny<AnalyticsFilter>())).Returns(() => _provider);
            _repository.Setup(r => r.GetProvisionedsValueProvider(It.IsAny<AnalyticsFilter>())).Returns(() => _provisioned);
            // The guarantee total is a fixed zero; a test that needs another value adds a setup
            // for _filter, and Moq uses the most recent matching setup.
            _repository.Setup(r => r.GetGuaranteeAmountTotal(It.IsAny<AnalyticsFilter>())).Returns(0m);
            _repository.Setup(r => r.GetPendingContracts(It.IsAny<AnalyticsFilter>())).Returns(() => _pending);
        }

        [Test]
        public void GetAnalytics_SemDados_RetornaIndicadoresZeradosEListasVazias()
        {
            // With every KPI empty and every collection empty, the service must produce zeros and
            // empty lists rather than fail.
            var result = _sut.GetAnalytics(_filter);

            // Assert.Multiple reports every failing assertion instead of stopping at the first
            // one.
            Assert.Multiple(() =>
            {
                Assert.That(result.CashFlow, Is.Empty);
                Assert.That(result.PendingContracts, Is.Empty);
                Assert.That(result.ClientRevenueKpi.Percentage, Is.Zero);
                Assert.That(result.SupplierProvisionKpi.Percentage, Is.Zero);
                Assert.That(result.ActiveBalanceKpi.Balance, Is.Zero);
                Assert.That(result.WithholdingOpenKpi.Value, Is.Zero);
                // Zero customer and provider counts must give zero percentages, not a division
                // error.
                foreach (var kpi in CountKpis(result))
                {
                    Assert.That(kpi.Count, Is.Zero);
                    Assert.That(kpi.CustomerPercentage, Is.Zero);
                    Assert.That(kpi.ProviderPercentage, Is.Zero);
                }
            });
        }

        /// <summary>
        /// Percentages are passed as strings because attribute arguments cannot be decimal. For 1
        /// and 6 the total is 7, so 1/7 = 14.2857… rounds to 14.29 and 6/7 = 85.714… rounds to
        /// 85.71.
        /// </summary>
        [TestCase(0, 0, "0", "0")]
        [TestCase(1, 0, "100", "0")]
        [TestCase(0, 7, "0", "100")]
        [TestCase(1, 1, "50", "50")]
        [TestCase(1, 2, "33.33", "66.67")]
        [TestCase(2, 1, "66.67", "33.33")]
        [TestCase(1, 6, "14.29", "85.71")]
        public void GetAnalytics_CalculaPercentuaisDosQuatroKpisPorContratos(
            int customers,
            int providers,
            string customerPercent,
            string providerPercent)
        {
            // All four count KPIs get the same counts, and the 99 preset percentages show that the
            // service overwrites whatever percentages the repository returned.
            foreach (var kpi in new[] { _active, _measurement, _readjustment, _expiring })
            {
                kpi.CustomerCount = customers;
                kpi.ProviderCount = providers;
                kpi.CustomerPercentage = 99m;
                kpi.ProviderPercentage = 99m;
            }

            var result = _sut.GetAnalytics(_filter);
            // Parsed with the invariant culture because pt-BR uses a comma as the decimal
            // separator and would misread "33.33".
            var expectedCustomer = decimal.Parse(customerPercent, CultureInfo.InvariantCulture);
            var expectedProvider = decimal.Parse(providerPercent, CultureInfo.InvariantCulture);

            Assert.Multiple(() =>
            {
                foreach (var kpi in CountKpis(result))
                {
                    Assert.That(kpi.CustomerPercentage, Is.EqualTo(expectedCustomer));
                    Assert.That(kpi.ProviderPercentage, Is.EqualTo(expectedProvider));
                }
                // The active KPI's total count is expected to be customers plus providers.
                Assert.That(result.ActiveContractsKpi.Count, Is.EqualTo(customers + providers));
            });
        }

        [Test]
        public void GetAnalytics_PreservaQuantidadeDeMedicoesValoresEDetalhes()
        {
            // Measurement has 1 customer and 3 providers, so the customer share is 1/4 = 25. Its
            // Detail is expected to be built by the service from a localized template with the
            // count 12, while the expiring Detail must pass through unchanged.
            _measurement.Count = 12;
            _measurement.Value = 1234.56m;
            _measurement.CustomerCount = 1;
            _measurement.ProviderCount = 3;
            _readjustment.Count = 9;
            _expiring.Count = 8;
            _expiring.Value = 900m;
            _expiring.Detail = "Detalhe do repositório";
            // This setup on the exact _filter instance overrides the It.IsAny one and matches,
            // because the guarantee query receives the original filter and not the financial copy.
            _repository.Setup(r => r.GetGuaranteeAmountTotal(_filter)).Returns(250.12m);

            var result = _sut.GetAnalytics(_filter);

            Assert.Multiple(() =>
            {
                Assert.That(result.MeasurementPendingKpi.Count, Is.EqualTo(12));
                Assert.That(result.MeasurementPendingKpi.Value, Is.EqualTo(1234.56m));
                Assert.That(result.MeasurementPendingKpi.CustomerPercentage, Is.EqualTo(25m));
                Assert.That(result.MeasurementPendingKpi.Detail, Is.EqualTo("{0} medições aguardando aprovação".i18n(12)));
                Assert.That(result.ReadjustmentExpiredKpi.Count, Is.EqualTo(9));
                Assert.That(result.ReadjustmentExpiredKpi.Detail, Is.EqualTo("não reajustados".i18n()));
                Assert.That(result.ContractsExpiringKpi.Count, Is.EqualTo(8));
                Assert.That(result.ContractsExpiringKpi.Value, Is.EqualTo(900m));
                Assert.That(result.ContractsExpiringKpi.Detail, Is.EqualTo(_expiring.Detail));
                Assert.That(result.WithholdingOpenKpi.Value, Is.EqualTo(250.12m));
            });
        }

        [Test]
        public void GetAnalytics_SomaOsPeriodosDosDoisKpisFinanceiros()
        {
            // Keys differ between series, yet each KPI sums all periods. Contracted 100 + 300 =
            // 400 against billed 100 gives 25%. Provider 200 + 400 = 600 against provisioned 300
            // gives 50%.
            _contracted.Add("01/2026", 100m);
            _contracted.Add("02/2026", 300m);
            _billed.Add("02/2026", 100m);
            _provider.Add("01/2026", 200m);
            _provider.Add("03/2026", 400m);
            _provisioned.Add("03/2026", 300m);

            var result = _sut.GetAnalytics(_filter);

            Assert.Multiple(() =>
            {
                Assert.That(result.ClientRevenueKpi.ContractedValue, Is.EqualTo(400m));
                Assert.That(result.ClientRevenueKpi.RealizedValue, Is.EqualTo(100m));
                Assert.That(result.ClientRevenueKpi.Percentage, Is.EqualTo(25));
                Assert.That(result.SupplierProvisionKpi.ContractedValue, Is.EqualTo(600m));
                Assert.That(result.SupplierProvisionKpi.RealizedValue, Is.EqualTo(300m));
                Assert.That(result.SupplierProvisionKpi.Percentage, Is.EqualTo(50));
            });
        }

        /// <summary>
        /// With None both financial pairs are queried once; Customer queries only the contracted
        /// and billed pair, and Provider only the current and provisioned pair.
        /// </summary>
        [TestCase(ContractTypeEnum.None, 1, 1)]
        [TestCase(ContractTypeEnum.Customer, 1, 0)]
        [TestCase(ContractTypeEnum.Provider, 0, 1)]
        public void GetAnalytics_ConsultaApenasOTipoFinanceiroSelecionado(
            ContractTypeEnum type,
            int customerCalls,
            int providerCalls)
        {

            // Only ContractType changes; the counts then show which dictionary queries the service
            // skips.
            _filter.ContractType = type;

            _sut.GetAnalytics(_filter);

            _repository.Verify(r => r.GetContractedValueCustomer(It.IsAny<AnalyticsFilter>()), Times.Exactly(customerCalls));
            _repository.Verify(r => r.GetBilledValueCustomer(It.IsAny<AnalyticsFilter>()), Times.Exactly(customerCalls));
            _repository.Verify(r => r.GetCurrentValueProvider(It.IsAny<AnalyticsFilter>()), Times.Exactly(providerCalls));
            _repository.Verify(r => r.GetProvisionedsValueProvider(It.IsAny<AnalyticsFilter>()), Times.Exactly(providerCalls));
        }

        [TestCase(false, false)]
        [TestCase(true, false)]
        [TestCase(false, true)]
        [TestCase(true, true)]
        public void GetAnalytics_IsolaPeriodoFinanceiroSemModificarFiltroOriginal(bool hasBegin, bool hasEnd)
        {
            // Non-date fields are set so the test can check that they are copied into the filter
            // the financial queries receive.
            _filter.BranchId = 7;
            _filter.ContractId = 42;
            _filter.ItemType = BillingTypeEnum.Measurement;
            _filter.DateBegin = new DateTime(2026, 1, 1, 10, 30, 0);
            _filter.DateEnd = new DateTime(2026, 12, 31, 20, 45, 0);

            // All four present/absent combinations of financial dates, with times of day, check
            // both the fallback to DateBegin/DateEnd and the truncation to midnight.
            _filter.FinancialDateBegin = hasBegin ? new DateTime(2026, 3, 1, 8, 0, 0) : (DateTime?)null;
            _filter.FinancialDateEnd = hasEnd ? new DateTime(2026, 9, 30, 18, 0, 0) : (DateTime?)null;
            // Captured before the call so the later assertions can show the service did not write
            // back into the caller's filter.
            var originalBegin = _filter.DateBegin;
            var originalEnd = _filter.DateEnd;

            _sut.GetAnalytics(_filter);

            // The financial queries are the four repository members returning Dictionary<string,
            // decimal>, picked out of the recorded invocations by return type.
            var financialCalls = _repository.Invocations
                .Where(i => i.Method.ReturnType == typeof(Dictionary<string, decimal>))
                .ToList();
            Assert.That(financialCalls, Has.Count.EqualTo(4));
            foreach (var call in financialCalls)
            {
                var actual = (AnalyticsFilter)call.Arguments[0];
                Assert.Multiple(() =>
                {
                    // Each financial call gets a different instance. Its dates are the financial
                    // date or the original date, truncated with .Date; for example, with no
                    // financial begin it is 2026-01-01 10:30, which becomes 2026-01-01 00:00.
                    Assert.That(actual, Is.Not.SameAs(_filter));
                    Assert.That(actual.DateBegin, Is.EqualTo((_filter.FinancialDateBegin ?? originalBegin).Date));
                    Assert.That(actual.DateEnd, Is.EqualTo((_filter.FinancialDateEnd ?? originalEnd).Date));
                    Assert.That(actual.BranchId, Is.EqualTo(7));
                    Assert.That(actual.ContractId, Is.EqualTo(42));
                    Assert.That(actual.ItemType, Is.EqualTo(BillingTypeEnum.Measurement));
                    Assert.That(actual.ContractType, Is.EqualTo(_filter.ContractType));
                });
            }
            // Every non-financial query must receive the caller's own filter instance.
            foreach (var call in _repository.Invocations.Except(financialCalls))
                Assert.That(call.Arguments[0], Is.SameAs(_filter));
            Assert.That(_filter.DateBegin, Is.EqualTo(originalBegin));
            Assert.That(_filter.DateEnd, Is.EqualTo(originalEnd));
        }

        [Test]
        public void GetAnalytics_PeriodoInvertido_RejeitaAntesDeConsultarRepositorio()
        {
            // A begin date after the end date must throw ArgumentException before any repository
            // call, which VerifyNoOtherCalls confirms.
            _filter.FinancialDateBegin = new DateTime(2026, 10, 1);
            _filter.FinancialDateEnd = new DateTime(2026, 9, 30);

            Assert.Throws<ArgumentException>(() => _sut.GetAnalytics(_filter));
            _repository.VerifyNoOtherCalls();
        }

        [Test]
        public void GetAnalytics_PeriodoDeUmDia_AceitaMesmoComHorasDiferentes()
        {
            // Same calendar day with the begin hour later than the end hour; the ordering check
            // must compare dates only, so this is accepted.
            _filter.FinancialDateBegin = new DateTime(2026, 3, 3, 20, 0, 0);
            _filter.FinancialDateEnd = new DateTime(2026, 3, 3, 8, 0, 0);

            Assert.DoesNotThrow(() => _sut.GetAnalytics(_filter));
        }

        [Test]
        public void GetAnalytics_FluxoDeCaixaUneMesesOrdenaAnosEPreencheAusenciasComZero()
        {
            // Forecast is contracted plus provider current, and Actual is billed plus provisioned,
            // with missing months counted as zero. Traced: 12/2025 gives 10/0, 01/2026 gives 0/12,
            // 02/2026 gives 30+7=37 and 4, 01/2027 gives 0/9. Ordering by key text would put
            // "01/2027" before "12/2025", so the expected chronological order shows that months
            // are sorted by date. The 2027 month lies outside the filter and is still kept.
            _contracted.Add("02/2026", 30m);
            _contracted.Add("12/2025", 10m);
            _billed.Add("01/2026", 12m);
            _provider.Add("02/2026", 7m);
            _provisioned.Add("02/2026", 4m);
            _provisioned.Add("01/2027", 9m);

            var points = _sut.GetAnalytics(_filter).CashFlow;

            Assert.Multiple(() =>
            {
                // Expected labels come from the same "MMM/yyyy" format under the pinned pt-BR
                // culture.
                Assert.That(points.Select(p => p.Month),
                    Is.EqualTo(new[]
                    {
                        new DateTime(2025, 12, 1),
                        new DateTime(2026, 1, 1),
                        new DateTime(2026, 2, 1),
                        new DateTime(2027, 1, 1)
                    }.Select(d => d.ToString("MMM/yyyy"))));
                Assert.That(points.Select(p => p.Forecast), Is.EqualTo(new[] { 10m, 0m, 37m, 0m }));
                Assert.That(points.Select(p => p.Actual), Is.EqualTo(new[] { 0m, 12m, 4m, 9m }));
            });
        }

        [Test]
        public void GetPendingContracts_RepassaFiltroERetornaItensSemAlterar()
        {
            // GetPendingContracts must forward _filter, return the repository's list instance
            // itself, and make no other repository call.
            _pending.Add(new PendingContractQueueItem { ContractNumber = "42", Value = 100m });

            Assert.That(_sut.GetPendingContracts(_filter), Is.SameAs(_pending));
            _repository.Verify(r => r.GetPendingContracts(_filter), Times.Once);
            _repository.VerifyNoOtherCalls();
        }

        [Test]
        public void GetAnalytics_PreservaDadosEOrdemDaFilaDePendencias()
        {
            // Two items with distinct field values; the result must keep their order and content,
            // including a zero-day, zero-value entry.
            var approval = new PendingContractQueueItem
            {
                ContractNumber = "CONTRATO-APROVACAO",
                Name = "Contrato aguardando aprovação",
                PendingType = "Aprovação",
                DaysStopped = 7,
                Value = 1250.50m
            };
            var measurement = new PendingContractQueueItem
            {
                ContractNumber = "CONTRATO-MEDICAO",
                Name = "Contrato aguardando medição",
                PendingType = "Medição",
                DaysStopped = 0,
                Value = 0m
            };
            _pending.Add(approval);
            _pending.Add(measurement);

            var result = _sut.GetAnalytics(_filter);

            Assert.Multiple(() =>
            {
                Assert.That(result.PendingContracts, Is.EqualTo(new[] { approval, measurement }));
                Assert.That(result.PendingContracts.First().ContractNumber, Is.EqualTo(approval.ContractNumber));
                Assert.That(result.PendingContracts.First().Name, Is.EqualTo(approval.Name));
                Assert.That(result.PendingContracts.First().PendingType, Is.EqualTo(approval.PendingType));
                Assert.That(result.PendingContracts.First().DaysStopped, Is.EqualTo(7));
                Assert.That(result.PendingContracts.First().Value, Is.EqualTo(1250.50m));
            });
            _repository.Verify(r => r.GetPendingContracts(_filter), Times.Once);
        }

        [TestCase(ContractTypeEnum.Customer)]
        [TestCase(ContractTypeEnum.Provider)]
        public void GetAnalytics_TipoSelecionadoLimitaKpisFinanceirosEFluxoDeCaixa(ContractTypeEnum type)
        {
            // Each series has an entry in 06/2026. With a type selected, the other side's KPI
            // stays at zero and the single cash-flow point holds only the selected side: Customer
            // gives 800/200, Provider gives 600/300.
            _filter.ContractType = type;
            _contracted.Add("06/2026", 800m);
            _billed.Add("06/2026", 200m);
            _provider.Add("06/2026", 600m);
            _provisioned.Add("06/2026", 300m);
            var customerSelected = type == ContractTypeEnum.Customer;
            var expectedForecast = customerSelected ? 800m : 600m;
            var expectedActual = customerSelected ? 200m : 300m;

            var result = _sut.GetAnalytics(_filter);
            var selectedKpi = customerSelected ? result.ClientRevenueKpi : result.SupplierProvisionKpi;
            var excludedKpi = customerSelected ? result.SupplierProvisionKpi : result.ClientRevenueKpi;

            Assert.Multiple(() =>
            {
                Assert.That(selectedKpi.ContractedValue, Is.EqualTo(expectedForecast));
                Assert.That(selectedKpi.RealizedValue, Is.EqualTo(expectedActual));
                Assert.That(excludedKpi.ContractedValue, Is.Zero);
                Assert.That(excludedKpi.RealizedValue, Is.Zero);
                Assert.That(excludedKpi.Percentage, Is.Zero);
                Assert.That(result.CashFlow.Single().Forecast, Is.EqualTo(expectedForecast));
                Assert.That(result.CashFlow.Single().Actual, Is.EqualTo(expectedActual));
            });
        }

        [Test]
        public void GetAnalytics_MesCompartilhadoConsolidaAsQuatroSeriesEmUmPonto()
        {
            // All four series in one month collapse into one point: 800 + 600 = 1400 forecast and
            // 200 + 300 = 500 actual. The dictionaries returned by the mock must be left
            // unmodified.
            _contracted.Add("06/2026", 800m);
            _billed.Add("06/2026", 200m);
            _provider.Add("06/2026", 600m);
            _provisioned.Add("06/2026", 300m);

            var point = _sut.GetAnalytics(_filter).CashFlow.Single();

            Assert.Multiple(() =>
            {
                Assert.That(point.Forecast, Is.EqualTo(1400m));   // contracted + current
                Assert.That(point.Actual, Is.EqualTo(500m));      // billed + provisioned
                Assert.That(_contracted["06/2026"], Is.EqualTo(800m));
                Assert.That(_billed["06/2026"], Is.EqualTo(200m));
                Assert.That(_provider["06/2026"], Is.EqualTo(600m));
                Assert.That(_provisioned["06/2026"], Is.EqualTo(300m));
            });
        }

        [Test]
        public void GetAnalytics_NovaConsultaRecalculaPercentuaisSemReutilizarResultadoAnterior()
        {
            // The first call gives 1 of 2, which is 50%. After the customer count drops to 0, a
            // second call must compute 0 and 100 afresh with a Count of 1, rather than reuse the
            // earlier percentages.
            _active.CustomerCount = 1;
            _active.ProviderCount = 1;
            var firstPercentage = _sut.GetAnalytics(_filter).ActiveContractsKpi.CustomerPercentage;

            _active.CustomerCount = 0;
            var result = _sut.GetAnalytics(_filter).ActiveContractsKpi;

            Assert.Multiple(() =>
            {
                Assert.That(firstPercentage, Is.EqualTo(HalfPercentage));
                Assert.That(result.Count, Is.EqualTo(SingleContract));
                Assert.That(result.CustomerPercentage, Is.EqualTo(NoPercentage));
                Assert.That(result.ProviderPercentage, Is.EqualTo(FullPercentage));
            });
        }

        [Test]
        public void GetPendingContracts_PropagaFalhaDoRepositorio()
        {
            // The same exception instance must surface, unwrapped, after exactly one repository
            // call.
            var error = new InvalidOperationException("Falha ao consultar pendências");
            _repository.Setup(r => r.GetPendingContracts(_filter)).Throws(error);

            var actual = Assert.Throws<InvalidOperationException>(() => _sut.GetPendingContracts(_filter));

            Assert.That(actual, Is.SameAs(error));
            _repository.Verify(r => r.GetPendingContracts(_filter), Times.Once);
            _repository.VerifyNoOtherCalls();
        }

        [Test]
        public void GetAnalytics_PropagaFalhaDaConsultaSemRetornarPainelParcial()
        {
            var error = new InvalidOperationException("Falha de consulta");
            // The billed query fails. GetAnalytics must rethrow that instance and never reach the
            // pending-queue query, so no partial dashboard is built.
            _repository.Setup(r => r.GetBilledValueCustomer(It.IsAny<AnalyticsFilter>())).Throws(error);

            Assert.That(Assert.Throws<InvalidOperationException>(() => _sut.GetAnalytics(_filter)),
                Is.SameAs(error));
            _repository.Verify(r => r.GetPendingContracts(It.IsAny<AnalyticsFilter>()), Times.Never);
        }

        [TestCaseSource(nameof(ActiveBalanceCases))]
        public void GetAnalytics_CalculatesActiveBalancesIndependentlyOfCounts(
            decimal customerBalance,
            decimal providerBalance,
            decimal customerPercentage,
            decimal providerPercentage)
        {
            var expectedBalance = customerBalance + providerBalance;
            // Counts of 1 and 1 fix the count split at 50/50, while the balance split follows the
            // balances, proving the two are computed separately. For 300 and 100 the total is 400,
            // giving 75 and 25; Balance and Value both equal the sum.
            _repository.Setup(x => x.GetActiveContractsCount(_filter)).Returns(new SimpleKpi
            {
                CustomerCount = SingleContract,
                ProviderCount = SingleContract,
                CustomerBalance = customerBalance,
                ProviderBalance = providerBalance
            });

            var analytics = _sut.GetAnalytics(_filter);
            var kpi = analytics.ActiveBalanceKpi;

            Assert.Multiple(() =>
            {
                Assert.That(kpi.Balance, Is.EqualTo(expectedBalance));
                Assert.That(kpi.Value, Is.EqualTo(expectedBalance));
                Assert.That(kpi.CustomerBalance, Is.EqualTo(customerBalance));
                Assert.That(kpi.ProviderBalance, Is.EqualTo(providerBalance));
                Assert.That(kpi.CustomerPercentage, Is.EqualTo(customerPercentage));
                Assert.That(kpi.ProviderPercentage, Is.EqualTo(providerPercentage));
                Assert.That(analytics.ActiveContractsKpi.CustomerPercentage, Is.EqualTo(HalfPercentage));
                Assert.That(analytics.ActiveContractsKpi.ProviderPercentage, Is.EqualTo(HalfPercentage));
            });
            _repository.Verify(x => x.GetActiveContractsCount(_filter), Times.Once);
        }

        [TestCaseSource(nameof(ActiveContractCases))]
        public void GetAnalytics_CalculatesActiveContractTotalAndPercentages(
            int customerCount,
            int providerCount,
            decimal customerPercentage,
            decimal providerPercentage)
        {
            var expectedContractCount = customerCount + providerCount;
            // Overrides the field-based setup for this filter with counts from the case source;
            // the total and both shares come from these counts.
            _repository.Setup(x => x.GetActiveContractsCount(_filter)).Returns(new SimpleKpi
            {
                CustomerCount = customerCount,
                ProviderCount = providerCount
            });

            var kpi = _sut.GetAnalytics(_filter).ActiveContractsKpi;

            Assert.Multiple(() =>
            {
                Assert.That(kpi.Count, Is.EqualTo(expectedContractCount));
                Assert.That(kpi.CustomerCount, Is.EqualTo(customerCount));
                Assert.That(kpi.ProviderCount, Is.EqualTo(providerCount));
                Assert.That(kpi.CustomerPercentage, Is.EqualTo(customerPercentage));
                Assert.That(kpi.ProviderPercentage, Is.EqualTo(providerPercentage));
            });
            _repository.Verify(x => x.GetActiveContractsCount(_filter), Times.Once);
        }

        /// <summary>
        /// The four count-based KPIs share one percentage rule, so assertions loop over them
        /// together.
        /// </summary>
        private static IEnumerable<SimpleKpi> CountKpis(Analytic analytic) => new[]
            {
                analytic.ActiveContractsKpi,
                analytic.MeasurementPendingKpi,
                analytic.ReadjustmentExpiredKpi,
                analytic.ContractsExpiringKpi
            };

        /// <summary>
        /// SetName gives each case its own test name in the runner; the cases cover empty,
        /// proportional, rounded and single-sided balances.
        /// </summary>
        private static IEnumerable<TestCaseData> ActiveBalanceCases()
        {
            yield return new TestCaseData(NoBalance, NoBalance, NoPercentage, NoPercentage)
                .SetName("SaldoAtivo_SemSaldo_PercentuaisZerados");
            yield return new TestCaseData(MajorityBalance, MinorityBalance, ThreeQuartersPercentage, QuarterPercentage)
                .SetName("SaldoAtivo_SaldosDiferentes_PercentuaisProporcionais");
            yield return new TestCaseData(SingleBalanceUnit, DoubleBalanceUnit, RoundedOneThirdPercentage, RoundedTwoThirdsPercentage)
                .SetName("SaldoAtivo_FracaoPeriodica_PercentuaisArredondados");
            yield return new TestCaseData(ExclusiveBalance, NoBalance, FullPercentage, NoPercentage)
                .SetName("SaldoAtivo_ApenasClientes_PercentualIntegral");
            yield return new TestCaseData(NoBalance, ExclusiveBalance, NoPercentage, FullPercentage)
                .SetName("SaldoAtivo_ApenasFornecedores_PercentualIntegral");
        }

        /// <summary>
        /// 3 and 1 give 75/25, 1 and 2 give 33.33/66.67, and one side at 5 with the other at 0
        /// gives 100/0.
        /// </summary>
        private static IEnumerable<TestCaseData> ActiveContractCases()
        {
            yield return new TestCaseData(NoContracts, NoContracts, NoPercentage, NoPercentage)
                .SetName("ContratosAtivos_SemContratos_PercentuaisZerados");
            yield return new TestCaseData(ThreeContracts, SingleContract, ThreeQuartersPercentage, QuarterPercentage)
                .SetName("ContratosAtivos_QuantidadesDiferentes_PercentuaisProporcionais");
            yield return new TestCaseData(SingleContract, TwoContracts, RoundedOneThirdPercentage, RoundedTwoThirdsPercentage)
                .SetName("ContratosAtivos_FracaoPeriodica_PercentuaisArredondados");
            yield return new TestCaseData(FiveContracts, NoContracts, FullPercentage, NoPercentage)
                .SetName("ContratosAtivos_ApenasClientes_PercentualIntegral");
            yield return new TestCaseData(NoContracts, FiveContracts, NoPercentage, FullPercentage)
                .SetName("ContratosAtivos_ApenasFornecedores_PercentualIntegral");
        }

        /// <summary>
        /// Each expected value equals the year difference times 12 plus the month difference, with
        /// days not counted. For Nov 2025 to Feb 2026 that is 12 + (2 − 11) = 3, and Jan 15 to Jan
        /// 20 gives 0.
        /// </summary>
        [TestCase("2026-01-15", "2026-01-20", 0)]
        [TestCase("2026-01-15", "2026-04-15", 3)]
        [TestCase("2025-11-01", "2026-02-01", 3)]
        public void GetTotalMonths_DeveCalcularAQuantidadeDeMesesEntreAsDatas_QuandoInvocadoPorReflection(
            string dataInicio, string dataFim, int esperado)
        {
            // Arrange
            var sut = new AnalyticService(_repository.Object);
            var filtro = new AnalyticsFilter
            {
                DateBegin = DateTime.Parse(dataInicio),
                DateEnd = DateTime.Parse(dataFim)
            };
            // GetTotalMonths is private, so it is located by name as an instance non-public
            // method. A rename or signature change makes GetMethod return null and the Invoke call
            // fail; the boxed result is unboxed to int.
            var metodo = typeof(AnalyticService).GetMethod("GetTotalMonths", BindingFlags.NonPublic | BindingFlags.Instance);
            // Act
            var resultado = (int)metodo.Invoke(sut, new object[] { filtro });

            // Assert
            Assert.That(resultado, Is.EqualTo(esperado));
        }
    }
}
