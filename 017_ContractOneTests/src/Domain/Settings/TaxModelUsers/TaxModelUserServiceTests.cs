/*
 * Covers TaxModelUserService lookups against a mocked repository and a mocked company source
 * service, with the static Verify.SetIsBrCompany flag choosing the branch taken when no model
 * exists. When the repository returns a model, the tests expect it back unchanged and no company
 * lookup. When it returns null, a Brazilian company gets UsageNotDefineInTaxModelUserException
 * naming the company, while any other company gets a blank model. The flag is static state shared
 * across tests, so it is reset both before and after each test.
 */
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.TaxModelUsers;
using ContractOne.Domain.Settings.TaxModelUsers.Exceptions;
using Moq;
using NUnit.Framework;
using ContractOne.Common.Verifications;

namespace ContractOne.Tests.Domain.Settings.TaxModelUsers;

[TestFixture]
public class TaxModelUserServiceTests
{
    /// <summary>
    /// These ids are reused in the setups and the calls; a setup keyed on different values would
    /// leave the loose mock returning its default null.
    /// </summary>
    private readonly int _companySouceId = 2;
    private readonly int _usageId = 3;
    private Mock<ITaxModelUserRepository> _repositoryMock;
    private Mock<ICompanySourceService> _companySourceServiceMock;

    [SetUp]
    public void SetUp()
    {
        Verify.SetIsBrCompany(false);
        _repositoryMock = new Mock<ITaxModelUserRepository>();
        _companySourceServiceMock = new Mock<ICompanySourceService>();
    }

    [TearDown]
    public void TearDown()
    {
        Verify.SetIsBrCompany(false);
    }

    [Test]
    public void Get_DeveRetornarModelo_QuandoRepositorioEncontrarModelo()
    {
        var expectedModel = new TaxModelUser { Id = 1 };
        _repositoryMock.Setup(x => x.Get(1)).Returns(expectedModel);
        TaxModelUserService service = CriarSut();

        TaxModelUser result = service.Get(1);

        Assert.That(result, Is.SameAs(expectedModel));
    }

    [Test]
    public void GetByCompanySourceIdAndUsageId_DeveRetornarModelo_QuandoRepositorioEncontrarModelo()
    {
        var expectedModel = new TaxModelUser { Id = 1 };
        _repositoryMock.Setup(x => x.GetByCompanySourceIdAndUsageId(_companySouceId, _usageId)).Returns(expectedModel);
        TaxModelUserService service = CriarSut();

        TaxModelUser result = service.GetByCompanySourceIdAndUsageId(_companySouceId, _usageId);

        Assert.That(result, Is.SameAs(expectedModel));
        _companySourceServiceMock.Verify(x => x.Get(It.IsAny<int>()), Times.Never);
    }

    [Test]
    public void GetByCompanySourceIdAndUsageId_DeveLancarUsageNotDefineInTaxModelUserException_QuandoEmpresaBrasileiraNaoPossuirModelo()
    {
        Verify.SetIsBrCompany(true);
        _repositoryMock.Setup(x => x.GetByCompanySourceIdAndUsageId(_companySouceId, _usageId)).Returns((TaxModelUser)null);
        // Id 2 matches _companySouceId, so this setup answers the lookup the service makes to put
        // the company name in the exception message.
        _companySourceServiceMock.Setup(x => x.Get(2)).Returns(new CompanySource { CompanyName = "Empresa" });
        TaxModelUserService sut = CriarSut();

        UsageNotDefineInTaxModelUserException result = Assert.Throws<UsageNotDefineInTaxModelUserException>(() =>
            sut.GetByCompanySourceIdAndUsageId(_companySouceId, _usageId));

        Assert.That(result.Message, Does.Contain("Empresa"));
        _companySourceServiceMock.Verify(x => x.Get(_companySouceId), Times.Once);
    }

    [Test]
    public void GetByCompanySourceIdAndUsageId_DeveRetornarModeloVazio_QuandoEmpresaNaoForBrasileiraENaoPossuirModelo()
    {
        _repositoryMock.Setup(x => x.GetByCompanySourceIdAndUsageId(_companySouceId, _usageId)).Returns((TaxModelUser)null);
        TaxModelUserService sut = CriarSut();

        TaxModelUser result = sut.GetByCompanySourceIdAndUsageId(_companySouceId, _usageId);

        // A non-Brazilian company with no stored model gets an empty TaxModelUser with Id 0
        // instead of null.
        Assert.That(result, Is.Not.Null);
        Assert.That(result.Id, Is.EqualTo(0));
        _companySourceServiceMock.Verify(x => x.Get(It.IsAny<int>()), Times.Never);
    }

    [Test]
    public void AsserUsageIsNotEmpty_NaoDeveConsultarEmpresa_QuandoModeloPossuirIdentificador()
    {
        Verify.SetIsBrCompany(true);
        TaxModelUserService sut = CriarSut();
        var model = new TaxModelUser { Id = 1 };

        // Even with the flag set to Brazilian, the test expects a model with a non-zero Id to pass
        // without any company lookup.
        Assert.DoesNotThrow(() => sut.AsserUsageIsNotEmpty(model, _companySouceId));

        _companySourceServiceMock.Verify(x => x.Get(It.IsAny<int>()), Times.Never);
    }

    /// <summary>
    /// Builds a new service from the current mocks. Setups made later on the same mocks still
    /// apply, because the service holds the mocks' proxy objects.
    /// </summary>
    private TaxModelUserService CriarSut()
        => new(_repositoryMock.Object, _companySourceServiceMock.Object);
}
