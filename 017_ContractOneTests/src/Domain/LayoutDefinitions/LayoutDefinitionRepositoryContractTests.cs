/*
 * Exercises the shape of ILayoutDefinitionRepository through a Moq mock rather than a real store.
 * Each test stubs or calls one member: Get, GetByQueryParam, GetLinkedArchive, Add or Update. The
 * read tests check that the exact stubbed instance comes back. The write tests check that the mock
 * recorded the call once with the given entity. SetUp builds a new mock before every test, so
 * stubs and recorded calls never carry over between tests.
 */
using ContractOne.Domain.LayoutDefinitions;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.LayoutDefinitions;

[TestFixture]
public class LayoutDefinitionRepositoryContractTests
{
    /// <summary>
    /// Shared id, 11, used both to stub Get and to build the entities, so the stubbed argument and
    /// the call match.
    /// </summary>
    private const int LAYOUT_DEFINITION_ID = 11;

    /// <summary>
    /// Marked null! because NUnit runs SetUp, which assigns it, before each test.
    /// </summary>
    private Mock<ILayoutDefinitionRepository> _repository = null!;

    [SetUp]
    public void SetUp()
    {
        _repository = new Mock<ILayoutDefinitionRepository>();
    }

    [Test]
    public void Get_DeveRetornarDefinicaoDeLayout_QuandoIdForInformado()
    {
        var layoutDefinition = new LayoutDefinition
        {
            Id = LAYOUT_DEFINITION_ID
        };
        // The stub matches only the argument 11; a call with any other id would not hit this
        // setup.
        _repository.Setup(x => x.Get(LAYOUT_DEFINITION_ID))
            .Returns(layoutDefinition);

        var repository = _repository.Object;
        var result = repository.Get(LAYOUT_DEFINITION_ID);

        // Is.SameAs checks reference identity, not equal contents.
        Assert.That(result, Is.SameAs(layoutDefinition));
    }

    [Test]
    public void GetByQueryParam_DeveRetornarDefinicoesDeLayout_QuandoParametrosForemInformados()
    {
        var queryParam = new LayoutDefinitionQueryParam
        {
            UserName = "manager"
        };
        var layoutDefinitions = new List<LayoutDefinition>
        {
            new()
            {
                Id = LAYOUT_DEFINITION_ID
            }
        };
        // The setup is keyed on this queryParam object, so the call below must pass the same
        // instance to get the list back.
        _repository.Setup(x => x.GetByQueryParam(queryParam))
            .Returns(layoutDefinitions);

        var repository = _repository.Object;
        var result = repository.GetByQueryParam(queryParam);

        Assert.That(result, Is.SameAs(layoutDefinitions));
    }

    [Test]
    public void GetLinkedArchive_DeveRetornarArquivoVinculado_QuandoParametrosForemInformados()
    {
        var queryParam = new LayoutDefinitionQueryParam
        {
            UserName = "manager"
        };
        var layoutDefinitionArchive = new LayoutDefinitionArchive
        {
            Id = 3
        };
        // Returns a LayoutDefinitionArchive with Id 3, distinct from the definition id, so the
        // result can't be confused with a layout definition.
        _repository.Setup(x => x.GetLinkedArchive(queryParam))
            .Returns(layoutDefinitionArchive);

        var repository = _repository.Object;
        var result = repository.GetLinkedArchive(queryParam);

        Assert.That(result, Is.SameAs(layoutDefinitionArchive));
    }

    [Test]
    public void Add_DeveReceberDefinicaoDeLayout_QuandoChamado()
    {
        var layoutDefinition = new LayoutDefinition
        {
            Id = LAYOUT_DEFINITION_ID
        };

        var repository = _repository.Object;
        // Add needs no setup because a default Moq mock accepts calls to void members.
        repository.Add(layoutDefinition);

        // Fails if Add was not called exactly once with this same entity.
        _repository.Verify(x => x.Add(layoutDefinition), Times.Once);
    }

    [Test]
    public void Update_DeveReceberDefinicaoDeLayout_QuandoChamado()
    {
        var layoutDefinition = new LayoutDefinition
        {
            Id = LAYOUT_DEFINITION_ID
        };

        var repository = _repository.Object;
        repository.Update(layoutDefinition);

        // Same check as for Add, applied to Update.
        _repository.Verify(x => x.Update(layoutDefinition), Times.Once);
    }
}
