/*
 * Checks that StockPatrimonyService.ExistAnyDeposit passes the warehouse code to
 * IStockPatrimonyRepository unchanged, returns the repository's answer, and calls the repository
 * once per invocation. Each test builds the service over a repository mock that Setup recreates.
 */
using ContractOne.Domain.Contracts.Patrimony;
using Moq;
using NUnit.Framework;
namespace ContractOne.Tests.Domain.Contracts.Patrimony;

[TestFixture]
public class StockPatrimonyServiceTests
{
    /// <summary>
    /// Recreated before every test so that call counts verified in one test never include calls
    /// made by another.
    /// </summary>
    private Mock<IStockPatrimonyRepository> _stockPatrimonyRepositoryMock;

    [SetUp]
    public void Setup()
    {
        _stockPatrimonyRepositoryMock = new Mock<IStockPatrimonyRepository>();
    }

    private StockPatrimonyService CriaSut()
    {
        return new StockPatrimonyService(_stockPatrimonyRepositoryMock.Object);
    }

    [TestCase(true)]
    [TestCase(false)]
    public void
        ExistAnyDeposit_DeveRetornarOResultadoDoRepositorio_QuandoDepositoForInformado(
            bool esperado)
    {
        // arrange
        _stockPatrimonyRepositoryMock.Setup(r => r.ExistAnyDeposit("01"))
            .Returns(esperado);

        var sut = CriaSut();

        // act
        var resultado = sut.ExistAnyDeposit("01");

        // assert
        Assert.That(resultado, Is.EqualTo(esperado));
    }

    /// <summary>
    /// No Setup is made for this call, so only the forwarded argument is checked, not the result.
    /// </summary>
    [Test]
    public void
        ExistAnyDeposit_DeveRepassarOCodigoDoDeposito_QuandoConsultarORepositorio()
    {
        // arrange
        var sut = CriaSut();

        // act
        sut.ExistAnyDeposit("DEP-99");

        // assert
        _stockPatrimonyRepositoryMock.Verify(r => r.ExistAnyDeposit("DEP-99"), Times.Once);
    }

    [TestCase(null)]
    [TestCase("")]
    public void
        ExistAnyDeposit_DeveRepassarOValorRecebido_QuandoCodigoDoDepositoNaoForInformado(string whsCode)
    {
        // arrange
        var sut = CriaSut();
        // act
        var resultado = sut.ExistAnyDeposit(whsCode);

        // assert
        Assert.Multiple(() =>
        {
            // False here comes from the mock's default for an unconfigured bool member. The test
            // therefore shows that the service forwards null and empty codes instead of rejecting
            // or replacing them.
            Assert.That(resultado, Is.False);
            _stockPatrimonyRepositoryMock.Verify(r => r.ExistAnyDeposit(whsCode), Times.Once);
        });
    }

    [Test]
    public void
        ExistAnyDeposit_DeveConsultarORepositorioUmaVezPorChamada_QuandoForInvocadoVariasVezes()
    {
        // arrange
        var sut = CriaSut();

        // act
        sut.ExistAnyDeposit("DEP-01");
        // Repeating the same code shows the result is not cached: two calls must reach the
        // repository twice.
        sut.ExistAnyDeposit("DEP-01");

        // assert
        Assert.Multiple(() =>
        {
            _stockPatrimonyRepositoryMock.Verify(r => r.ExistAnyDeposit("DEP-01"),
                Times.Exactly(2));
            // Fails if the service calls any other repository member besides the two verified
            // calls.
            _stockPatrimonyRepositoryMock.VerifyNoOtherCalls();
        });
    }
}
