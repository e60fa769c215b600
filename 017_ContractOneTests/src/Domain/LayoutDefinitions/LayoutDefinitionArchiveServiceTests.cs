/*
 * Exercises LayoutDefinitionArchiveService over mocked IServerDate, IConnectedUser and
 * ILayoutDefinitionArchiveRepository. SetUp builds fresh mocks before every test, and each test
 * then adds the repository behavior it needs before building the service through CriarSut. Get
 * must return the repository's own object, or throw ArvhiveNotFoundException when the repository
 * yields null. Add must stamp the server time, the user name and the content on the archive, hand
 * it to the repository and return whatever Id the repository leaves on it. Update must load the
 * existing archive, overwrite those same fields and save that instance once.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Common;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.Domain.LayoutDefinitions.Exceptions;
using Moq;

using NUnit.Framework;

namespace ContractOne.Tests.Domain.LayoutDefinitions
{
    [TestFixture]
    public class LayoutDefinitionArchiveServiceTests
    {
        /// <summary>
        /// Fixed clock value returned by the mocked IServerDate, so comparing UpdatedAt to it
        /// proves the service takes its time from IServerDate.
        /// </summary>
        private static readonly DateTime DataDoServidor = new DateTime(2026, 8, 20, 14, 45, 0);
        /// <summary>
        /// Three-byte payload: after a stream wrapping it is passed in, File is expected to equal
        /// these bytes.
        /// </summary>
        private static readonly byte[] ConteudoDoArquivo = [10, 20, 30];
        private const int ARCHIVE_ID = 42;
        private const string USUARIO_CONECTADO = "manager";

        /// <summary>
        /// Reassigned in SetUp before every test, so setups and Verify counts never carry over
        /// between tests.
        /// </summary>
        private Mock<IServerDate> _serverDate;
        private Mock<IConnectedUser> _connectedUser;
        private Mock<ILayoutDefinitionArchiveRepository> _archiveRepository;

        [SetUp]
        public void SetUp()
        {
            _serverDate = new Mock<IServerDate>();
            _serverDate.Setup(x => x.GetServerDate()).Returns(DataDoServidor);

            _connectedUser = new Mock<IConnectedUser>();
            _connectedUser.SetupGet(x => x.UserName).Returns(USUARIO_CONECTADO);

            // No setups here: unconfigured, this default Moq mock returns null from Get and leaves
            // the archive untouched on Add, which the zero-Id test relies on.
            _archiveRepository = new Mock<ILayoutDefinitionArchiveRepository>();
        }

        /// <summary>
        /// Builds the service over the current mock objects; each test calls it once.
        /// </summary>
        private LayoutDefinitionArchiveService CriarSut()
        {
            return new LayoutDefinitionArchiveService(
                _serverDate.Object,
                _connectedUser.Object,
                _archiveRepository.Object
            );
        }

        [Test]
        public void Get_DeveRetornarArquivo_QuandoArquivoForEncontrado()
        {
            var archive = new LayoutDefinitionArchive { Id = ARCHIVE_ID };
            _archiveRepository.Setup(x => x.Get(ARCHIVE_ID)).Returns(archive);

            var sut = CriarSut();
            var result = sut.Get(ARCHIVE_ID);

            // SameAs checks that the repository's instance is passed through as is, not copied.
            Assert.That(result, Is.SameAs(archive));
            _archiveRepository.Verify(x => x.Get(ARCHIVE_ID), Times.Once);
        }

        [Test]
        public void Get_DeveLancarArvhiveNotFoundException_QuandoArquivoNaoForEncontrado()
        {
            // Explicit null return drives the not-found branch; the cast picks the right Returns
            // overload.
            _archiveRepository.Setup(x => x.Get(ARCHIVE_ID)).Returns((LayoutDefinitionArchive?)null);

            var sut = CriarSut();

            var result = Assert.Throws<ArvhiveNotFoundException>(() => sut.Get(ARCHIVE_ID));

            // Expected text is the template run through i18n with the id, so the test follows
            // whatever localization i18n applies.
            Assert.That(result.Message, Is.EqualTo("O arquivo de definição de layout com o código [{0}] não foi encontrado.".i18n(ARCHIVE_ID)));
        }

        [Test]
        public void Add_DeveInformarAuditoriaInclusao_QuandoArquivoForGravado()
        {
            var archivePersistido = (LayoutDefinitionArchive)null!;

            // Callback imitates a store assigning identity: it sets Id to 42 and captures the
            // archive so the assertions can inspect what Add received.
            _archiveRepository
                .Setup(x => x.Add(It.IsAny<LayoutDefinitionArchive>()))
                .Callback<LayoutDefinitionArchive>(archive =>
                {
                    archive.Id = ARCHIVE_ID;
                    archivePersistido = archive;
                });

            var sut = CriarSut();
            var fileMemory = new MemoryStream(ConteudoDoArquivo);

            // Must equal 42, which exists only after the callback, so Add has to read Id after
            // calling the repository.
            var result = sut.Add(fileMemory);

            Assert.Multiple(() =>
            {
                Assert.That(result, Is.EqualTo(ARCHIVE_ID));
                Assert.That(archivePersistido, Is.Not.Null);
                Assert.That(archivePersistido.UpdatedAt, Is.EqualTo(DataDoServidor));
                Assert.That(archivePersistido.UpdatedBy, Is.EqualTo(USUARIO_CONECTADO));
                // Same stream instance plus matching bytes shows the caller's stream is kept while
                // its content is copied into File.
                Assert.That(archivePersistido.FileMemory, Is.SameAs(fileMemory));
                Assert.That(archivePersistido.File, Is.EqualTo(ConteudoDoArquivo));
            });
        }

        [Test]
        public void Add_DeveRetornarZero_QuandoRepositorioNaoAtribuirIdentidade()
        {
            var sut = CriarSut();

            // With no callback, Id stays at its default 0 and Add is expected to return it rather
            // than fail.
            var result = sut.Add(new MemoryStream(ConteudoDoArquivo));

            Assert.That(result, Is.EqualTo(0));
        }

        [Test]
        public void Update_DeveAtualizarArquivoExistente_QuandoArquivoForEncontrado()
        {
            var archive = new LayoutDefinitionArchive { Id = ARCHIVE_ID };
            // Prior content [99] makes the assertions prove Update replaces it.
            archive.SetFileMemory(new MemoryStream([99]));

            _archiveRepository.Setup(x => x.Get(ARCHIVE_ID)).Returns(archive);
            var fileMemory = new MemoryStream(ConteudoDoArquivo);

            var sut = CriarSut();

            sut.Update(ARCHIVE_ID, fileMemory);

            Assert.Multiple(() =>
            {
                Assert.That(archive.UpdatedAt, Is.EqualTo(DataDoServidor));
                Assert.That(archive.UpdatedBy, Is.EqualTo(USUARIO_CONECTADO));
                Assert.That(archive.FileMemory, Is.SameAs(fileMemory));
                Assert.That(archive.File, Is.EqualTo(ConteudoDoArquivo));
            });
            // The loaded instance itself, not a new one, must be saved exactly once.
            _archiveRepository.Verify(x => x.Update(archive), Times.Once);
        }

        [Test]
        public void Update_DeveLancarArvhiveNotFoundException_QuandoArquivoNaoForEncontrado()
        {
            _archiveRepository.Setup(x => x.Get(ARCHIVE_ID)).Returns((LayoutDefinitionArchive?)null);

            var sut = CriarSut();

            // With Get returning null, Update is expected to throw the same not-found exception as
            // Get.
            Assert.Throws<ArvhiveNotFoundException>(() => sut.Update(ARCHIVE_ID, new MemoryStream(ConteudoDoArquivo)));
        }
    }
}
