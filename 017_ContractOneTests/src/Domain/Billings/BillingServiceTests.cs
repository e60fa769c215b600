/*
 * Tests for BillingService, each run against strict Moq doubles of the SBO DI service, connected
 * user, billing repository, billing line service, transaction control and connected SAP company.
 * They pin how the service reads billings and waiting billings through the repository, and how it
 * passes Add and Update failures through. They cover how it builds a billing header and lines from
 * one or more measurement splits, and how it refuses to add lines for splits whose status forbids
 * billing. They also cover how FillLines swaps in lines from the line service and when
 * ChangeDocEntry blocks a document change. The shared constants, and the CriaRateio,
 * ConfiguraLinha and ConfiguraFaturamento helpers, feed known values in so each assertion can
 * trace a field from input to result.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Localizations;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.Exceptions;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.SboDiApi;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings
{
    [TestFixture]
    public partial class BillingServiceTests
    {
        /// <summary>
        /// Distinct integer codes let each assertion show which input reached which property of the
        /// result.
        /// </summary>
        private const int CodigoFaturamento            = 42;
        private const int CodigoRateio                 = 53;
        private const int CodigoSegundoRateio          = 54;
        private const int CodigoContrato               = 64;
        private const int CodigoEmpresa                = 75;
        private const int CodigoPedido                 = 86;
        private const int CodigoNotaOriginal           = 97;
        private const int CodigoNovaNota               = 108;
        private const int CodigoTransacao              = 119;
        /// <summary>
        /// SemPedido is zero and is used as a billing with no linked sales order, so only the
        /// status decides the outcome in the status-based ChangeDocEntry cases.
        /// </summary>
        private const int SemPedido                    = 0;
        /// <summary>
        /// A billing built by CreateDefaultBillingByMeasurementApportionment is expected to carry
        /// series zero, whatever split it comes from.
        /// </summary>
        private const int SeriePadrao                  = 0;
        private const int CodigoMotivoCancelamento     = 130;

        /// <summary>
        /// These strings are only set and read back by the Get test, apart from UsuarioConectado,
        /// which SetUp returns from the connected user so creation tests can check the UserName it
        /// stamps.
        /// </summary>
        private const string CodigoRepresentante       = "REPRESENTANTE";
        private const string NomeRepresentante         = "Representante de teste";
        private const string MoedaDocumento            = "USD";
        private const string MetodoPagamento           = "BOLETO";
        private const string Estado                    = "SP";
        private const string NumeroAlternativo         = "FATURA-EXTERNA";
        private const string Justificativa             = "Correção solicitada";
        private const string UsuarioConectado          = "usuario.teste";

        /// <summary>
        /// Passed straight through as the sequence code and expected unchanged in SequenceCode.
        /// </summary>
        private const short CodigoSequencia            = 2;
        private const int MesesAteVencimento           = 1;
        private const int HoraVencimento               = 12;

        /// <summary>
        /// Single-split figures: a total of 120, line discounts of 20 and a header discount of 10
        /// give an expected header percentage of 10.
        /// </summary>
        private static readonly decimal TotalDocumento               = 120m;
        private static readonly decimal DescontoLinhas               = 20m;
        private static readonly decimal DescontoCabecalho            = 10m;
        private static readonly decimal PercentualDesconto           = 10m;
        /// <summary>
        /// Second-split figures used by the grouping test, where the expected sums are 120 + 80 =
        /// 200, 20 + 10 = 30 and 10 + 5 = 15.
        /// </summary>
        private static readonly decimal TotalSegundoDocumento        = 80m;
        private static readonly decimal DescontoSegundasLinhas       = 10m;
        private static readonly decimal DescontoSegundoCabecalho     = 5m;
        private static readonly decimal TotalAgrupado                = 200m;
        private static readonly decimal DescontoLinhasAgrupado       = 30m;
        private static readonly decimal DescontoCabecalhoAgrupado    = 15m;
        /// <summary>
        /// Both expected percentages fit header discount over (total minus line discount) times
        /// 100: 10 / (120 − 20) gives 10, and 15 / (200 − 30) = 0.0882352… gives 8.8235 at four
        /// places.
        /// </summary>
        private static readonly decimal PercentualDescontoAgrupado   = 8.8235m;
        private static readonly DateTime DataServidor              = new(2026, 10, 06);
        /// <summary>
        /// Adding 12 hours gives the due date a time of day, so comparing the created billing's
        /// DueDate with Vencimento.Date shows the service keeps only the date part.
        /// </summary>
        private static readonly DateTime Vencimento                = DataServidor.AddMonths(MesesAteVencimento).AddHours(HoraVencimento);

        /// <summary>
        /// Assigned fresh in SetUp before every test, so no setup or recorded call carries over
        /// between tests.
        /// </summary>
        private Mock<ISboDiService> _sboDiService = null!;
        private Mock<IConnectedUser> _connectedUser = null!;
        private Mock<IBillingRepository> _repository = null!;
        private Mock<IBillingLineService> _lineService = null!;
        private Mock<ITransactionControl> _transactionControl = null!;
        private Mock<IConnectedSapCompany> _connectedCompany = null!;
        private BillingService _sut = null!;

        [SetUp]
        public void SetUp()
        {
            // Strict behaviour makes any call without a matching Setup throw, so a test passes
            // only if the service touches just the members that test configured.
            _sboDiService = new Mock<ISboDiService>(MockBehavior.Strict);
            _connectedUser = new Mock<IConnectedUser>(MockBehavior.Strict);
            _repository = new Mock<IBillingRepository>(MockBehavior.Strict);
            _lineService = new Mock<IBillingLineService>(MockBehavior.Strict);
            _transactionControl = new Mock<ITransactionControl>(MockBehavior.Strict);
            _connectedCompany = new Mock<IConnectedSapCompany>(MockBehavior.Strict);

            // The only setup shared by all tests: creating a billing reads the connected user's
            // name and stores it in UserName.
            _connectedUser
                .SetupGet(user => user.UserName)
                .Returns(UsuarioConectado);

            // The service receives the mock objects in this constructor order; every test calls it
            // through _sut.
            _sut = new BillingService(
                _sboDiService.Object,
                _connectedUser.Object,
                _repository.Object,
                _lineService.Object,
                _transactionControl.Object,
                _connectedCompany.Object);
        }

        [Test]
        public void Get_DeveRetornarFaturamento_QuandoCodigoExistir()
        {
            // Checks that Get hands back the repository's instance untouched, with header fields
            // and calculation parameters intact.
            BillingService sut = _sut;
            BillingCalcParams parametrosCalculo = new BillingCalcParams.BillingCalcParamsBuilder().Build();
            Billing faturamento = new Billing
            {
                Id = CodigoFaturamento,
                RepresentativeCode = CodigoRepresentante,
                RepresentativeName = NomeRepresentante,
                DocCurrency = MoedaDocumento,
                PaymentMethod = MetodoPagamento,
                State1 = Estado,
                AlternateNumber = NumeroAlternativo,
                BillCalcParams = parametrosCalculo,
                U_TX_Just = Justificativa,
                DefaultReasonIdToCancelInMemory = CodigoMotivoCancelamento
            };
            // Strict setup tied to this code; a lookup with any other code would throw a
            // MockException instead of returning.
            _repository
                .Setup(repository => repository.Get(CodigoFaturamento))
                .Returns(faturamento);

            Billing result = sut.Get(CodigoFaturamento);

            // SameAs proves the service returns the repository's own object rather than a copy;
            // the field checks below then confirm none of its values were altered.
            Assert.That(result, Is.SameAs(faturamento));
            Assert.That(result.RepresentativeCode, Is.EqualTo(CodigoRepresentante));
            Assert.That(result.RepresentativeName, Is.EqualTo(NomeRepresentante));
            Assert.That(result.DocCurrency, Is.EqualTo(MoedaDocumento));
            Assert.That(result.PaymentMethod, Is.EqualTo(MetodoPagamento));
            Assert.That(result.State1, Is.EqualTo(Estado));
            Assert.That(result.AlternateNumber, Is.EqualTo(NumeroAlternativo));
            Assert.That(result.BillCalcParams, Is.SameAs(parametrosCalculo));
            Assert.That(result.U_TX_Just, Is.EqualTo(Justificativa));
            Assert.That(result.DefaultReasonIdToCancelInMemory, Is.EqualTo(CodigoMotivoCancelamento));
            // Exactly one repository lookup per Get call.
            _repository.Verify(
                repository => repository.Get(CodigoFaturamento),
                Times.Once);
        }

        [Test]
        public void Get_DeveLancarExcecaoComCodigo_QuandoFaturamentoNaoExistir()
        {
            BillingService sut = _sut;
            // A null from the repository is the not-found case the service must turn into its own
            // exception.
            _repository
                .Setup(repository => repository.Get(CodigoFaturamento))
                .Returns((Billing?)null);
            // The expected text is built with the same i18n extension and code, so the assertion
            // checks both the localized wording and that the missing code appears in it.
            string mensagemEsperada = 
                "Fatura com código {0} não encontrada.".i18n(CodigoFaturamento);

            BillingNotFoundException result =
                Assert.Throws<BillingNotFoundException>(
                    () => sut.Get(CodigoFaturamento));

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
        }

        [TestCase(false)]
        [TestCase(true)]
        public void GetWaitingBilling_DeveRetornarListaDoRepositorio_QuandoConsultarCodigos(bool ehListaVazia)
        {
            BillingService sut = _sut;
            // Covers a populated and an empty array; in both cases the repository's list must come
            // back as the same instance, empty or not.
            int[] codigos = ehListaVazia ? [] : [CodigoFaturamento];
            List<Billing> faturamentos = ehListaVazia ? [] : [new()];

            _repository
                .Setup(repository => repository.GetWaitingBilling(codigos))
                .Returns(faturamentos);

            List<Billing> result = sut.GetWaitingBilling(codigos);

            Assert.That(result, Is.SameAs(faturamentos));
            _repository.Verify(
                repository => repository.GetWaitingBilling(codigos),
                Times.Once);
        }

        [Test]
        public void Add_DeveImpedirPersistenciaDasLinhas_QuandoRepositorioFalhar()
        {
            BillingService sut = _sut;
            Billing faturamento = new Billing
            {
                Lines = [new BillingLine()]
            };
            // The exact exception instance is kept so the test can show Add lets it propagate
            // unwrapped.
            InvalidOperationException falha = new("Falha ao persistir faturamento");
            _repository
                .Setup(repository => repository.Add(faturamento))
                .Throws(falha);

            InvalidOperationException result = Assert.Throws<InvalidOperationException>(
                () => sut.Add(faturamento));

            Assert.That(result, Is.SameAs(falha));
            // The billing holds one line, yet the line service must see no calls, so line
            // persistence cannot run once the header save fails.
            _lineService.VerifyNoOtherCalls();
        }

        [Test]
        public void Update_DevePersistirMesmoFaturamento_QuandoReceberFaturamento()
        {
            BillingService sut = _sut;
            Billing faturamento = new Billing { Id = CodigoFaturamento };
            // Update needs an explicit setup because the strict repository would otherwise throw
            // on the call.
            _repository.Setup(repository => repository.Update(faturamento));

            sut.Update(faturamento);
            int result = faturamento.Id;

            // The identifier must be left as it was after the update, and the line service must
            // not be used.
            Assert.That(result, Is.EqualTo(CodigoFaturamento));
            _repository.Verify(
                repository => repository.Update(faturamento),
                Times.Once);
            _lineService.VerifyNoOtherCalls();
        }

        [TestCase(false)]
        [TestCase(true)]
        public void CreateDefaultBillingByMeasurementApportionment_DeveMapearCabecalho_QuandoReceberRateio(bool ehEntregaFutura)
        {
            BillingService sut = _sut;
            // CriaRateio fills every header field the default billing should copy, so each
            // assertion below maps one split field to one billing field.
            MeasurementApportionment rateio = CriaRateio(CodigoRateio);

            Billing result = sut.CreateDefaultBillingByMeasurementApportionment(rateio, CodigoSequencia, ehEntregaFutura);

            Assert.That(result.MeasurementApportionmentId, Is.EqualTo(rateio.Id));
            Assert.That(result.SequenceCode, Is.EqualTo(CodigoSequencia));
            // The series is fixed at zero rather than taken from the split.
            Assert.That(result.Series, Is.EqualTo(SeriePadrao));
            Assert.That(result.CardCode, Is.EqualTo(rateio.CardCode));
            Assert.That(result.CardName, Is.EqualTo(rateio.CardName));
            Assert.That(result.CompanyId, Is.EqualTo(CodigoEmpresa));
            // The split's due date carries 12 hours; the billing is expected to hold only its date
            // part.
            Assert.That(result.DueDate, Is.EqualTo(Vencimento.Date));
            Assert.That(result.SalesOrderDocEntry, Is.EqualTo(CodigoPedido));
            Assert.That(result.ContractId, Is.EqualTo(CodigoContrato));
            Assert.That(result.Comments, Is.EqualTo(rateio.Comments));
            Assert.That(result.TransId, Is.EqualTo(CodigoTransacao));
            Assert.That(result.Account, Is.EqualTo(rateio.Account));
            // The future-delivery flag is copied from the argument, checked for both values by the
            // two test cases.
            Assert.That(result.FutureDeliveyInvoice, Is.EqualTo(ehEntregaFutura));
            // The default builder only maps the header; it creates no lines and never calls the
            // line service, which would throw here with no setup.
            Assert.That(result.Lines, Is.Empty);
        }

        [TestCase(false)]
        [TestCase(true)]
        public void CreateBillingByMsrApportionment_DeveCriarFaturamentoComLinha_QuandoReceberRateioUnico(bool ehEntregaFutura)
        {
            BillingService sut = _sut;
            MeasurementApportionment rateio = CriaRateio(CodigoRateio);
            // Registers the line the line service returns for this split, so the result can be
            // compared by reference.
            BillingLine linha = ConfiguraLinha(rateio);

            Billing result = sut.CreateBillingByMsrApportionment(rateio, CodigoSequencia, DataServidor, ehEntregaFutura);

            Assert.That(result.MeasurementApportionmentId, Is.EqualTo(CodigoRateio));
            Assert.That(result.Currency, Is.EqualTo(rateio.Currency));
            Assert.That(result.DocTotal, Is.EqualTo(TotalDocumento));
            Assert.That(result.DiscTotal, Is.EqualTo(DescontoLinhas));
            // With one split the totals are taken as given: 120, 20, 10, and a 10 percent header
            // discount.
            Assert.That(result.HeaderDisc, Is.EqualTo(DescontoCabecalho));
            Assert.That(result.HeaderDiscPerc, Is.EqualTo(PercentualDesconto));
            // Comes from the connected user mock configured in SetUp.
            Assert.That(result.UserName, Is.EqualTo(UsuarioConectado));
            Assert.That(result.DateAdd, Is.EqualTo(DataServidor));
            // A newly created billing starts in WaitingBilling status.
            Assert.That(result.BillingStatusEnum, Is.EqualTo(BillingStatusEnum.WaitingBilling));
            Assert.That(result.FutureDeliveyInvoice, Is.EqualTo(ehEntregaFutura));
            Assert.That(result.Lines, Is.EqualTo(new[] { linha }));
            // The date passed to the service is stamped on the returned line as well as on the
            // header.
            Assert.That(linha.DateAdd, Is.EqualTo(DataServidor));
            // Building the billing must not save it; the repository is never called.
            _repository.VerifyNoOtherCalls();
        }

        [Test]
        public void CreateBillingByMsrApportionment_DeveSomarTotaisEPreservarOrdem_QuandoReceberVariosRateios()
        {
            BillingService sut = _sut;
            MeasurementApportionment primeiroRateio = CriaRateio(CodigoRateio);
            MeasurementApportionment segundoRateio = CriaRateio(CodigoSegundoRateio);
            // Only the second split's totals and card code differ, so the sums and the header
            // source can be told apart.
            segundoRateio.DocTotal = TotalSegundoDocumento;
            segundoRateio.DiscTotal = DescontoSegundasLinhas;
            segundoRateio.HeaderDisc = DescontoSegundoCabecalho;
            // A different customer on the second split shows the header copies the first split,
            // not the last.
            segundoRateio.CardCode = "OUTRO_CLIENTE";
            BillingLine primeiraLinha = ConfiguraLinha(primeiroRateio);
            BillingLine segundaLinha = ConfiguraLinha(segundoRateio);
            MeasurementApportionment[] rateios = [primeiroRateio, segundoRateio];

            Billing result = sut.CreateBillingByMsrApportionment(rateios, CodigoSequencia, DataServidor, true);

            // Header identity comes from the first split, 53 here, not the second.
            Assert.That(result.MeasurementApportionmentId, Is.EqualTo(CodigoRateio));
            Assert.That(result.CardCode, Is.EqualTo(primeiroRateio.CardCode));
            // Totals are summed across splits: 200, 30 and 15, with the percentage recomputed as
            // 8.8235 rather than summed.
            Assert.That(result.DocTotal, Is.EqualTo(TotalAgrupado));
            Assert.That(result.DiscTotal, Is.EqualTo(DescontoLinhasAgrupado));
            Assert.That(result.HeaderDisc, Is.EqualTo(DescontoCabecalhoAgrupado));
            Assert.That(result.HeaderDiscPerc, Is.EqualTo(PercentualDescontoAgrupado));
            Assert.That(result.UserName, Is.EqualTo(UsuarioConectado));
            Assert.That(result.DateAdd, Is.EqualTo(DataServidor));
            Assert.That(result.BillingStatusEnum, Is.EqualTo(BillingStatusEnum.WaitingBilling));
            // Lines follow the order of the input array, one per split.
            Assert.That(result.Lines, Is.EqualTo(new[] { primeiraLinha, segundaLinha }));
            Assert.That(primeiraLinha.DateAdd, Is.EqualTo(DataServidor));
            Assert.That(segundaLinha.DateAdd, Is.EqualTo(DataServidor));
            // Each split must be turned into a line exactly once.
            _lineService.Verify(
                service => service.CreateBillingLineByMeasurementApportionment(primeiroRateio),
                Times.Once);
            _lineService.Verify(
                service => service.CreateBillingLineByMeasurementApportionment(segundoRateio),
                Times.Once);
            _repository.VerifyNoOtherCalls();
        }

        [Test]
        public void CreateBillingByMsrApportionment_DeveLancarExcecao_QuandoColecaoDeRateiosForVazia()
        {
            BillingService sut = _sut;
            // An empty array leaves no split to take the header from.
            MeasurementApportionment[] rateios = [];

            // The test pins that this input ends in a NullReferenceException.
            NullReferenceException result =
                Assert.Throws<NullReferenceException>(
                    () => sut.CreateBillingByMsrApportionment(
                        rateios,
                        CodigoSequencia,
                        DataServidor,
                        false));

            Assert.That(result, Is.Not.Null);
            // The exception must arise before any line is built or anything is saved.
            _lineService.VerifyNoOtherCalls();
            _repository.VerifyNoOtherCalls();
        }

        [Test]
        public void AddBillingLine_DevePreservarLinhas_QuandoColecaoDeRateiosForVazia()
        {
            BillingService sut = _sut;
            // An existing line must survive a call that adds nothing.
            BillingLine linhaExistente = new();
            Billing faturamento = new()
            {
                Lines = [linhaExistente]
            };

            // The empty collection expression is the split list; no split means no line-service
            // call, which the strict mock would reject.
            sut.AddBillingLine([], faturamento, DataServidor);
            List<BillingLine> result = faturamento.Lines;

            // The list still holds exactly the original line.
            Assert.That(result, Is.EqualTo(new[] { linhaExistente }));
            _lineService.VerifyNoOtherCalls();
        }

        [TestCase(MeasurementApportionmentStatusEnum.PaymentProvisioned)]
        [TestCase(MeasurementApportionmentStatusEnum.Canceled)]
        public void AddBillingLine_DeveInterromperProcessamento_QuandoRateioNaoPermitirFaturamento(MeasurementApportionmentStatusEnum status)
        {
            BillingService sut = _sut;
            Billing faturamento = new();
            MeasurementApportionment rateioInvalido = CriaRateio(CodigoRateio);
            // Overriding the BillingAllowed status is what makes this split refused.
            rateioInvalido.StatusEnum = status;
            // A valid split placed after the refused one shows that processing halts at the first
            // refusal.
            MeasurementApportionment proximoRateio = CriaRateio(CodigoSegundoRateio);
            // A line is still registered for the refused split because the test expects it to have
            // been appended before the exception surfaces.
            BillingLine linha = ConfiguraLinha(rateioInvalido);
            // Each refused status maps to its own exception: PaymentProvisioned to the
            // already-provisioned exception, Canceled to the not-allowed-to-bill exception.
            Type excecaoEsperada = status == MeasurementApportionmentStatusEnum.PaymentProvisioned
                ? typeof(MeasurementApportionmentAlreadyProvisionedException)
                : typeof(MeasurementApportionmentDoesNotAllowedToBillException);

            Exception result = Assert.Throws(
                excecaoEsperada,
                () => sut.AddBillingLine([rateioInvalido, proximoRateio], faturamento, DataServidor));

            Assert.That(result, Is.Not.Null);
            // The refused split's line is already in Lines when the exception escapes, so the
            // status check happens after that line is appended.
            Assert.That(faturamento.Lines, Is.EqualTo(new[] { linha }));
            // The later split never reaches the line service.
            _lineService.Verify(
                service => service.CreateBillingLineByMeasurementApportionment(proximoRateio),
                Times.Never);
            // Nothing is saved on the failing path.
            _repository.VerifyNoOtherCalls();
        }

        [TestCase(false)]
        [TestCase(true)]
        public void FillLines_DeveSubstituirLinhas_QuandoRepositorioRetornarLista(bool ehListaVazia)
        {
            BillingService sut = _sut;
            // The starting line must be replaced, not merged with the returned lines.
            Billing faturamento = new()
            {
                Id = CodigoFaturamento,
                Lines = [new BillingLine()]
            };
            // Both a populated and an empty list must replace the existing lines.
            List<BillingLine> linhas = ehListaVazia ? [] : [new()];

            _lineService
                .Setup(service => service.GetByBillingId(CodigoFaturamento))
                .Returns(linhas);

            sut.FillLines(faturamento);
            List<BillingLine> result = faturamento.Lines;

            // Lines becomes the line service's list instance itself; an empty result leaves the
            // billing with no lines.
            Assert.That(result, Is.SameAs(linhas));
            _lineService.Verify(
                service => service.GetByBillingId(CodigoFaturamento),
                Times.Once);
        }

        [TestCase(BillingStatusEnum.WaitingBilling)]
        [TestCase(BillingStatusEnum.None)]
        [TestCase(BillingStatusEnum.Canceled)]
        public void ChangeDocEntry_DeveImpedirAlteracao_QuandoStatusNaoForProvisionado(BillingStatusEnum status)
        {
            BillingService sut = _sut;
            // Every status other than PaymentProvisioned blocks the change; the order is zero so
            // only the status is under test.
            Billing faturamento = ConfiguraFaturamento(status, SemPedido);

            BillingCannotChangeDocEntryException result =
                Assert.Throws<BillingCannotChangeDocEntryException>(
                    () => sut.ChangeDocEntry(CodigoFaturamento, CodigoNovaNota));

            Assert.That(result, Is.Not.Null);
            // Shared check that the original document number stays and Update is never called.
            VerificaAlteracaoBloqueada(faturamento);
        }

        [Test]
        public void ChangeDocEntry_DeveImpedirAlteracao_QuandoPedidoEstiverVinculado()
        {
            BillingService sut = _sut;
            // Even a provisioned billing is blocked once a sales order is linked, with a different
            // exception from the status case.
            Billing faturamento = ConfiguraFaturamento(
                BillingStatusEnum.PaymentProvisioned,
                CodigoPedido);

            InvoiceModificationNotAllowedException result =
                Assert.Throws<InvoiceModificationNotAllowedException>(
                    () => sut.ChangeDocEntry(CodigoFaturamento, CodigoNovaNota));

            Assert.That(result, Is.Not.Null);
            VerificaAlteracaoBloqueada(faturamento);
        }

        /// <summary>
        /// Registers the billing the repository returns for CodigoFaturamento, so ChangeDocEntry
        /// loads this exact object and the test can inspect it after the call.
        /// </summary>
        private Billing ConfiguraFaturamento(BillingStatusEnum status, int pedido)
        {
            Billing faturamento = new()
            {
                Id = CodigoFaturamento,
                BillingStatusEnum = status,
                SalesOrderDocEntry = pedido,
                DocEntry = CodigoNotaOriginal
            };
            _repository
                .Setup(repository => repository.Get(CodigoFaturamento))
                .Returns(faturamento);

            return faturamento;
        }

        private BillingLine ConfiguraLinha(MeasurementApportionment rateio)
        {
            // The line carries its split's Id so a mix-up between splits would show in the
            // assertions.
            BillingLine linha = new()
            {
                MeasurementApportionmentId = rateio.Id
            };
            // Configures the strict line service to return this line when asked for the given
            // split; any split without such a setup makes the call throw.
            _lineService
                .Setup(service => service
                    .CreateBillingLineByMeasurementApportionment(rateio))
                .Returns(linha);

            return linha;
        }

        /// <summary>
        /// A blocked change leaves the invoice's original document number and never updates it.
        /// </summary>
        private void VerificaAlteracaoBloqueada(Billing faturamento)
        {
            Assert.That(faturamento.DocEntry, Is.EqualTo(CodigoNotaOriginal));
            // Update has no setup on the strict repository, so a call would throw inside the
            // service; Times.Never also records that it was not attempted.
            _repository.Verify(repository => repository.Update(It.IsAny<Billing>()), Times.Never);
        }

        /// <summary>
        /// Each split is built in the BillingAllowed status, so it is accepted for billing
        /// unless a test changes the status. Its totals match the single-split constants.
        /// </summary>
        private static MeasurementApportionment CriaRateio(int codigo)
        {
            // All splits share contract, company, customer, due date, sales order, transaction and
            // account, so the multi-split test changes only the second split's totals and card
            // code.
            return new()
            {
                Id = codigo,
                ContractId = CodigoContrato,
                CompanyId = CodigoEmpresa,
                CardCode = "CLIENTE",
                CardName = "Cliente de teste",
                DueDate = Vencimento,
                SalesOrderDocEntry = CodigoPedido,
                Comments = "Observação do faturamento",
                TransId = CodigoTransacao,
                Account = "CONTA_RECEITA",
                Currency = "BRL",
                DocTotal = TotalDocumento,
                DiscTotal = DescontoLinhas,
                HeaderDisc = DescontoCabecalho,
                StatusEnum = MeasurementApportionmentStatusEnum.BillingAllowed
            };
        }
    }
}
