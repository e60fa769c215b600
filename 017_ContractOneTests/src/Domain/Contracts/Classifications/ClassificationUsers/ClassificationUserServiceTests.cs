/*
 * Unit tests for the check in ClassificationUserService that decides whether the connected user
 * may work with measurements on a contract, given the contract's classification. Every test gets
 * new Moq mocks for the connected user, the settings, the classification service and the link
 * repository, and a new service built from them in SetUp. ConfiguraRestricao then turns the
 * restriction setting on or off. The tests cover three cases: the setting is off, so the
 * repository is never asked; the user is linked, so nothing is thrown; the user is not linked, so
 * the exception carries a localized message naming the classification.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.Classifications.ClassificationUsers;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Classifications.ClassificationUsers
{
    [TestFixture]
    public class ClassificationUserServiceTests
    {
        /// <summary>
        /// The contract from CriaContrato and the repository and classification stubs all use this
        /// id. If only one of them changes, the stubs stop matching and Moq's loose default of
        /// false is returned from Exists.
        /// </summary>
        private const int ClassificacaoId = 7;
        /// <summary>
        /// The connected-user mock returns this name, and the Exists stubs match only on it, so the
        /// service must pass the connected user's name to the repository.
        /// </summary>
        private const string Usuario = "manager";

        private Mock<IConnectedUser> _connectedUserMock = null!;
        private Mock<ISettingService> _settingServiceMock = null!;
        private Mock<IClassificationService> _classificationServiceMock = null!;
        private Mock<IClassificationUserRepository> _repositoryMock = null!;
        private ClassificationUserService _sut = null!;

        [SetUp]
        public void Setup()
        {
            _connectedUserMock = new Mock<IConnectedUser>();
            _settingServiceMock = new Mock<ISettingService>();
            _classificationServiceMock = new Mock<IClassificationService>();
            _repositoryMock = new Mock<IClassificationUserRepository>();
            _connectedUserMock.SetupGet(c => c.UserName).Returns(Usuario);

            _sut = new ClassificationUserService(
                _connectedUserMock.Object,
                _settingServiceMock.Object,
                _classificationServiceMock.Object,
                _repositoryMock.Object);
        }

        /// <summary>
        /// Each call replaces the Get stub with a new Setting in which only
        /// RestrictMeasurementByClassification is set, so tests must call it before running the
        /// service.
        /// </summary>
        private void ConfiguraRestricao(bool restringe) =>
            _settingServiceMock.Setup(s => s.Get()).Returns(new Setting { RestrictMeasurementByClassification = restringe });

        /// <summary>
        /// The contract's ClassificationId must equal ClassificacaoId for the stubs below to match.
        /// </summary>
        private static global::ContractOne.Domain.Contracts.Contract CriaContrato() => new()
        {
            Id = 1,
            ClassificationId = ClassificacaoId
        };

        [Test]
        public void ValidateMeasurementClassificationUser_NaoDeveConsultarVinculo_QuandoRestricaoEstiverDesabilitada()
        {
            ConfiguraRestricao(false);

            Assert.DoesNotThrow(() => _sut.ValidateMeasurementClassificationUser(CriaContrato()));

            // Using It.IsAny with Times.Never proves the disabled setting ends the check before
            // any link lookup, whatever the arguments would have been.
            _repositoryMock.Verify(r => r.Exists(It.IsAny<int>(), It.IsAny<string>()), Times.Never);
        }

        [Test]
        public void ValidateMeasurementClassificationUser_NaoDeveLancar_QuandoUsuarioEstiverVinculadoAClassificacao()
        {
            ConfiguraRestricao(true);
            _repositoryMock.Setup(r => r.Exists(ClassificacaoId, Usuario)).Returns(true);

            Assert.DoesNotThrow(() => _sut.ValidateMeasurementClassificationUser(CriaContrato()));

            // The classification is only looked up to build the error message, so an allowed user
            // must not cause a Get call.
            _classificationServiceMock.Verify(s => s.Get(It.IsAny<int>()), Times.Never);
        }

        [Test]
        public void ValidateMeasurementClassificationUser_DeveLancarClassificationUserWithoutPermissionException_QuandoUsuarioNaoEstiverVinculado()
        {
            ConfiguraRestricao(true);
            _repositoryMock.Setup(r => r.Exists(ClassificacaoId, Usuario)).Returns(false);
            // The name returned here must show up in the {1} slot of the expected message.
            _classificationServiceMock.Setup(s => s.Get(ClassificacaoId))
                .Returns(new Classification { Id = ClassificacaoId, Name = "Locação" });
            // The expected text goes through the same i18n extension as the exception, so the test
            // holds under whichever translation is active. "medições" fills {0} as the module this
            // check reports.
            var mensagemEsperada = "Usuário não tem permissão para criar, atualizar ou visualizar {0} com a classificação [{1}] vinculada ao contrato"
                .i18n("medições", "Locação");

            var ex = Assert.Throws<ClassificationUserWithoutPermissionException>(
                () => _sut.ValidateMeasurementClassificationUser(CriaContrato()));

            Assert.That(ex.Message, Is.EqualTo(mensagemEsperada));
        }
    }
}
