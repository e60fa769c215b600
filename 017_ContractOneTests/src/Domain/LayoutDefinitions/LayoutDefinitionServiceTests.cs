/*
 * Unit tests for LayoutDefinitionService. Each one builds the service over fresh Moq mocks of its
 * five dependencies and checks three operations. GetMemoryStreamByQueryParam must return the
 * linked archive's stream, or null when there is none. Save must query by the DTO's user, form
 * type and view type. TransferToActiveUsers must reject active users without a code. Tests on
 * invalid input also check that validation runs before any repository call. Per-test setups
 * replace the defaults from SetUp before the service is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Common;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.Domain.LayoutDefinitions.Exceptions;
using ContractOne.Domain.Sbo.Users;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.LayoutDefinitions
{
    /// <summary>
    /// NUnit runs SetUp before every test, so each test gets new mocks and no setup or recorded
    /// call carries over from another test.
    /// </summary>
    [TestFixture]
    public class LayoutDefinitionServiceTests
    {
        private const int ARCHIVE_ID = 55;
        private const string USUARIO = "manager";

        /// <summary>
        /// A fixed server date keeps any date the service stamps the same on every run.
        /// </summary>
        private static readonly DateTime DataDoServidor = new DateTime(2026, 08, 20, 09, 15, 0);
        /// <summary>
        /// Three known bytes let a test check exactly what content comes back from a stream.
        /// </summary>
        private static readonly byte[] ConteudoDoArquivo = new byte[] { 7, 8, 9 };

        private Mock<IServerDate> _serverDate;
        private Mock<IUserSboRepository> _userSboRepository;
        private Mock<ITransactionControl> _transactionControl;
        private Mock<ILayoutDefinitionRepository> _layoutDefinitionRepository;
        private Mock<ILayoutDefinitionArchiveService> _layoutDefinitionArchiveService;

        [SetUp]
        public void SetUp()
        {
            this._serverDate = new Mock<IServerDate>();
            this._serverDate.Setup(x => x.GetServerDate()).Returns(DataDoServidor);

            this._userSboRepository = new Mock<IUserSboRepository>();

            this._transactionControl = new Mock<ITransactionControl>();
            // The lambda returns the same mock instance from StartTrans, so calls the service
            // makes on the returned transaction are recorded on this mock.
            this._transactionControl.Setup(x => x.StartTrans()).Returns(() => this._transactionControl.Object);

            this._layoutDefinitionRepository = new Mock<ILayoutDefinitionRepository>();
            // Default lookup result: an empty list for any query param. Tests that need to capture
            // the argument add their own setup, which replaces this one.
            this._layoutDefinitionRepository
                .Setup(x => x.GetByQueryParam(It.IsAny<LayoutDefinitionQueryParam>()))
                .Returns(new List<LayoutDefinition>());

            this._layoutDefinitionArchiveService = new Mock<ILayoutDefinitionArchiveService>();
            // Adding any stream to the archive service returns ARCHIVE_ID (55), so the service
            // gets a predictable archive id.
            this._layoutDefinitionArchiveService
                .Setup(x => x.Add(It.IsAny<MemoryStream>()))
                .Returns(ARCHIVE_ID);
        }

        /// <summary>
        /// Passes the mocks' current objects to the service. Setups added to a mock after this call
        /// still apply, because the object is the same instance.
        /// </summary>
        private LayoutDefinitionService CriarSut()
        {
            return new LayoutDefinitionService(
                this._serverDate.Object,
                this._userSboRepository.Object,
                this._transactionControl.Object,
                this._layoutDefinitionRepository.Object,
                this._layoutDefinitionArchiveService.Object);
        }

        private static LayoutDefinitionQueryParam CriarQueryParamValido()
        {
            return new LayoutDefinitionQueryParam
            {
                UserName = USUARIO,
                FormType = LayoutDefinitionFormTypeEnum.ContractForm,
                ViewType = LayoutDefinitionViewTypeEnum.ContractFormLines
            };
        }

        /// <summary>
        /// The user name is a parameter so the same DTO can be built with null, empty or whitespace
        /// names for the validation cases.
        /// </summary>
        private static CreateLayoutDefinitionDto CriarDtoValido(string userName = "manager")
        {
            return new CreateLayoutDefinitionDto
            {
                UserName = userName,
                FormType = LayoutDefinitionFormTypeEnum.ContractForm,
                ViewType = LayoutDefinitionViewTypeEnum.ContractFormLines
            };
        }

        private static UserSbo CriarUsuario(string userCode)
        {
            return new UserSbo
            {
                USER_CODE = userCode
            };
        }

        [Test]
        public void GetMemoryStreamByQueryParam_DeveRetornarMemoryStreamDoArquivo_QuandoArquivoVinculadoExistir()
        {
            // Arrange
            var queryParam = CriarQueryParamValido();
            // The archive gets its content and then has ClearFileMemory called. The test requires
            // the returned stream to still yield the three bytes afterwards.
            var archive = new LayoutDefinitionArchive();
            archive.SetFileMemory(new MemoryStream(ConteudoDoArquivo));
            archive.ClearFileMemory();

            // Moq matches this setup only for an argument equal to this queryParam, so the service
            // must pass the param it received on to the repository.
            this._layoutDefinitionRepository.Setup(x => x.GetLinkedArchive(queryParam)).Returns(archive);

            var sut = this.CriarSut();

            // Act
            var result = sut.GetMemoryStreamByQueryParam(queryParam);

            // Assert
            Assert.Multiple(() =>
            {
                Assert.That(result, Is.Not.Null);
                // MemoryStream.ToArray copies the whole buffer whatever the current Position, so
                // this compares the full content.
                Assert.That(result.ToArray(), Is.EqualTo(ConteudoDoArquivo));
                // SameAs requires the service to hand back the archive's own stream instance, not
                // a copy.
                Assert.That(result, Is.SameAs(archive.FileMemory));
            });
        }

        [Test]
        public void GetMemoryStreamByQueryParam_DeveRetornarNulo_QuandoNaoExistirArquivoVinculado()
        {
            // Arrange
            var queryParam = CriarQueryParamValido();
            // The cast picks the value overload of Returns and makes the repository answer null
            // for this param.
            this._layoutDefinitionRepository.Setup(x => x.GetLinkedArchive(queryParam)).Returns((LayoutDefinitionArchive?) null);
            var sut = this.CriarSut();

            // Act
            var result = sut.GetMemoryStreamByQueryParam(queryParam);

            // Assert
            Assert.That(result, Is.Null);
        }

        [Test]
        public void GetMemoryStreamByQueryParam_DeveLancarUndefinedFormTypeException_QuandoFormTypeForNone()
        {
            // Arrange
            var queryParam = CriarQueryParamValido();
            // None on the form type alone is enough to fail validation; user and view type stay
            // valid.
            queryParam.FormType = LayoutDefinitionFormTypeEnum.None;
            var sut = this.CriarSut();

            // Act
            var result = Assert.Throws<UndefinedFormTypeException>(() => sut.GetMemoryStreamByQueryParam(queryParam));

            // Assert
            Assert.That(result.Message, Is.EqualTo("O Tipo de Formulário não pode ser 'Não Definido'.".i18n()));
            // No lookup call proves the form type is checked before the repository is touched.
            this._layoutDefinitionRepository.Verify(x => x.GetLinkedArchive(It.IsAny<LayoutDefinitionQueryParam>()), Times.Never);
        }

        [Test]
        public void GetMemoryStreamByQueryParam_DeveLancarUndefinedViewTypeException_QuandoViewTypeForNone()
        {
            // Arrange
            var queryParam = CriarQueryParamValido();
            // Only the view type is invalid here, so the failure can come only from the view type
            // check.
            queryParam.ViewType = LayoutDefinitionViewTypeEnum.None;
            var sut = this.CriarSut();

            // Act
            var result = Assert.Throws<UndefinedViewTypeException>(() => sut.GetMemoryStreamByQueryParam(queryParam));

            // Assert
            Assert.That(result.Message, Is.EqualTo("O tipo de GridView não pode ser 'Não Definido'.".i18n()));
        }

        /// <summary>
        /// Null, empty and whitespace-only names must all fail in the same way, with the same
        /// message.
        /// </summary>
        [TestCase(null)]
        [TestCase("")]
        [TestCase("   ")]
        public void GetMemoryStreamByQueryParam_DeveLancarInvalidUserException_QuandoUserNameForVazio(string userName)
        {
            // Arrange
            var queryParam = CriarQueryParamValido();
            // The name is set on an otherwise valid param, so only the user check can fail.
            queryParam.UserName = userName;
            var sut = this.CriarSut();

            // Act
            var result = Assert.Throws<InvalidUserException>(() => sut.GetMemoryStreamByQueryParam(queryParam));

            // Assert
            Assert.That(result.Message, Is.EqualTo("O código do usuário não pode ser vazio.".i18n()));
        }

        [Test]
        public void Save_DeveConsultarPelosDadosDoDto_QuandoDefinicaoForSalva()
        {
            // Arrange
            LayoutDefinitionQueryParam? queryParamUtilizado = null;
            // This setup replaces the SetUp default. It captures the param Save builds and still
            // returns an empty list.
            this._layoutDefinitionRepository
                .Setup(x => x.GetByQueryParam(It.IsAny<LayoutDefinitionQueryParam>()))
                .Callback<LayoutDefinitionQueryParam>(queryParam => queryParamUtilizado = queryParam)
                .Returns(new List<LayoutDefinition>());
            // USUARIO, form type and view type are all valid, so Save reaches the lookup.
            var dto = CriarDtoValido(USUARIO);
            var sut = this.CriarSut();

            // Act
            sut.Save(dto, new MemoryStream(ConteudoDoArquivo));

            // Assert
            Assert.Multiple(() =>
            {
                // Not null proves Save called GetByQueryParam at least once before returning.
                Assert.That(queryParamUtilizado, Is.Not.Null);
                Assert.That(queryParamUtilizado.UserName, Is.EqualTo(dto.UserName));
                Assert.That(queryParamUtilizado.FormType, Is.EqualTo(dto.FormType));
                Assert.That(queryParamUtilizado.ViewType, Is.EqualTo(dto.ViewType));
            });
        }

        [Test]
        public void Save_DeveLancarUndefinedFormTypeException_QuandoFormTypeForNone()
        {
            // Arrange
            var dto = CriarDtoValido(USUARIO);
            // With form type None, Save must throw before it builds or runs any query.
            dto.FormType = LayoutDefinitionFormTypeEnum.None;
            var sut = this.CriarSut();

            // Act
            var result = Assert.Throws<UndefinedFormTypeException>(() => sut.Save(dto, new MemoryStream(ConteudoDoArquivo)));

            // Assert
            Assert.That(result.Message, Is.EqualTo("O Tipo de Formulário não pode ser 'Não Definido'.".i18n()));
            // Never confirms validation happens before GetByQueryParam in Save too.
            this._layoutDefinitionRepository.Verify(x => x.GetByQueryParam(It.IsAny<LayoutDefinitionQueryParam>()), Times.Never);
        }

        [Test]
        public void Save_DeveLancarUndefinedViewTypeException_QuandoViewTypeForNone()
        {
            // Arrange
            var dto = CriarDtoValido(USUARIO);
            // Only the view type is invalid, so this test isolates the view type check in Save.
            dto.ViewType = LayoutDefinitionViewTypeEnum.None;
            var sut = this.CriarSut();

            // Act
            var result = Assert.Throws<UndefinedViewTypeException>(() => sut.Save(dto, new MemoryStream(ConteudoDoArquivo)));

            // Assert
            Assert.That(result.Message, Is.EqualTo("O tipo de GridView não pode ser 'Não Definido'.".i18n()));
        }

        /// <summary>
        /// Same three blank-name cases as the query tests, applied to Save through the DTO.
        /// </summary>
        [TestCase(null)]
        [TestCase("")]
        [TestCase("   ")]
        public void Save_DeveLancarInvalidUserException_QuandoUserNameForVazio(string userName)
        {
            // Arrange
            var dto = CriarDtoValido(userName);
            var sut = this.CriarSut();

            // Act
            var result = Assert.Throws<InvalidUserException>(() => sut.Save(dto, new MemoryStream(ConteudoDoArquivo)));

            // Assert
            Assert.That(result.Message, Is.EqualTo("O código do usuário não pode ser vazio.".i18n()));
        }

        [Test]
        public void TransferToActiveUsers_DeveLancarInvalidUserException_QuandoUsuarioAtivoNaoPossuirCodigo()
        {
            // Arrange
            this._userSboRepository.Setup(x => x.GetActiveUsers()).Returns(new List<UserSbo> { CriarUsuario(string.Empty) });
            var sut = this.CriarSut();

            // Act & Assert
            Assert.That(() => sut.TransferToActiveUsers(CriarDtoValido(USUARIO), new MemoryStream(ConteudoDoArquivo)),
                Throws.TypeOf<InvalidUserException>());
        }
    }
}
