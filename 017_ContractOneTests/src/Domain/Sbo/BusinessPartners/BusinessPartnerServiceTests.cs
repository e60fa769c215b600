/*
 * Unit tests for BusinessPartnerService that feed it canned repository results through a Moq mock
 * and check what it returns or throws. Each test sets up the mock for one card code and calls the
 * service with that same code. A found partner must come back field by field. A null lookup must
 * end in an exception carrying the localized message. Stored integers must turn into
 * ReleaseInstallmentTypeEnum values.
 */
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Billings;
using Moq;
using NUnit.Framework;
using ContractOne.Common.Localizations;

namespace ContractOne.Tests.Domain.Sbo.BusinessPartners
{
    [TestFixture]
    public class BusinessPartnerServiceTests
    {
        private Mock<IBusinessPartnerRepository> _repositoryMock;
        private BusinessPartnerService _sut;

        /// <summary>
        /// NUnit runs this before every test, so each test gets a new mock and a service built over
        /// it, and no setup carries over between tests.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            _repositoryMock = new Mock<IBusinessPartnerRepository>();
            _sut = new BusinessPartnerService(_repositoryMock.Object);
        }

        [Test]
        public void GetBusinessPartnerDto_DeveRetornarDTO_QuandoParceiroForEncontradoNoRepositorio()
        {
            // Arrange
            var cardCode = "BP01";
            var expectedDto = new BusinessPartnerDto
            {
                CardCode = cardCode,
                CardName = "Parceiro de Teste",
                Currency = "BRL",
                PymCode = "BOLETO",
                GroupNum = 1,
                ShipToDef = "ENTREGA"
            };

            // The setup matches only the argument "BP01"; any other card code would get the mock's
            // default reply instead of expectedDto.
            _repositoryMock
                .Setup(r => r.GetBusinessPartnerDto(cardCode))
                .Returns(expectedDto);

            // Act
            var result = _sut.GetBusinessPartnerDto(cardCode);

            // Assert
            Assert.That(result, Is.Not.Null);

            // Each field is compared on its own, so a failure names the property the service
            // dropped or altered.
            Assert.That(result.CardCode, Is.EqualTo(cardCode));

            Assert.That(result.CardName, Is.EqualTo(expectedDto.CardName));

            Assert.That(result.Currency, Is.EqualTo(expectedDto.Currency));

            Assert.That(result.PymCode, Is.EqualTo(expectedDto.PymCode));

            Assert.That(result.GroupNum, Is.EqualTo(expectedDto.GroupNum));

            Assert.That(result.ShipToDef, Is.EqualTo(expectedDto.ShipToDef));
        }

        [Test]
        public void GetBusinessPartnerDto_DeveLancarBusinessPartnerNotFoundException_QuandoParceiroNaoForEncontradoNoRepositorio()
        {
            // Arrange
            var cardCode = "BP_INEXISTENTE";
            // The expected text comes from the i18n extension called with the card code, so the
            // test compares against that result instead of a fixed literal.
            var mensagemEsperada = "Não encontrado parceiro de negócio com o código {0}".i18n(cardCode);

            // A null result stands for a partner not found; Assert.Catch below accepts any
            // Exception subtype, so the test pins the message, not the exception's type.
            _repositoryMock
                .Setup(r => r.GetBusinessPartnerDto(cardCode))
                .Returns((BusinessPartnerDto)null);

            // Act
            var ex = Assert.Catch<Exception>(() => _sut.GetBusinessPartnerDto(cardCode));

            // Assert
            Assert.That(ex.Message, Is.EqualTo(mensagemEsperada));
        }

        /// <summary>
        /// Maps the stored integer onto ReleaseInstallmentTypeEnum: 0 is None,
        /// 1 Simple and 2 Grouped. Reordering the
        /// enum members breaks this mapping.
        /// </summary>
        [TestCase(0, ReleaseInstallmentTypeEnum.None)]
        [TestCase(1, ReleaseInstallmentTypeEnum.Simple)]
        [TestCase(2, ReleaseInstallmentTypeEnum.Grouped)]
        public void GetReleaseInstallmentType_DeveConverterValorDoParceiro_QuandoRepositorioRetornarTipo(int valorNoParceiro, ReleaseInstallmentTypeEnum tipoEsperado)
        {
            // Arrange
            _repositoryMock
                .Setup(r => r.GetReleaseInstallmentType("F0001"))
                .Returns(valorNoParceiro);

            // Act
            var result = _sut.GetReleaseInstallmentType("F0001");

            // Assert
            Assert.That(result, Is.EqualTo(tipoEsperado));
        }
    }
}
