/*
 * Tests OrderDocumentNumberSerieService over a mocked repository, and the Validate rules on
 * OrderDocumentNumberSerie. Get either returns the repository's instance or throws a not-found
 * exception naming the id. Validate rejects a zero UsageId when the Brazilian-company flag on
 * Verify is on, and rejects a zero Series. Add and Update must each reach only their matching
 * repository method. The flag is set on Verify rather than on a test object, so SetUp and TearDown
 * both reset it to off.
 */
using Moq;

using ContractOne.Common.Verifications;
using ContractOne.Domain.Settings.DocumentNumberSeries;
using ContractOne.Domain.Settings.DocumentNumberSeries.Exceptions;
using ContractOne.Domain.Sbo.Usages;

namespace ContractOne.Tests.Domain.Settings.DocumentNumberSeries
{
    [TestFixture]
    public class OrderDocumentNumberSerieTests
    {
        private Mock<IOrderDocumentNumberSerieRepository> _repositoryMock = null!;

        [SetUp]
        public void SetUp()
        {
            Verify.SetIsBrCompany(false);
            _repositoryMock = new Mock<IOrderDocumentNumberSerieRepository>();
        }

        [TearDown]
        public void TearDown() => Verify.SetIsBrCompany(false);

        [Test]
        public void Get_DeveRetornarSerie_QuandoRepositorioEncontrarSerie()
        {
            var expectedSerie = CriarSerieValida();
            _repositoryMock.Setup(x => x.Get(1)).Returns(expectedSerie);
            var sut = CriarSut();

            var result = sut.Get(1);

            Assert.That(result, Is.SameAs(expectedSerie));
        }

        [Test]
        public void Get_DeveLancarOrderDocumentNumberSerieNotFoundException_QuandoRepositorioNaoEncontrarSerie()
        {
            _repositoryMock.Setup(x => x.Get(1)).Returns((OrderDocumentNumberSerie?)null);
            var sut = CriarSut();

            var result = Assert.Throws<OrderDocumentNumberSerieNotFoundException>(() => sut.Get(1));

            Assert.That(result.Message, Does.Contain("1"));
        }

        [Test]
        public void Validate_DeveLancarUsageNotFoundException_QuandoEmpresaBrasileiraNaoPossuirUtilizacao()
        {
            // With the flag on, a UsageId of 0 means no usage was chosen and must raise
            // UsageNotFoundException.
            Verify.SetIsBrCompany(true);
            var sut = new OrderDocumentNumberSerie { UsageId = 0, Series = 1 };

            var result = Assert.Throws<UsageNotFoundException>(() => sut.Validate());

            Assert.That(result, Is.Not.Null);
        }

        [Test]
        public void Validate_DeveLancarOrderDocumentNumberSerieSeriesNotFoundException_QuandoSequenciaNaoForInformada()
        {
            // UsageId is nonzero so only the Series rule can fail; 0 means no series was informed.
            var sut = new OrderDocumentNumberSerie { UsageId = 1, Series = 0 };

            var result = Assert.Throws<OrderDocumentNumberSerieSeriesNotFoundException>(() => sut.Validate());

            Assert.That(result, Is.Not.Null);
        }

        [Test]
        public void Validate_NaoDeveLancarExcecao_QuandoSerieForValida()
        {
            // All fields are 1, so the series passes with the flag off from SetUp.
            var sut = CriarSerieValida();

            Assert.DoesNotThrow(() => sut.Validate());
            Assert.That(sut.Series, Is.EqualTo(1));
        }

        [TestCase("Add")]
        [TestCase("Update")]
        public void Operacao_DevePersistirSerie_QuandoSerieForValida(string operacao)
        {
            var sut = CriarSut();
            var serie = CriarSerieValida();

            // One test body covers both operations. The verifies below demand the chosen method
            // was called once and the other never, so Add cannot fall through to Update or the
            // reverse.
            if (operacao == "Add") sut.Add(serie); else sut.Update(serie);

            _repositoryMock.Verify(x => x.Add(serie), operacao == "Add" ? Times.Once : Times.Never);
            _repositoryMock.Verify(x => x.Update(serie), operacao == "Update" ? Times.Once : Times.Never);
        }

        /// <summary>
        /// Builds the service on the current mock, which SetUp renews for every test.
        /// </summary>
        private OrderDocumentNumberSerieService CriarSut() =>
            new OrderDocumentNumberSerieService(_repositoryMock.Object);

        private static OrderDocumentNumberSerie CriarSerieValida() => new OrderDocumentNumberSerie
        {
            Id = 1,
            UsageId = 1,
            Series = 1
        };
    }
}
