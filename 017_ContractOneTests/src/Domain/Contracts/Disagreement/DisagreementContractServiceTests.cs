using ContractOne.Domain.Contracts.Disagreement;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Disagreement
{
    /// <summary>
    /// Testes unitários do serviço de desacordos, acordos e pendências de contratos.
    /// </summary>
    [TestFixture]
    public class DisagreementContractServiceTests
    {
        /// <summary>
        /// Reset in Setup before every test so that call counts verified in one test never carry
        /// over into another.
        /// </summary>
        private Mock<IDisagreementContractRepository> _disagreementContractRepositoryMock = null!;

        /// <summary>
        /// Inicializa os mocks e recursos necessários antes da execução dos testes.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            // Arrange
            // _Criando mock do repositorio
            _disagreementContractRepositoryMock = new Mock<IDisagreementContractRepository>();
        }

        /// <summary>
        /// Cria uma instância do serviço sob teste usando o repositório mockado.
        /// </summary>
        /// <returns>Serviço pronto para execução do cenário de teste.</returns>
        private DisagreementContractService CriaSut()
        {
            // The service receives the mock through its constructor. Any call it makes to the
            // repository is therefore recorded and can be verified.
            return new DisagreementContractService(_disagreementContractRepositoryMock.Object);
        }

        #region DisagreementContractService.ExistDisagreementPendingOfAprovation testes

        #region Dado existe desacordos pendente a aprovar -> OnOpenDisagreementPendingAtualization

        /// <summary>
        /// Verifica se o serviço retorna o resultado do repositório quando consultado pelo id do contrato.
        /// </summary>
        [TestCase(true)]
        [TestCase(false)]
        public void ExistDisagreementPendingOfAprovation_DeveRetornarOResultadoDoRepositorio_QuandoContratoForInformado(bool esperado)
        {
            // Arrange
            _disagreementContractRepositoryMock
                .Setup(r => r.ExistDisagreementPendingOfAprovation(1))
                .Returns(esperado);

            // Act
            var sut = CriaSut();
            // The service must return the repository's answer unchanged. Both true and false are
            // run so that a hard-coded constant cannot pass.
            var resultado = sut.ExistDisagreementPendingOfAprovation(1);

            // Assert
            Assert.That(resultado, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Garante que o id do contrato informado pelo chamador é preservado ao consultar o repositório.
        /// </summary>
        [Test]
        public void ExistDisagreementPendingOfAprovation_DeveRepassarOIdDoContrato_QuandoConsultarORepositorio()
        {
            // Arrange
            var sut = CriaSut();

            // Act
            sut.ExistDisagreementPendingOfAprovation(17);

            // Assert
            _disagreementContractRepositoryMock.Verify(
                r => r.ExistDisagreementPendingOfAprovation(17),
                Times.Once);
        }

        /// <summary>
        /// Confirma que valores limites para o id do contrato são repassados sem alteração.
        /// </summary>
        [TestCase(0)]
        [TestCase(-1)]
        public void ExistDisagreementPendingOfAprovation_DeveRepassarOValorRecebido_QuandoIdDoContratoForInvalido(int contractId)
        {
            // Arrange
            var sut = CriaSut();

            // Act
            var resultado = sut.ExistDisagreementPendingOfAprovation(contractId);

            // Assert
            Assert.Multiple(() =>
            {
                // No Setup is made here, so a loose Moq mock returns default(bool), which is
                // false. The false comes from the mock, not from any rejection of the id by the
                // service.
                Assert.That(resultado, Is.False);
                // Ids of 0 and -1 still reach the repository exactly once, which shows the service
                // does no validation or short-circuit of its own.
                _disagreementContractRepositoryMock.Verify(
                    r => r.ExistDisagreementPendingOfAprovation(contractId),
                    Times.Once);
            });
        }

        /// <summary>
        /// Garante que cada chamada do método dispara uma nova consulta ao repositório.
        /// </summary>
        [Test]
        public void ExistDisagreementPendingOfAprovation_DeveConsultarORepositorioUmaVezPorChamada_QuandoForInvocadoVariasVezes()
        {
            // Arrange
            var sut = CriaSut();

            // Act
            sut.ExistDisagreementPendingOfAprovation(17);
            // A repeated call with the same id must query the repository again. Any caching in the
            // service would drop the count to 1 and fail.
            sut.ExistDisagreementPendingOfAprovation(17);

            // Assert
            Assert.Multiple(() =>
            {
                _disagreementContractRepositoryMock.Verify(
                    r => r.ExistDisagreementPendingOfAprovation(17),
                    Times.Exactly(2));

                // No other repository member may be touched, so the method stays a single
                // pass-through call.
                _disagreementContractRepositoryMock.VerifyNoOtherCalls();
            });
        }

        #endregion Dado existe desacordos pendente a aprovar -> OnOpenDisagreementPendingAtualization

        #endregion DisagreementContractService.ExistDisagreementPendingOfAprovation testes
    }
}
