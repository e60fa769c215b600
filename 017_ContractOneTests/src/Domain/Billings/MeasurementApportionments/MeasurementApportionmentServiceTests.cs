/*
 * Unit tests for MeasurementApportionmentService, which builds the fixture from four mocks
 * (connected user, repository, line service, business-partner service) and checks the results or
 * the mock calls. The lookup tests pin down id deduplication, batches of 2000 and not-found
 * exceptions. The build tests give CreateMsrApportionmentToAllow and
 * FillMeasurementApportionmentToAllowGroup one fixed measurement, line, apportionment and contract
 * from the static factories at the bottom, then check totals, discounts, gross-up, quantity and
 * currency. Every test gets fresh mocks from Setup, so Verify counts never carry over between
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments
{
    [TestFixture]
    public class MeasurementApportionmentServiceTests
    {
        /// <summary>
        /// User name returned by the connected-user mock; tests expect it copied into UserName of
        /// each built apportionment.
        /// </summary>
        private const string UsuarioConectado = "manager";
        /// <summary>
        /// Card code of the contract and of the default apportionment partner; when the two match,
        /// tests expect the contract currency to be used.
        /// </summary>
        private const string ClienteDoContrato = "C0001";
        /// <summary>
        /// Contract currency; expected whenever the partner is the contract customer, with no
        /// partner lookup.
        /// </summary>
        private const string MoedaDoContrato = "R$";
        /// <summary>
        /// Server date passed into both builders; tests expect it copied unchanged into DateAdd.
        /// </summary>
        private static readonly DateTime DataDoServidor = new DateTime(2026, 10, 6);

        private Mock<IConnectedUser> _connectedUserMock;
        private Mock<IMeasurementApportionmentRepository> _repositoryMock;
        private Mock<IMeasurementApportionmentLineService> _lineServiceMock;
        private Mock<IBusinessPartnerService> _businessPartnerServiceMock;
        /// <summary>
        /// System under test; rebuilt in Setup before each test with the mock objects below.
        /// </summary>
        private MeasurementApportionmentService _sut;

        [SetUp]
        public void Setup()
        {
            // New mocks per test keep Setup calls and Verify counts from leaking between tests;
            // unconfigured members return defaults such as null.
            _connectedUserMock = new Mock<IConnectedUser>();
            _repositoryMock = new Mock<IMeasurementApportionmentRepository>();
            _lineServiceMock = new Mock<IMeasurementApportionmentLineService>();
            _businessPartnerServiceMock = new Mock<IBusinessPartnerService>();
            _connectedUserMock.SetupGet(u => u.UserName).Returns(UsuarioConectado);

            _sut = new MeasurementApportionmentService(
                _connectedUserMock.Object,
                _repositoryMock.Object,
                _lineServiceMock.Object,
                _businessPartnerServiceMock.Object
            );
        }

        [Test]
        public void Get_DeveRetornarRateioDaMedicao_QuandoRateioForEncontradoNoRepositorio()
        {
            var msrApportionment = new MeasurementApportionment { Id = 7 };
            // The service must return the exact instance from the repository, so SameAs is
            // asserted below.
            _repositoryMock.Setup(r => r.Get(7)).Returns(msrApportionment);

            var result = _sut.Get(7);

            Assert.That(result, Is.SameAs(msrApportionment));
        }

        [Test]
        public void Get_DeveLancarMeasurementApportionmentDontFoundException_QuandoRateioNaoForEncontradoNoRepositorio()
        {
            // A null from the repository is what the service treats as not found.
            _repositoryMock.Setup(r => r.Get(It.IsAny<int>()))
                .Returns((MeasurementApportionment)null);

            var result = Assert.Throws<MeasurementApportionmentDontFoundException>(() => _sut.Get(7));

            // The message is the localized template filled with the requested id, so it must match
            // the i18n output exactly.
            Assert.That(result.Message, Is.EqualTo("Rateio da medição [{0}] não encontrado.".i18n(7)));
        }

        [Test]
        public void GetByIds_DeveRetornarTodosOsRateios_QuandoTodosOsIdsForemEncontrados()
        {
            // The mock echoes one apportionment per id it receives, so the result shows which ids
            // the service sent.
            _repositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
                .Returns((IEnumerable<int> ids) => ids.Select(id => new MeasurementApportionment { Id = id }).ToList());

            var result = _sut.GetByIds(new[] { 1, 2, 3 });

            Assert.That(result.Select(m => m.Id), Is.EqualTo(new[] { 1, 2, 3 }));
        }

        [Test]
        public void GetByIds_DeveConsultarCadaIdUmaUnicaVez_QuandoListaDeIdsPossuirRepetidos()
        {
            var idsConsultados = new List<int>();

            // The callback records every id sent to the repository across all calls, which exposes
            // duplicates if the service does not remove them.
            _repositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
                .Callback<IEnumerable<int>>(ids => idsConsultados.AddRange(ids))
                .Returns((IEnumerable<int> ids) => ids.Select(id => new MeasurementApportionment { Id = id }).ToList());

            var result = _sut.GetByIds(new[] { 1, 1, 2, 2, 2 });

            // Input 1,1,2,2,2 must reach the repository as 1,2 only, in first-seen order, and the
            // result holds one entry per distinct id.
            Assert.That(idsConsultados, Is.EqualTo(new[] { 1, 2 }));
            Assert.That(result.Select(m => m.Id), Is.EqualTo(new[] { 1, 2 }));
        }

        [Test]
        public void GetByIds_DeveRetornarListaVazia_QuandoListaDeIdsForVazia()
        {
            _repositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
                .Returns(new List<MeasurementApportionment>());

            var result = _sut.GetByIds(Enumerable.Empty<int>());

            Assert.That(result, Is.Empty);
            // Even an empty id list still makes exactly one repository call; the service does not
            // short-circuit on empty input.
            _repositoryMock.Verify(r => r.GetByIds(It.IsAny<IEnumerable<int>>()), Times.Once);
        }

        [Test]
        public void GetByIds_DeveConsultarEmLotesDeDoisMilIds_QuandoQuantidadeDeIdsUltrapassarOLimiteDeParametros()
        {
            // 4001 ids is two full batches plus one, enough to show how the remainder is sent.
            var ids = Enumerable.Range(1, 4001).ToList();
            var tamanhoDosLotes = new List<int>();

            // Each call records its batch size, so the list below gives the batch sizes in call
            // order.
            _repositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
                .Callback<IEnumerable<int>>(lote => tamanhoDosLotes.Add(lote.Count()))
                .Returns((IEnumerable<int> lote) => lote.Select(id => new MeasurementApportionment { Id = id }).ToList());

            var result = _sut.GetByIds(ids);

            // 4001 ids split as 2000, 2000 and 1, and the results come back in the input order.
            Assert.That(tamanhoDosLotes, Is.EqualTo(new[] { 2000, 2000, 1 }));
            Assert.That(result.Select(m => m.Id), Is.EqualTo(ids));
        }

        [Test]
        public void GetByIds_DeveConsultarLoteFinalVazio_QuandoQuantidadeDeIdsForExatamenteOLimiteDeParametros()
        {
            // Exactly one full batch of 2000 ids.
            var ids = Enumerable.Range(1, 2000).ToList();
            var tamanhoDosLotes = new List<int>();

            _repositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
                .Callback<IEnumerable<int>>(lote => tamanhoDosLotes.Add(lote.Count()))
                .Returns((IEnumerable<int> lote) => lote.Select(id => new MeasurementApportionment { Id = id }).ToList());

            var result = _sut.GetByIds(ids);

            // At exactly 2000 ids the service still makes a second call with an empty batch,
            // giving sizes 2000 then 0; a change to the batching loop would alter this count.
            Assert.That(tamanhoDosLotes, Is.EqualTo(new[] { 2000, 0 }));
            Assert.That(result, Has.Count.EqualTo(2000));
        }

        [Test]
        public void GetByIds_DeveLancarMeasurementApportionmentsNotFoundException_QuandoAlgumIdNaoForEncontrado()
        {
            // Only id 1 comes back for a request of 1,2,3, so ids 2 and 3 are missing.
            _repositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
                .Returns(new List<MeasurementApportionment> { new MeasurementApportionment { Id = 1 } });

            var result = Assert.Throws<MeasurementApportionmentsNotFoundException>(() => _sut.GetByIds(new[] { 1, 2, 3 }));

            // The missing ids are joined with a comma and a space, in request order, into the
            // localized message.
            Assert.That(result.Message, Is.EqualTo("Os seguintes registros para faturamento não foram encontrados: {0}".i18n("2, 3")));
        }

        [Test]
        public void GetByBillingId_DeveRetornarRateiosDoFaturamento_QuandoInformadoCodigoDoFaturamento()
        {
            var msrApportionments = new List<MeasurementApportionment> { new MeasurementApportionment { Id = 1, BillingId = 50 } };
            _repositoryMock.Setup(r => r.GetByBillingId(50)).Returns(msrApportionments);

            var result = _sut.GetByBillingId(50);

            // The repository list is returned as is, not copied or filtered.
            Assert.That(result, Is.SameAs(msrApportionments));
        }

        [TestCase(true)]
        [TestCase(false)]
        public void ExistMeasurementApportionmentWaitingRelease_DeveRetornarResultadoDoRepositorio_QuandoConsultadaAMedicao(bool existe)
        {
            // The boolean is passed through unchanged for both test cases.
            _repositoryMock.Setup(r => r.ExistMeasurementApportionmentWaitingRelease(10)).Returns(existe);

            var result = _sut.ExistMeasurementApportionmentWaitingRelease(10);

            Assert.That(result, Is.EqualTo(existe));
        }

        [Test]
        public void Add_DeveAdicionarRateioNoRepositorio_QuandoInformadoRateio()
        {
            var msrApportionment = new MeasurementApportionment();

            _sut.Add(msrApportionment);

            // Add and Update just delegate to the repository with the same instance.
            _repositoryMock.Verify(r => r.Add(msrApportionment), Times.Once);
        }

        [Test]
        public void Update_DeveAtualizarRateioNoRepositorio_QuandoInformadoRateio()
        {
            var msrApportionment = new MeasurementApportionment();

            _sut.Update(msrApportionment);

            _repositoryMock.Verify(r => r.Update(msrApportionment), Times.Once);
        }

        [Test]
        public void FillLines_DevePreencherLinhasDoRateio_QuandoServicoDeLinhasRetornarLinhas()
        {
            var msrApportionment = new MeasurementApportionment { Id = 5 };
            var linhas = new List<MeasurementApportionmentLine> { new MeasurementApportionmentLine { Id = 1 } };
            // The line service is queried by the apportionment's Id (5), and its list is assigned
            // as Lines.
            _lineServiceMock.Setup(s => s.GetByMeasurementApportionmentId(5)).Returns(linhas);

            _sut.FillLines(msrApportionment);

            Assert.That(msrApportionment.Lines, Is.SameAs(linhas));
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DevePreencherDadosDaMedicaoDoRateioEDoContrato_QuandoRateioForCriado()
        {
            var linha = CriaLinhaDaMedicao();

            var result = CriaRateioParaLiberacao(linha);

            Assert.Multiple(() =>
            {
                // 2 is the installment sequence argument passed by the helper, not a value read
                // from the fixtures.
                Assert.That(result.InstallmentSequence, Is.EqualTo(2));
                Assert.That(result.DateAdd, Is.EqualTo(DataDoServidor));
                Assert.That(result.UserName, Is.EqualTo(UsuarioConectado));
                // MeasurementId 10, ContractId 20 and DueDate come from the measurement;
                // ContractLineId 21 and MeasurementLineId 11 come from the line.
                Assert.That(result.MeasurementId, Is.EqualTo(10));
                Assert.That(result.ContractLineId, Is.EqualTo(21));
                Assert.That(result.MeasurementLineId, Is.EqualTo(11));
                // Card code and name come from the apportionment, not from the measurement's own
                // partner.
                Assert.That(result.CardCode, Is.EqualTo(ClienteDoContrato));
                Assert.That(result.CardName, Is.EqualTo("Cliente do Rateio"));
                Assert.That(result.ContractId, Is.EqualTo(20));
                // CompanyId 3 comes from the apportionment.
                Assert.That(result.CompanyId, Is.EqualTo(3));
                Assert.That(result.DueDate, Is.EqualTo(new DateTime(2026, 11, 15)));
                // InstallmentId 30 is read from the measurement's InstallmetId field.
                Assert.That(result.InstallmentId, Is.EqualTo(30));
                Assert.That(result.TransId, Is.EqualTo(40));
                Assert.That(result.Account, Is.EqualTo("1.1.01"));
                // UsageId 9 comes from the apportionment's Usages.
                Assert.That(result.UsageId, Is.EqualTo(9));
                Assert.That(result.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Measurement));
                Assert.That(result.ItemCode, Is.EqualTo("ITEM01"));
                Assert.That(result.ItemName, Is.EqualTo("Item do Rateio"));
                Assert.That(result.PrjCode, Is.EqualTo("PRJ01"));
                Assert.That(result.WhsCode, Is.EqualTo("01"));
                Assert.That(result.Header, Is.EqualTo("Cabeçalho do contrato"));
                Assert.That(result.Footer, Is.EqualTo("Rodapé do contrato"));
                // A newly built apportionment is expected to be in the waiting-release state.
                Assert.That(result.IsWaitingRelease(), Is.True);
            });
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveCalcularTotaisPeloTotalDaMedicaoEAplicarDesconto_QuandoNaoConsiderarGarantidoNemGrossUp()
        {
            var linha = CriaLinhaDaMedicao();
            // A 10 percent installment discount on the line.
            linha.DiscPercentInstallment = 10m;

            var result = CriaRateioParaLiberacao(linha);

            Assert.Multiple(() =>
            {
                // DocTotal is line total times apportionment share: 1000 × 40% = 400; Quantity is
                // 400 / PriceUnit 50 = 8; discount is 10% of 400 = 40; ValueProvision is 400 − 40
                // = 360.
                Assert.That(result.DocTotal, Is.EqualTo(400m));
                Assert.That(result.PriceUnit, Is.EqualTo(50m));
                Assert.That(result.Quantity, Is.EqualTo(8m));
                Assert.That(result.DiscPercent, Is.EqualTo(10m));
                Assert.That(result.DiscTotal, Is.EqualTo(40m));
                Assert.That(result.ValueProvision, Is.EqualTo(360m));
                Assert.That(result.UseGrossUp, Is.False);
                Assert.That(result.GrossUpValue, Is.Zero);
            });
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveCalcularTotaisPeloValorAposGarantido_QuandoLinhaConsiderarGarantidoDoProprietarioNoPedido()
        {
            var linha = CriaLinhaDaMedicao();
            // With this flag set, the total after the owner's guaranteed value (2000) is used
            // instead of the measurement total (1000).
            linha.ConsiderGuaranteedOwnerValueInOrder = true;
            linha.TotalAfterGuaranteedOwnerValue = 2000m;

            var result = CriaRateioParaLiberacao(linha);

            Assert.Multiple(() =>
            {
                // 2000 × 40% = 800 for both DocTotal and ValueProvision, while PriceUnit is the
                // 2000 and Quantity is 800 / 2000 = 0.4.
                Assert.That(result.DocTotal, Is.EqualTo(800m));
                Assert.That(result.ValueProvision, Is.EqualTo(800m));
                Assert.That(result.PriceUnit, Is.EqualTo(2000m));
                Assert.That(result.Quantity, Is.EqualTo(0.4m));
            });
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveArredondarTotalEmSeisCasasDecimais_QuandoPercentualGerarDizima()
        {
            var linha = CriaLinhaDaMedicao();
            linha.MeasurementTotal = 100m;
            var rateio = CriaRateio();
            // 100 × 33.33333355% gives 33.33333355, which has more than six decimals.
            rateio.Percentage = 33.33333355M;

            var result = CriaRateioParaLiberacao(linha, rateio);

            // Rounding to six places turns 33.33333355 into 33.333334, since the dropped digits 55
            // round the last kept digit up.
            Assert.That(result.DocTotal, Is.EqualTo(33.333334m));
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveAplicarGrossUpSemPreencherDesconto_QuandoLinhaUtilizarGrossUp()
        {
            var linha = CriaLinhaDaMedicao();
            // Gross-up on the line: a line gross-up value of 100, a 11.11 percent rate, and also a
            // 10 percent discount.
            linha.UseGrossUp = true;
            linha.GrossUpValue = 100m;
            linha.GrossUpPercent = 11.11m;
            linha.DiscPercentInstallment = 10m;
            var rateio = CriaRateio();
            // A 50 percent share, so line amounts are halved: the gross-up value 100 becomes 50.
            rateio.Percentage = 50m;

            var result = CriaRateioParaLiberacao(linha, rateio);

            Assert.Multiple(() =>
            {
                // The expected provision before gross-up is 405, and DocTotal and ValueProvision
                // are 405 + 50 = 455.
                Assert.That(result.UseGrossUp, Is.True);
                Assert.That(result.GrossUpValue, Is.EqualTo(50m));
                Assert.That(result.GrossUpPercent, Is.EqualTo(11.11m));
                Assert.That(result.ValueProvisionBeforeGrossUp, Is.EqualTo(405m));
                Assert.That(result.DocTotal, Is.EqualTo(455m));
                Assert.That(result.ValueProvision, Is.EqualTo(455m));
                // With gross-up on, the discount fields stay zero even though the line has a
                // discount percentage.
                Assert.That(result.DiscPercent, Is.Zero);
                Assert.That(result.DiscTotal, Is.Zero);
            });
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveUsarNomeAlternativoDoItem_QuandoRateioPossuirNomeAlternativo()
        {
            var rateio = CriaRateio();
            rateio.AlternativeItemName = "Nome Alternativo";

            var result = CriaRateioParaLiberacao(CriaLinhaDaMedicao(), rateio);

            // A non-empty alternative item name replaces the apportionment's ItemName.
            Assert.That(result.ItemName, Is.EqualTo("Nome Alternativo"));
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveUsarQuantidadeUmEPrecoIgualAoTotal_QuandoFaturamentoForPorCalculo()
        {
            // Calculation billing type, with default settings.
            var linha = CriaLinhaDaMedicao(BillingTypeEnum.Calculation);

            var result = CriaRateioParaLiberacao(linha);

            // Quantity is forced to 1, so the unit price carries the whole document total.
            Assert.That(result.Quantity, Is.EqualTo(1m));
            Assert.That(result.PriceUnit, Is.EqualTo(result.DocTotal));
        }

        [TestCase(BillingTypeEnum.Installment)]
        [TestCase(BillingTypeEnum.Recurrence)]
        [TestCase(BillingTypeEnum.MeasuredInstallment)]
        public void CreateMsrApportionmentToAllow_DeveUsarQuantidadeUmEPrecoIgualAoTotal_QuandoFaturamentoParceladoNaoConsiderarQuantidadeCalculada(BillingTypeEnum tipoFaturamento)
        {
            var linha = CriaLinhaDaMedicao(tipoFaturamento);
            // With this setting off, installment, recurrence and measured-installment lines also
            // collapse to one unit.
            var configuracao = new Setting { ConsiderCalculatedQuantityWhenReleasing = false };

            var result = CriaRateioParaLiberacao(linha, configuracao: configuracao);

            Assert.That(result.Quantity, Is.EqualTo(1m));
            // One unit priced at the full 400 (1000 × 40%).
            Assert.That(result.PriceUnit, Is.EqualTo(400m));
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveManterQuantidadeCalculada_QuandoFaturamentoParceladoConsiderarQuantidadeCalculada()
        {
            var linha = CriaLinhaDaMedicao(BillingTypeEnum.Installment);
            // With the setting on, an installment line keeps the calculated quantity.
            var configuracao = new Setting { ConsiderCalculatedQuantityWhenReleasing = true };

            var result = CriaRateioParaLiberacao(linha, configuracao: configuracao);

            // Same as the measurement case: 400 / 50 = 8 units at 50.
            Assert.That(result.Quantity, Is.EqualTo(8m));
            Assert.That(result.PriceUnit, Is.EqualTo(50m));
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveUsarMoedaDoContrato_QuandoParceiroDoRateioForOClienteDoContrato()
        {
            // The apportionment's partner is the contract customer, so its own US$ currency is
            // ignored.
            var rateio = CriaRateio(ClienteDoContrato, "US$");

            var result = CriaRateioParaLiberacao(CriaLinhaDaMedicao(), rateio);

            Assert.That(result.Currency, Is.EqualTo(MoedaDoContrato));
            // No partner lookup is made when the contract currency applies.
            _businessPartnerServiceMock.Verify(s => s.GetBusinessPartnerDto(It.IsAny<string>()), Times.Never);
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveUsarMoedaDoParceiroDoRateio_QuandoParceiroForOutroEPossuirMoeda()
        {
            // A different partner with its own currency keeps that currency, again without a
            // lookup.
            var rateio = CriaRateio("C0002", "US$");

            var result = CriaRateioParaLiberacao(CriaLinhaDaMedicao(), rateio);

            Assert.That(result.Currency, Is.EqualTo("US$"));
            _businessPartnerServiceMock.Verify(s => s.GetBusinessPartnerDto(It.IsAny<string>()), Times.Never);
        }

        [Test]
        public void CreateMsrApportionmentToAllow_DeveBuscarMoedaNoCadastroDoParceiro_QuandoParceiroDoRateioNaoPossuirMoeda()
        {
            // A different partner with an empty currency on the apportionment's partner data.
            var rateio = CriaRateio("C0002", string.Empty);
            // The mocked partner record provides the currency when the apportionment's partner
            // data has none.
            _businessPartnerServiceMock.Setup(s => s.GetBusinessPartnerDto("C0002"))
                .Returns(new BusinessPartnerDto { CardCode = "C0002", Currency = "EUR" });

            var result = CriaRateioParaLiberacao(CriaLinhaDaMedicao(), rateio);

            Assert.That(result.Currency, Is.EqualTo("EUR"));
        }

        [Test]
        public void FillMeasurementApportionmentToAllowGroup_DevePreencherDadosDaMedicaoEDoContrato_QuandoRateioForPreenchido()
        {
            // Faturamento source, so no measurement header discount applies here.
            var medicao = CriaMedicao(MeasurementSourceEnum.Faturamento);

            var result = PreencheRateioParaLiberacaoAgrupada(medicao);

            Assert.Multiple(() =>
            {
                Assert.That(result.UserName, Is.EqualTo(UsuarioConectado));
                Assert.That(result.DateAdd, Is.EqualTo(DataDoServidor));
                // 3 is the installment sequence argument passed by the grouped helper.
                Assert.That(result.InstallmentSequence, Is.EqualTo(3));
                Assert.That(result.MeasurementId, Is.EqualTo(10));
                Assert.That(result.ContractId, Is.EqualTo(20));
                Assert.That(result.CompanyId, Is.EqualTo(3));
                Assert.That(result.DueDate, Is.EqualTo(new DateTime(2026, 11, 15)));
                Assert.That(result.TransId, Is.EqualTo(40));
                Assert.That(result.Account, Is.EqualTo("1.1.01"));
                Assert.That(result.Header, Is.EqualTo("Cabeçalho do contrato"));
                Assert.That(result.Footer, Is.EqualTo("Rodapé do contrato"));
            });
        }

        [Test]
        public void FillMeasurementApportionmentToAllowGroup_DeveAplicarDescontoDeCabecalhoDaMedicao_QuandoOrigemForMedicao()
        {
            var medicao = CriaMedicao(MeasurementSourceEnum.Medicao);
            // A provision of 500 before the header discount.
            var msrApportionment = new MeasurementApportionment { ValueProvision = 500m };

            var result = PreencheRateioParaLiberacaoAgrupada(medicao, msrApportionment: msrApportionment);

            Assert.Multiple(() =>
            {
                // The measurement's 5 percent and 25 are copied as the header discount, and
                // ValueProvision becomes 500 − 25 = 475; billing type is set to Measurement.
                Assert.That(result.HeaderDiscPerc, Is.EqualTo(5m));
                Assert.That(result.HeaderDisc, Is.EqualTo(25m));
                Assert.That(result.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Measurement));
                Assert.That(result.ValueProvision, Is.EqualTo(475m));
            });
        }

        [Test]
        public void FillMeasurementApportionmentToAllowGroup_NaoDeveAplicarDescontoDeCabecalhoDaMedicao_QuandoOrigemNaoForMedicao()
        {
            var medicao = CriaMedicao(MeasurementSourceEnum.Faturamento);
            // Pre-set values that a non-measurement source must leave alone.
            var msrApportionment = new MeasurementApportionment
            {
                ValueProvision = 500m,
                BillingTypeEnum = BillingTypeEnum.Installment
            };

            var result = PreencheRateioParaLiberacaoAgrupada(medicao, msrApportionment: msrApportionment);

            Assert.Multiple(() =>
            {
                // With a Faturamento source there is no header discount, and the Installment
                // billing type and the 500 provision stay as they were.
                Assert.That(result.HeaderDiscPerc, Is.Zero);
                Assert.That(result.HeaderDisc, Is.Zero);
                Assert.That(result.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Installment));
                Assert.That(result.ValueProvision, Is.EqualTo(500m));
            });
        }

        [Test]
        public void FillMeasurementApportionmentToAllowGroup_DeveGerarPedidoParaProprietarioComParceiroDaMedicao_QuandoGarantidoForDoProprietario()
        {
            var medicao = CriaMedicao(MeasurementSourceEnum.Medicao);
            // Owner guaranteed type, with the measurement partner set to the contract customer.
            medicao.GuaranteedTypeEnum = GuaranteedTypeEnum.Owner;
            medicao.CardCode = ClienteDoContrato;

            var result = PreencheRateioParaLiberacaoAgrupada(medicao);

            Assert.Multiple(() =>
            {
                // An order goes to the owner using the measurement's partner, and because that
                // partner is the contract customer the contract currency is used without a lookup.
                Assert.That(result.GenerateSalesOrderToOwner, Is.True);
                Assert.That(result.CardCode, Is.EqualTo(ClienteDoContrato));
                Assert.That(result.CardName, Is.EqualTo("Parceiro da Medição"));
                Assert.That(result.Currency, Is.EqualTo(MoedaDoContrato));
            });
            _businessPartnerServiceMock.Verify(s => s.GetBusinessPartnerDto(It.IsAny<string>()), Times.Never);
        }

        [Test]
        public void FillMeasurementApportionmentToAllowGroup_DeveGerarPedidoParaProprietarioEBuscarMoedaDoParceiro_QuandoOrigemDoParceiroForProprietario()
        {
            var medicao = CriaMedicao(MeasurementSourceEnum.Medicao);
            // The partner source is Owner while the measurement partner (C0099) stays different
            // from the contract customer.
            medicao.PartnerSourceEnum = PartnerSourceEnum.Owner;
            // The currency for C0099 must come from this lookup.
            _businessPartnerServiceMock.Setup(s => s.GetBusinessPartnerDto("C0099"))
                .Returns(new BusinessPartnerDto { CardCode = "C0099", Currency = "US$" });

            var result = PreencheRateioParaLiberacaoAgrupada(medicao);

            Assert.Multiple(() =>
            {
                // Owner order with the measurement partner, and the currency taken from the
                // looked-up record.
                Assert.That(result.GenerateSalesOrderToOwner, Is.True);
                Assert.That(result.CardCode, Is.EqualTo("C0099"));
                Assert.That(result.CardName, Is.EqualTo("Parceiro da Medição"));
                Assert.That(result.Currency, Is.EqualTo("US$"));
            });
        }

        [Test]
        public void FillMeasurementApportionmentToAllowGroup_DeveUsarParceiroDaMedicao_QuandoMedicaoUtilizarParceiroProprio()
        {
            var medicao = CriaMedicao(MeasurementSourceEnum.Medicao);
            // The measurement uses its own partner without any owner setting.
            medicao.UsePartnerFromMeasurement = true;
            _businessPartnerServiceMock.Setup(s => s.GetBusinessPartnerDto("C0099"))
                .Returns(new BusinessPartnerDto { CardCode = "C0099", Currency = "EUR" });

            var result = PreencheRateioParaLiberacaoAgrupada(medicao);

            Assert.Multiple(() =>
            {
                // No owner order, but the partner and looked-up currency still come from the
                // measurement.
                Assert.That(result.GenerateSalesOrderToOwner, Is.False);
                Assert.That(result.CardCode, Is.EqualTo("C0099"));
                Assert.That(result.CardName, Is.EqualTo("Parceiro da Medição"));
                Assert.That(result.Currency, Is.EqualTo("EUR"));
            });
        }

        [Test]
        public void FillMeasurementApportionmentToAllowGroup_DeveUsarParceiroDoRateio_QuandoMedicaoNaoUtilizarParceiroProprio()
        {
            var medicao = CriaMedicao(MeasurementSourceEnum.Medicao);
            // A non-contract partner with its own currency, and no measurement-partner flags set.
            var rateio = CriaRateio("C0002", "US$");

            var result = PreencheRateioParaLiberacaoAgrupada(medicao, rateio);

            Assert.Multiple(() =>
            {
                // With no owner or measurement-partner rule, the apportionment's partner and its
                // currency are used.
                Assert.That(result.GenerateSalesOrderToOwner, Is.False);
                Assert.That(result.CardCode, Is.EqualTo("C0002"));
                Assert.That(result.CardName, Is.EqualTo("Cliente do Rateio"));
                Assert.That(result.Currency, Is.EqualTo("US$"));
            });
        }

        [Test]
        public void UpdateToProvisionAllowedMeasurementApportionment_DeveAtualizarRateio_QuandoRepositorioAfetarRegistro()
        {
            var msrApportionment = new MeasurementApportionment { Id = 8 };
            // The repository returns the number of affected rows, here 1.
            _repositoryMock.Setup(r => r.UpdateToProvisionAllowedMeasurementApportionment(msrApportionment)).Returns(1);

            // The call is wrapped so the test can check that it does not throw and still verify
            // the repository call.
            TestDelegate acao = () => _sut.UpdateToProvisionAllowedMeasurementApportionment(msrApportionment);

            Assert.DoesNotThrow(acao);
            _repositoryMock.Verify(r => r.UpdateToProvisionAllowedMeasurementApportionment(msrApportionment), Times.Once);
        }

        [Test]
        public void UpdateToProvisionAllowedMeasurementApportionment_DeveLancarMeasurementApportionmentIsNotWaitingReleaseException_QuandoNenhumRegistroForAfetado()
        {
            var msrApportionment = new MeasurementApportionment { Id = 8 };
            // Zero affected rows means the record was not waiting for release.
            _repositoryMock.Setup(r => r.UpdateToProvisionAllowedMeasurementApportionment(msrApportionment)).Returns(0);

            var result = Assert.Throws<MeasurementApportionmentIsNotWaitingReleaseException>(
                () => _sut.UpdateToProvisionAllowedMeasurementApportionment(msrApportionment));

            // The message is filled with the apportionment Id (8).
            Assert.That(result.Message, Is.EqualTo("A pré-fatura com código {0} não está aguardando liberação para faturamento.".i18n(8)));
        }

        /// <summary>
        /// Builds through CreateMsrApportionmentToAllow using a Medicao-source measurement, a fresh
        /// contract, default apportionment and settings unless given, and installment sequence 2.
        /// </summary>
        private MeasurementApportionment CriaRateioParaLiberacao(
            MeasurementLine linha,
            Apportionment rateio = null,
            Setting configuracao = null)
        {
            return _sut.CreateMsrApportionmentToAllow(
                CriaMedicao(MeasurementSourceEnum.Medicao),
                linha,
                rateio ?? CriaRateio(),
                CriaContrato(),
                configuracao ?? new Setting(),
                2,
                DataDoServidor);
        }

        /// <summary>
        /// Fills a given or new apportionment through FillMeasurementApportionmentToAllowGroup and
        /// returns that same instance, since the method fills it in place.
        /// </summary>
        private MeasurementApportionment PreencheRateioParaLiberacaoAgrupada(
            Measurement medicao,
            Apportionment rateio = null,
            MeasurementApportionment msrApportionment = null)
        {
            // This local keeps the caller's instance when one is passed, so values set beforehand
            // (provision, billing type) reach the service.
            var msrApportioment = msrApportionment ?? new MeasurementApportionment();

            // Unlike the create call, the installment sequence (3) comes before the settings here.
            _sut.FillMeasurementApportionmentToAllowGroup(
                msrApportioment,
                medicao,
                rateio ?? CriaRateio(),
                CriaContrato(),
                3,
                new Setting(),
                DataDoServidor);

            return msrApportioment;
        }

        /// <summary>
        /// Measurement fixture: its partner C0099 differs from the contract customer, and it
        /// carries a 5 percent / 25 header discount used only when the source is Medicao.
        /// </summary>
        private static Measurement CriaMedicao(MeasurementSourceEnum origem = MeasurementSourceEnum.Medicao)
        {
            return new Measurement
            {
                Id = 10,
                ContractId = 20,
                DueDate = new DateTime(2026, 11, 15),
                InstallmetId = 30,
                TransId = 40,
                Account = "1.1.01",
                CardCode = "C0099",
                CardName = "Parceiro da Medição",
                DiscPrcnt = 5m,
                DiscTotal = 25m,
                SourceEnum = origem
            };
        }

        /// <summary>
        /// Line fixture with a total of 1000; billing type is the only variable, and other fields
        /// default unless a test sets them.
        /// </summary>
        private static MeasurementLine CriaLinhaDaMedicao(BillingTypeEnum tipoFaturamento = BillingTypeEnum.Measurement)
        {
            return new MeasurementLine
            {
                Id = 11,
                ContractLineId = 21,
                MeasurementTotal = 1000m,
                PrjCode = "PRJ01",
                BillingTypeEnum = tipoFaturamento
            };
        }

        /// <summary>
        /// Apportionment fixture: 40 percent share and unit price 50, which give the 400 total and
        /// 8 units in the tests above; currency is null unless given.
        /// </summary>
        private static Apportionment CriaRateio(string cardCode = ClienteDoContrato, string moedaDoParceiro = null)
        {
            return new Apportionment
            {
                CardCode = cardCode,
                CardName = "Cliente do Rateio",
                CompanyId = 3,
                Percentage = 40m,
                PriceUnit = 50m,
                Usages = 9,
                ItemCode = "ITEM01",
                ItemName = "Item do Rateio",
                WhsCode = "01",
                BusinessPartnerDto = new BusinessPartnerDto { CardCode = cardCode, Currency = moedaDoParceiro }
            };
        }

        /// <summary>
        /// Contract fixture whose card code and currency match the constants, so partner
        /// comparisons against the contract customer hold.
        /// </summary>
        private static Contract CriaContrato()
        {
            return new Contract
            {
                CardCode = ClienteDoContrato,
                Currency = MoedaDoContrato,
                Header = "Cabeçalho do contrato",
                Footer = "Rodapé do contrato"
            };
        }
    }
}
