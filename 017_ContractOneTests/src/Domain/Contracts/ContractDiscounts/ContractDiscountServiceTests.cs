/*
 * Unit tests check that ContractDiscountService forwards Get, Add and Update to an
 * IContractDiscountRepository mocked with Moq. Each test gets a fresh mock from Setup and builds
 * the service around it through CriaSut. It then either stubs what the repository returns or
 * verifies the call the service passed on. Test discounts are built with
 * ContractProcessHelper.CriaContractDiscount.
 */
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Contracts;
using ContractOne.Tests.Domain.Contracts.Helpers;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractDiscounts;

[TestFixture]
public class ContractDiscountServiceTests
{
    private Mock<IContractDiscountRepository> _contractDiscountRepositoryMock;

    /// <summary>
    /// NUnit runs this before every test, so stubs and recorded calls never carry over from one
    /// test to the next.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _contractDiscountRepositoryMock = new Mock<IContractDiscountRepository>();
    }

    /// <summary>
    /// Wraps the current test's mock, so stubs and verifications on _contractDiscountRepositoryMock
    /// apply to the service under test.
    /// </summary>
    private ContractDiscountService CriaSut() 
        => new ContractDiscountService(_contractDiscountRepositoryMock.Object);

    [Test]
    public void Get_DeveRetornarDescontoDoRepositorio_QuandoIdForInformado()
    {
        var desconto = ContractProcessHelper.CriaContractDiscount(4, 1, 1, "Desconto Teste", TypeValueEnum.Value, 10m, 100m);

        _contractDiscountRepositoryMock
            .Setup(r => r.Get(4))
            .Returns(desconto);

        var sut = CriaSut();

        var resultado = sut.Get(4);

        // Is.SameAs checks reference identity, so the service must hand back the repository's own
        // object.
        Assert.That(resultado, Is.SameAs(desconto));
    }

    [Test]
    public void Get_DeveRetornarNulo_QuandoRepositorioNaoEncontrarODesconto()
    {
        _contractDiscountRepositoryMock
            .Setup(r => r.Get(It.IsAny<int>()))
            .Returns((ContractDiscount)null);

        var sut = CriaSut();

        var resultado = sut.Get(99);

        Assert.That(resultado, Is.Null);
    }

    [Test]
    public void Add_DevePersistirDesconto_QuandoDescontoForValido()
    {
        var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value, 10m, 100m);

        var sut = CriaSut();

        sut.Add(desconto);

        // Times.Once fails if Add reaches the repository zero times or more than once.
        _contractDiscountRepositoryMock.Verify(r => r.Add(desconto), Times.Once);
    }

    [Test]
    public void Update_DeveAtualizarDesconto_QuandoDescontoForValido()
    {
        var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value, 10m, 100m);

        var sut = CriaSut();

        sut.Update(desconto);

        _contractDiscountRepositoryMock.Verify(r => r.Update(desconto), Times.Once);
    }

    [Test]
    public void Update_DeveAtualizarDescontoSemExigirGrupo_QuandoGrupoNaoForInformado()
    {
        // Same values as the previous test except the third argument, which is 0; Update must
        // still reach the repository exactly once.
        var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 0, "Desconto Teste", TypeValueEnum.Value, 10m, 100m);

        var sut = CriaSut();

        sut.Update(desconto);

        _contractDiscountRepositoryMock.Verify(r => r.Update(desconto), Times.Once);
    }
}
