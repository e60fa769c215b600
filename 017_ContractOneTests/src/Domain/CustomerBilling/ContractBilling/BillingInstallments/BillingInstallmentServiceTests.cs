/*
 * Tests BillingInstallmentService, which routes documents to bill between a simple billing service
 * and a group billing service according to two settings flags. Settings come from a mocked
 * ISettingService.Get, and both services answer an empty response by default.
 * GroupInvoiceByCustomer off sends everything to the simple service. On, with
 * ConsiderParameterReleaseInstallment off, it sends everything to the group service. With both on,
 * the documents are split per customer by release type. An empty input gives an empty result with
 * neither service called. BillByBusinessParam is tested directly for that per-customer split, with
 * no setting configured.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingInstallmentParams;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Settings;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.Helpers;

using Moq;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    [TestFixture]
    public class BillingInstallmentServiceTests
    {
        private Mock<IBillingInstallmentSimpleService> _billingSimpleServiceMock;
        private Mock<IBillingInstallmentGroupService> _billingGroupServiceMock;
        private Mock<ISettingService> _settingServiceMock;
        /// <summary>
        /// The helper builds DocumentToBillDto instances released either simply or grouped,
        /// optionally for a given code.
        /// </summary>
        private DocumentToBillDtoHelper _helper;

        [SetUp]
        public void Setup()
        {
            _billingSimpleServiceMock = new Mock<IBillingInstallmentSimpleService>();
            _billingGroupServiceMock = new Mock<IBillingInstallmentGroupService>();
            _settingServiceMock = new Mock<ISettingService>();
            _helper = new DocumentToBillDtoHelper();
            // Either service answers an empty response unless a test sets its own, as the service
            // adds each one's results to its response.
            _billingSimpleServiceMock
                .Setup(s => s.Bill(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToBillDto>>(), It.IsAny<bool>()))
                .ReturnsAsync(new ContractOneResultResponse());
            _billingGroupServiceMock
                .Setup(s => s.Bill(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToBillDto>>(), It.IsAny<bool>()))
                .ReturnsAsync(new ContractOneResultResponse());
        }

        private BillingInstallmentService CriaSut() =>
            new(_billingSimpleServiceMock.Object, _billingGroupServiceMock.Object, _settingServiceMock.Object);

        /// <summary>
        /// Both flags default to false, which is the simple-only routing.
        /// </summary>
        private Setting CriaSetting(bool groupInvoiceByCustomer = false, bool considerParameterReleaseInstallment = false) =>
            new()
            {
                GroupInvoiceByCustomer = groupInvoiceByCustomer,
                ConsiderParameterReleaseInstallment = considerParameterReleaseInstallment
            };

        [Test]
        public async Task Bill_DeveRetornarRespostaVaziaQuandoNaoHaDocumentos()
        {
            _settingServiceMock.Setup(s => s.Get()).Returns(CriaSetting());

            var sut = CriaSut();

            // An empty collection expression is the input; the second argument is left null in
            // every call to Bill here.
            var resultado = await sut.Bill([], null);

            // result is the response's collection, and it must be empty, not null, when nothing
            // was billed.
            Assert.That(resultado.result, Is.Empty);
        }

        [Test]
        public async Task Bill_NaoDeveChamarNenhumServicoQuandoListaVazia()
        {
            _settingServiceMock.Setup(s => s.Get()).Returns(CriaSetting());

            var sut = CriaSut();

            await sut.Bill([], null);

            // Neither service may be called for an empty input, even for an empty batch.
            _billingSimpleServiceMock.Verify(
                s => s.Bill(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToBillDto>>(), It.IsAny<bool>()),
                Times.Never);
            _billingGroupServiceMock.Verify(
                s => s.Bill(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToBillDto>>(), It.IsAny<bool>()),
                Times.Never);
        }

        [Test]
        public async Task Bill_DeveChamarServicoSimpleQuandoGroupInvoiceByCustomerForFalso()
        {
            var setting = CriaSetting(groupInvoiceByCustomer: false);
            _settingServiceMock.Setup(s => s.Get()).Returns(setting);

            var documento = _helper.CriaDocumentoToBillDtoSimples();

            // The matcher requires exactly this one document, and false as the third argument.
            _billingSimpleServiceMock
                .Setup(s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(new[] { documento })), false))
                .ReturnsAsync(new ContractOneResultResponse());

            var sut = CriaSut();

            await sut.Bill([documento], null);

            // Passes only if the service forwards the caller's single document unchanged, in a
            // single call.
            _billingSimpleServiceMock.Verify(
                s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(new[] { documento })), false),
                Times.Once);
        }

        [Test]
        public async Task Bill_NaoDeveChamarServicoGroupQuandoGroupInvoiceByCustomerForFalso()
        {
            _settingServiceMock.Setup(s => s.Get()).Returns(CriaSetting(groupInvoiceByCustomer: false));

            var sut = CriaSut();

            await sut.Bill([_helper.CriaDocumentoToBillDtoSimples()], null);

            _billingGroupServiceMock.Verify(
                s => s.Bill(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToBillDto>>(), It.IsAny<bool>()),
                Times.Never);
        }

        [Test]
        public async Task Bill_DeveChamarServicoGroupQuandoGroupInvoiceByCustomerVerdadeiroEConsiderParameterFalso()
        {
            var setting = CriaSetting(groupInvoiceByCustomer: true, considerParameterReleaseInstallment: false);
            _settingServiceMock.Setup(s => s.Get()).Returns(setting);

            // Two documents are used so that Times.Once below shows that the group service gets
            // them in one call rather than one call each.
            var documentos = new[] { _helper.CriaDocumentoToBillDtoSimples(), _helper.CriaDocumentoToBillDtoSimples() };

            // Only a non-null sequence is required here; the contents of the group are not checked
            // in this test.
            _billingGroupServiceMock
                .Setup(s => s.Bill(
                    It.IsAny<Action<int>>(),
                    It.Is<IEnumerable<DocumentToBillDto>>(g => g != null),
                    false))
                .ReturnsAsync(new ContractOneResultResponse());

            var sut = CriaSut();

            await sut.Bill(documentos, null);

            _billingGroupServiceMock.Verify(
                s => s.Bill(
                    It.IsAny<Action<int>>(),
                    It.Is<IEnumerable<DocumentToBillDto>>(g => g != null),
                    false),
                Times.Once);
        }

        [Test]
        public async Task Bill_NaoDeveChamarServicoSimpleQuandoGroupInvoiceByCustomerVerdadeiroEConsiderParameterFalso()
        {
            _settingServiceMock.Setup(s => s.Get()).Returns(CriaSetting(groupInvoiceByCustomer: true, considerParameterReleaseInstallment: false));

            var sut = CriaSut();

            await sut.Bill([_helper.CriaDocumentoToBillDtoSimples()], null);

            _billingSimpleServiceMock.Verify(
                s => s.Bill(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToBillDto>>(), It.IsAny<bool>()),
                Times.Never);
        }

        /// <summary>
        /// With both flags on, the input is split per customer by the release type of the
        /// customer's first document: the simple customer's document is expected at the simple
        /// service and the grouped customer's two, as one group, at the group service.
        /// </summary>
        [Test]
        public async Task Bill_DeveChamarAmbosOsServicosQuandoAmbosParametrosVerdadeiros()
        {
            var setting = CriaSetting(groupInvoiceByCustomer: true, considerParameterReleaseInstallment: true);
            _settingServiceMock.Setup(s => s.Get()).Returns(setting);

            // Distinct codes put the simple document and the grouped pair under different
            // customers, so the split has two sides to produce.
            var documentoSimples = _helper.CriaDocumentoToBillDtoSimples("C001");
            var documentosAgrupados = new[] { _helper.CriaDocumentoToBillDtoAgrupado("C002"), _helper.CriaDocumentoToBillDtoAgrupado("C002") };
            // The simple document comes first and the grouped ones follow in order, which the
            // SequenceEqual matchers below rely on.
            var documentos = new DocumentToBillDto[1 + documentosAgrupados.Length];
            documentos[0] = documentoSimples;
            Array.Copy(documentosAgrupados, 0, documentos, 1, documentosAgrupados.Length);

            _billingSimpleServiceMock
                .Setup(s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(new[] { documentoSimples })), false))
                .ReturnsAsync(new ContractOneResultResponse());

            // This setup matches the group argument by its contents against documentosAgrupados, so
            // the service must pass those documents in that order.
            _billingGroupServiceMock
                .Setup(s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(documentosAgrupados)), false))
                .ReturnsAsync(new ContractOneResultResponse());

            var sut = CriaSut();

            await sut.Bill(documentos, null);

            // Verifies that the simple customer's document arrives alone, in its own call.
            _billingSimpleServiceMock.Verify(
                s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(new[] { documentoSimples })), false),
                Times.Once);
            // Verifies that both grouped documents arrive together, in their original order, in a
            // single call.
            _billingGroupServiceMock.Verify(
                s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(documentosAgrupados)), false),
                Times.Once);
        }

        /// <summary>
        /// BillByBusinessParam sends a customer whose first document is released simply to the
        /// simple service, with that customer's documents.
        /// </summary>
        [Test]
        public async Task BillByBusinessParam_DeveRotearDocumentosSimplesParaServicoSimple()
        {
            // No setting is configured in this test, so ISettingService.Get would return Moq's
            // null; the routing checked here depends only on the documents.
            var documento = _helper.CriaDocumentoToBillDtoSimples();

            _billingSimpleServiceMock
                .Setup(s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(new[] { documento })), false))
                .ReturnsAsync(new ContractOneResultResponse());

            var sut = CriaSut();

            // BillByBusinessParam takes its arguments in the reverse order of Bill: the null
            // first, then the documents.
            await sut.BillByBusinessParam(null, [documento]);

            _billingSimpleServiceMock.Verify(
                s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(new[] { documento })), false),
                Times.Once);
        }

        /// <summary>
        /// A customer whose first document is released grouped goes to the group service, with all
        /// of that customer's documents.
        /// </summary>
        [Test]
        public async Task BillByBusinessParam_DeveRotearDocumentosAgrupadosParaServicoGroup()
        {
            // Both documents come from the helper's default argument, so they fall under the same
            // code and must reach the group service as one sequence.
            var documentos = new[] { _helper.CriaDocumentoToBillDtoAgrupado(), _helper.CriaDocumentoToBillDtoAgrupado() };

            _billingGroupServiceMock
                .Setup(s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(documentos)), false))
                .ReturnsAsync(new ContractOneResultResponse());

            var sut = CriaSut();

            await sut.BillByBusinessParam(null, documentos);

            // SequenceEqual against the input array requires the same two instances in the same
            // order in one call.
            _billingGroupServiceMock.Verify(
                s => s.Bill(It.IsAny<Action<int>>(), It.Is<IEnumerable<DocumentToBillDto>>(d => d.SequenceEqual(documentos)), false),
                Times.Once);
        }
    }
}
