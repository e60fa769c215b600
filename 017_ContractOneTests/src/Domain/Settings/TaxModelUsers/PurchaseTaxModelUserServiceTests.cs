/*
 * Verifies that PurchaseTaxModelUserService passes reads and writes straight to its repository.
 * Get must return the very instance the mocked repository supplies, and Add and Update must each
 * pass the same model through exactly once. A fresh mock is created for each test, so call counts
 * from one test never reach another test's Verify.
 */
using ContractOne.Domain.Settings.TaxModelUsers;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Settings.TaxModelUsers;

[TestFixture]
public class PurchaseTaxModelUserServiceTests
{
    private Mock<IPurchaseTaxModelUserRepository> _repositoryMock;

    [SetUp]
    public void SetUp()
    {
        _repositoryMock = new Mock<IPurchaseTaxModelUserRepository>();
    }

    [Test]
    public void Get_DeveRetornarModelo_QuandoRepositorioEncontrarModelo()
    {
        var expectedModel = new PurchaseTaxModelUser { Id = 1 };
        _repositoryMock.Setup(x => x.Get(1)).Returns(expectedModel);
        var service = new PurchaseTaxModelUserService(_repositoryMock.Object);

        PurchaseTaxModelUser result = service.Get(1);

        // SameAs proves the service returns the repository's object by reference, not an equal
        // copy.
        Assert.That(result, Is.SameAs(expectedModel));
    }

    [Test]
    public void Add_DevePersistirModelo_QuandoModeloForInformado()
    {
        var model = new PurchaseTaxModelUser { Id = 1 };
        var service = new PurchaseTaxModelUserService(_repositoryMock.Object);

        service.Add(model);

        // Times.Once fails on both zero calls and repeated calls.
        _repositoryMock.Verify(x => x.Add(model), Times.Once);
    }

    [Test]
    public void Update_DevePersistirModelo_QuandoModeloForInformado()
    {
        var model = new PurchaseTaxModelUser { Id = 1 };
        var service = new PurchaseTaxModelUserService(_repositoryMock.Object);

        service.Update(model);

        _repositoryMock.Verify(x => x.Update(model), Times.Once);
    }
}
