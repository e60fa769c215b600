/*
 * Tests ClassificationService against a mocked IClassificationRepository, so each result comes
 * straight from the repository. When the repository returns an object, the service must hand back
 * that same instance. It must call the repository exactly once with the given argument. When the
 * repository returns null, the service must throw ClassificationNotFoundException or
 * ClassificationByContractNotFoundException. The expected exception message is built from a local
 * template through the same i18n extension, so these tests track whatever that extension produces
 * for the given id.
 */
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.Classifications.Exceptions;
using Moq;
using NUnit.Framework;

using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Tests.Domain.Contracts.Classifications
{
    [TestFixture]
    public class ClassificationServiceTests
    {
        /// <summary>
        /// Each {0} placeholder receives the id or contract id through i18n in the exception tests.
        /// </summary>
        private const string MENSAGEM_CLASSIFICACAO_NAO_ENCONTRADA = "Classificação com o código [{0}] não encontrada.";
        private const string MENSAGEM_CLASSIFICACAO_POR_CONTRATO_NAO_ENCONTRADA = "Classificação referente ao contrato [{0}] não encontrada.";

        private Mock<IClassificationRepository> _classificationRepositoryMock;
        private ClassificationService _sut;

        /// <summary>
        /// A new mock and service are made before every test, so Verify counts and setups from one
        /// test never reach another.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            _classificationRepositoryMock = new Mock<IClassificationRepository>();
            _sut = new ClassificationService(_classificationRepositoryMock.Object);
        }

        [Test]
        public void ClassificationService_DeveImplementarIClassificationService_QuandoInstanciado()
        {
            // Act
            var result = _sut;

            // Assert
            Assert.That(result, Is.InstanceOf<IClassificationService>());
        }

        [Test]
        public void Get_DeveRetornarClassificacao_QuandoRepositorioEncontrarRegistro()
        {
            // Arrange
            var classificacao = new Classification { Id = 2, Name = "Classificação Teste" };
            // Is.SameAs then requires the service to return this exact object, not a copy or a
            // mapped one.
            _classificationRepositoryMock.Setup(r => r.Get(2)).Returns(classificacao);

            // Act
            var result = _sut.Get(2);

            // Assert
            Assert.That(result, Is.SameAs(classificacao));
        }

        [Test]
        public void Get_DeveConsultarRepositorioUmaVezComOIdInformado_QuandoChamado()
        {
            // Arrange
            _classificationRepositoryMock.Setup(r => r.Get(7)).Returns(new Classification { Id = 7 });

            // Act
            _sut.Get(7);

            // Assert
            _classificationRepositoryMock.Verify(r => r.Get(7), Times.Once);
            // VerifyNoOtherCalls fails if Get touches any other repository member or calls Get
            // again.
            _classificationRepositoryMock.VerifyNoOtherCalls();
        }

        /// <summary>
        /// 0 and -1 are included to show that zero and negative ids get no separate handling: a
        /// null from the repository gives the same not-found exception and message as an ordinary
        /// id such as 45.
        /// </summary>
        [TestCase(45)]
        [TestCase(0)]
        [TestCase(-1)]
        public void Get_DeveLancarClassificationNotFoundException_QuandoRepositorioNaoEncontrarRegistro(int id)
        {
            // Arrange
            _classificationRepositoryMock.Setup(r => r.Get(id)).Returns((Classification)null);

            // Act
            var result = Assert.Throws<ClassificationNotFoundException>(() => _sut.Get(id));

            // Assert
            Assert.That(result.Message, Is.EqualTo(MENSAGEM_CLASSIFICACAO_NAO_ENCONTRADA.i18n(id)));
        }

        [Test]
        public void GetClassificationFutureDeliveyInvoiceDTO_DeveRetornarDTO_QuandoRepositorioEncontrarRegistro()
        {
            // Arrange
            var dto = new ClassificationAllowFutureDeliveyInvoiceDTO { ClassificationId = 2, AllowFutureDeliveyInvoice = true, NotCreateSalesOrder = true };
            // The argument 10 is the contract id, separate from the ClassificationId 2 held in the
            // DTO, and the service passes it through unchanged.
            _classificationRepositoryMock.Setup(r => r.GetClassificationFutureDeliveyInvoiceDTO(10)).Returns(dto);

            // Act
            var result = _sut.GetClassificationFutureDeliveyInvoiceDTO(10);

            // Assert
            Assert.That(result, Is.SameAs(dto));
        }

        [Test]
        public void GetClassificationFutureDeliveyInvoiceDTO_DeveConsultarRepositorioUmaVezComOContratoInformado_QuandoChamado()
        {
            // Arrange
            _classificationRepositoryMock.Setup(r => r.GetClassificationFutureDeliveyInvoiceDTO(15)).Returns(new ClassificationAllowFutureDeliveyInvoiceDTO());

            // Act
            _sut.GetClassificationFutureDeliveyInvoiceDTO(15);

            // Assert
            _classificationRepositoryMock.Verify(r => r.GetClassificationFutureDeliveyInvoiceDTO(15), Times.Once);
            // This ensures the DTO lookup does not also call Get or any other repository member.
            _classificationRepositoryMock.VerifyNoOtherCalls();
        }

        /// <summary>
        /// Mirrors the Get not-found test for the by-contract lookup: a null DTO from the
        /// repository must give ClassificationByContractNotFoundException with the
        /// contract-specific message, including for 0 and -1.
        /// </summary>
        [TestCase(88)]
        [TestCase(0)]
        [TestCase(-1)]
        public void GetClassificationFutureDeliveyInvoiceDTO_DeveLancarClassificationByContractNotFoundException_QuandoRepositorioNaoEncontrarRegistro(int contractId)
        {
            // Arrange
            _classificationRepositoryMock.Setup(r => r.GetClassificationFutureDeliveyInvoiceDTO(contractId)).Returns((ClassificationAllowFutureDeliveyInvoiceDTO)null);

            // Act
            var result = Assert.Throws<ClassificationByContractNotFoundException>(() => _sut.GetClassificationFutureDeliveyInvoiceDTO(contractId));

            // Assert
            Assert.That(result.Message, Is.EqualTo(MENSAGEM_CLASSIFICACAO_POR_CONTRATO_NAO_ENCONTRADA.i18n(contractId)));
        }
    }
}
