/*
 * Exercises the archive repository interface through a Moq mock rather than a real store. Get is
 * set up to return either a prepared archive or null for id 21. Add and Update are called and then
 * verified to have received the exact instance once.
 */
using ContractOne.Domain.LayoutDefinitions;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.LayoutDefinitions;

[TestFixture]
public class LayoutDefinitionArchiveRepositoryContractTests
{
    private const int ARCHIVE_ID = 21;

    private Mock<ILayoutDefinitionArchiveRepository> _repository;

    /// <summary>
    /// NUnit runs this before every test, so each test gets a fresh mock and no setups or recorded
    /// calls carry over.
    /// </summary>
    [SetUp]
    public void SetUp()
    {
        _repository = new Mock<ILayoutDefinitionArchiveRepository>();
    }

    [Test]
    public void Get_DeveRetornarArquivo_QuandoIdForInformado()
    {
        var archive = new LayoutDefinitionArchive
        {
            Id       = ARCHIVE_ID
        };

        _repository.Setup(x => x.Get(ARCHIVE_ID)).Returns(archive);

        ILayoutDefinitionArchiveRepository repository = _repository.Object;

        var result = repository.Get(ARCHIVE_ID);

        // SameAs demands the very instance given to Setup, not an equal copy.
        Assert.That(result, Is.SameAs(archive));
    }

    [Test]
    public void Get_DeveRetornarNulo_QuandoArquivoNaoExistir()
    {
        // The cast selects the typed Returns overload, which a bare null cannot do. The ! only
        // silences the nullable warning.
        _repository.Setup(x => x.Get(ARCHIVE_ID)).Returns((LayoutDefinitionArchive)null!);

        ILayoutDefinitionArchiveRepository repository = _repository.Object;

        var result = repository.Get(ARCHIVE_ID);

        Assert.That(result, Is.Null);
    }

    [Test]
    public void Add_DeveReceberArquivo_QuandoChamado()
    {
        var archive = new LayoutDefinitionArchive
        {
            Id       = ARCHIVE_ID
        };

        ILayoutDefinitionArchiveRepository repository = _repository.Object;

        repository.Add(archive);

        // Fails if Add got a different instance, was never called, or was called more than once.
        _repository.Verify(x => x.Add(archive), Times.Once);
    }

    [Test]
    public void Update_DeveReceberArquivo_QuandoChamado()
    {
        var archive = new LayoutDefinitionArchive
        {
            Id       = ARCHIVE_ID
        };

        ILayoutDefinitionArchiveRepository repository = _repository.Object;

        repository.Update(archive);

        _repository.Verify(x => x.Update(archive), Times.Once);
    }
}
