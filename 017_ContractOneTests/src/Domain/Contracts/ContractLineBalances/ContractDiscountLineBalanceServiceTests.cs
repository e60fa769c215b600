/*
 * Unit tests for ContractDiscountLineBalanceService, with Moq mocks standing in for the
 * line-balance repository and the contract discount service. SetUp rebuilds both mocks before
 * every test, and CriaSut injects them, so each test's setups and Verify counts are isolated. The
 * tests fix these rules: plain reads and writes pass straight to the repository; a missing last
 * balance counts as zero; a new running Amount is the previous Amount plus AmountIn minus
 * AmountOut; UpdateBalance persists the line and copies Amount into the discount's DiscBalance; a
 * measurement discount larger than the available balance raises DiscountExceedsBalanceException.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Contracts.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLineBalances.Exceptions;
using ContractOne.Domain.Measurements.MeasurementDiscounts;
using ContractDiscountLineBalance = ContractOne.Domain.Contracts.ContractLineBalances.ContractDiscountLineBalance;
using IContractDiscountLineBalanceRepository = ContractOne.Domain.Contracts.ContractLineBalances.IContractDiscountLineBalanceRepository;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLineBalances;

[TestFixture]
public class ContractDiscountLineBalanceServiceTests
{
    /// <summary>
    /// Marked null! because SetUp assigns both mocks before any test body runs.
    /// </summary>
    private Mock<IContractDiscountLineBalanceRepository> _contractDiscountLineBalanceRepositoryMock = null!;
    private Mock<IContractDiscountService> _contractDiscountServiceMock = null!;

    [SetUp]
    public void Setup()
    {
        // Fresh mocks per test keep Times.Once and Times.Never checks from counting calls made by
        // earlier tests.
        _contractDiscountLineBalanceRepositoryMock = new Mock<IContractDiscountLineBalanceRepository>();
        _contractDiscountServiceMock = new Mock<IContractDiscountService>();
    }

    /// <summary>
    /// Constructor order is repository first, then discount service; tests reach the collaborators
    /// only through these two mocks.
    /// </summary>
    private ContractDiscountLineBalanceService CriaSut()
    {
        return new ContractDiscountLineBalanceService(
            _contractDiscountLineBalanceRepositoryMock.Object,
            _contractDiscountServiceMock.Object);
    }

    /// <summary>
    /// AmountOut and Amount keep their default of zero, so UpdateBalance with no previous record
    /// yields Amount 0 + 10 - 0 = 10.
    /// </summary>
    private static ContractDiscountLineBalance CriaSaldoValido(int contractDiscountLineId = 1, decimal amountIn = 10m)
    {
        return new ContractDiscountLineBalance
        {
            ContractDiscountLineId = contractDiscountLineId,
            BaseTypeEnum = BalanceLineTypeEnum.Contract,
            BaseId = 5,
            AmountIn = amountIn
        };
    }

    /// <summary>
    /// The default ContractDiscountId of 10 is the id the CheckifExistsEnoughBalance tests mock the
    /// repository lookup with, and 0 is used to mean no linked contract discount.
    /// </summary>
    private static MeasurementDiscount CriaDescontoDaMedicao(
        int contractDiscountId = 10,
        int measurementId = 4,
        decimal discValue = 30m,
        string descricao = "Desconto Teste")
    {
        return new MeasurementDiscount
        {
            ContractDiscountId = contractDiscountId,
            MeasurementId = measurementId,
            TypeEnum = TypeValueEnum.Value,
            DiscValue = discValue,
            Description = descricao
        };
    }

    [Test]
    public void Get_DeveRetornarSaldoDoRepositorio_QuandoIdForInformado()
    {
        var saldo = CriaSaldoValido();
        _contractDiscountLineBalanceRepositoryMock
            .Setup(r => r.Get(1))
            .Returns(saldo);

        var sut = CriaSut();
        var resultado = sut.Get(1);

        // SameAs checks reference identity, so the service must return the repository's object
        // itself rather than a copy.
        Assert.That(resultado, Is.SameAs(saldo));
    }

    [Test]
    public void GetLastDiscountBalanceByDiscountLineId_DeveRetornarSaldoDoRepositorio_QuandoRegistroExistir()
    {
        var saldo = CriaSaldoValido();
        _contractDiscountLineBalanceRepositoryMock
            .Setup(r => r.GetLastDiscountBalanceByDiscountLineId(1))
            .Returns(saldo);

        var sut = CriaSut();
        var resultado = sut.GetLastDiscountBalanceByDiscountLineId(1);

        Assert.That(resultado, Is.SameAs(saldo));
    }

    [Test]
    public void GetLastDiscountBalanceByDiscountLineId_DeveRetornarSaldoZerado_QuandoRepositorioNaoEncontrarRegistro()
    {
        // The repository returns null here; reading resultado.Amount would throw if the service
        // passed that null through, so the test requires a substituted zero balance.
        _contractDiscountLineBalanceRepositoryMock
            .Setup(r => r.GetLastDiscountBalanceByDiscountLineId(It.IsAny<int>()))
            .Returns((ContractDiscountLineBalance)null!);

        var sut = CriaSut();
        var resultado = sut.GetLastDiscountBalanceByDiscountLineId(1);

        Assert.That(resultado.Amount, Is.EqualTo(decimal.Zero));
    }

    [Test]
    public void Add_DeveDelegarParaRepositorio_QuandoSaldoForValido()
    {
        var saldo = CriaSaldoValido();
        var sut = CriaSut();
        sut.Add(saldo);

        // Times.Once means Add must not call the repository a second time, for example to re-save.
        _contractDiscountLineBalanceRepositoryMock.Verify(r => r.Add(saldo), Times.Once);
    }

    [Test]
    public void Update_DeveDelegarParaRepositorio_QuandoSaldoForInformado()
    {
        var saldo = CriaSaldoValido();
        var sut = CriaSut();
        sut.Update(saldo);

        _contractDiscountLineBalanceRepositoryMock.Verify(r => r.Update(saldo), Times.Once);
    }

    [Test]
    public void SetDiscountBalanceReferences_DeveDefinirOrigemComoMedicao_QuandoDescontoDaMedicaoForInformado()
    {
        // ContractDiscountId 7 becomes the line id and MeasurementId 9 becomes BaseId, with the
        // origin marked as Measurement.
        var measurementDiscount = CriaDescontoDaMedicao(7, 9);
        var saldo = new ContractDiscountLineBalance();
        var sut = CriaSut();

        sut.SetDiscountBalanceReferences(measurementDiscount, saldo);

        Assert.Multiple(() =>
        {
            Assert.That(saldo.ContractDiscountLineId, Is.EqualTo(7));
            Assert.That(saldo.BaseTypeEnum, Is.EqualTo(BalanceLineTypeEnum.Measurement));
            Assert.That(saldo.BaseId, Is.EqualTo(9));
        });
    }

    [Test]
    public void SetDiscountBalanceReferences_DeveDefinirOrigemComoContrato_QuandoDescontoDoContratoForInformado()
    {
        // For a contract discount the discount's own Id 3 becomes the line id and ContractId 11
        // becomes BaseId.
        var contractDiscount = new ContractDiscount { Id = 3, ContractId = 11 };
        var saldo = new ContractDiscountLineBalance();
        var sut = CriaSut();

        sut.SetDiscountBalanceReferences(contractDiscount, saldo);

        Assert.Multiple(() =>
        {
            Assert.That(saldo.ContractDiscountLineId, Is.EqualTo(3));
            Assert.That(saldo.BaseTypeEnum, Is.EqualTo(BalanceLineTypeEnum.Contract));
            Assert.That(saldo.BaseId, Is.EqualTo(11));
        });
    }

    [Test]
    public void SetAmount_DeveCalcularSaldoAPartirDoUltimoRegistro_QuandoExistirSaldoAnterior()
    {
        var saldo = new ContractDiscountLineBalance
        {
            ContractDiscountLineId = 1,
            AmountIn = 20m,
            AmountOut = 5m
        };

        // The previous balance is looked up by the line's ContractDiscountLineId of 1, so the mock
        // answers only for that id.
        _contractDiscountLineBalanceRepositoryMock
            .Setup(r => r.GetLastDiscountBalanceByDiscountLineId(1))
            .Returns(new ContractDiscountLineBalance { Amount = 50m });

        var sut = CriaSut();
        sut.SetAmount(saldo);

        // 50 + 20 - 5 = 65
        Assert.That(saldo.Amount, Is.EqualTo(65m));
    }

    [Test]
    public void SetAmount_DeveConsiderarSaldoAnteriorZerado_QuandoNaoExistirRegistroAnterior()
    {
        var saldo = new ContractDiscountLineBalance
        {
            ContractDiscountLineId = 1,
            AmountIn = 20m,
            AmountOut = 5m
        };

        // With no previous record the starting balance is zero, giving 0 + 20 - 5 = 15.
        _contractDiscountLineBalanceRepositoryMock
            .Setup(r => r.GetLastDiscountBalanceByDiscountLineId(It.IsAny<int>()))
            .Returns((ContractDiscountLineBalance)null!);

        var sut = CriaSut();
        sut.SetAmount(saldo);

        Assert.That(saldo.Amount, Is.EqualTo(15m));
    }

    [Test]
    public void UpdateContractDiscount_DeveAtualizarSaldoDoDescontoEDelegarParaOServico_QuandoSaldoForInformado()
    {
        // DiscBalance starts at 0 so the assertion proves it is overwritten with the line's Amount
        // of 42, not added to it.
        var contractDiscount = new ContractDiscount { Id = 1, DiscBalance = 0m };
        var saldo = new ContractDiscountLineBalance { Amount = 42m };
        var sut = CriaSut();

        sut.UpdateContractDiscount(contractDiscount, saldo);

        Assert.Multiple(() =>
        {
            Assert.That(contractDiscount.DiscBalance, Is.EqualTo(42m));
            _contractDiscountServiceMock.Verify(s => s.Update(contractDiscount), Times.Once);
        });
    }

    [Test]
    public void UpdateBalance_DevePersistirSaldoEAtualizarDescontoDoContrato_QuandoSaldoForValido()
    {
        var contractDiscount = new ContractDiscount { Id = 1, ContractId = 2 };
        var saldo = CriaSaldoValido();
        // No previous balance, so SetAmount yields 0 + 10 = 10; the same 10 must reach DiscBalance
        // and both collaborators must be called once.
        _contractDiscountLineBalanceRepositoryMock
            .Setup(r => r.GetLastDiscountBalanceByDiscountLineId(1))
            .Returns((ContractDiscountLineBalance)null!);

        var sut = CriaSut();
        sut.UpdateBalance(contractDiscount, saldo);

        Assert.Multiple(() =>
        {
            Assert.That(saldo.Amount, Is.EqualTo(10m));
            Assert.That(contractDiscount.DiscBalance, Is.EqualTo(10m));
            _contractDiscountLineBalanceRepositoryMock.Verify(r => r.Add(saldo), Times.Once);
            _contractDiscountServiceMock.Verify(s => s.Update(contractDiscount), Times.Once);
        });
    }

    [Test]
    public void DeductedBalance_DeveZerarEntradaERegistrarSaida_QuandoValorForInformado()
    {
        var contractDiscount = new ContractDiscount { Id = 1, ContractId = 2 };
        // AmountIn of 999 shows that DeductedBalance discards the incoming amount: the result is 0
        // + 0 - 7 = -7, not 992.
        var saldo = CriaSaldoValido(amountIn: 999);
        _contractDiscountLineBalanceRepositoryMock
            .Setup(r => r.GetLastDiscountBalanceByDiscountLineId(1))
            .Returns((ContractDiscountLineBalance)null!);

        var sut = CriaSut();
        sut.DeductedBalance(contractDiscount, saldo, 7m);

        Assert.Multiple(() =>
        {
            Assert.That(saldo.AmountIn, Is.EqualTo(decimal.Zero));
            Assert.That(saldo.AmountOut, Is.EqualTo(7m));
            // A negative running balance is accepted here; nothing in this path rejects going
            // below zero.
            Assert.That(saldo.Amount, Is.EqualTo(-7m));
            Assert.That(contractDiscount.DiscBalance, Is.EqualTo(-7m));
            _contractDiscountLineBalanceRepositoryMock.Verify(r => r.Add(saldo), Times.Once);
        });
    }

    [Test]
    public void CheckifExistsEnoughBalance_DeveLancarExcecao_QuandoSaldoForMenorQueODesconto()
    {
        var measurementDiscount = CriaDescontoDaMedicao(discValue: 50m, descricao: "Desconto X");
       // Lookup uses the discount's ContractDiscountId 10; the last Amount of 20 is below
       // DiscValue 50, so the check must throw.
       _contractDiscountLineBalanceRepositoryMock
            .Setup(r => r.GetLastDiscountBalanceByDiscountLineId(10))
            .Returns(new ContractDiscountLineBalance { Amount = 20m });

        var sut = CriaSut();

        var ex = Assert.Throws<DiscountExceedsBalanceException>(() =>
            sut.CheckifExistsEnoughBalance(measurementDiscount));

        Assert.Multiple(() =>
        {
            // The message must name the discount by its description and show the available balance
            // of 20.
            Assert.That(ex.Message, Does.Contain("Desconto X"));
            Assert.That(ex.Message, Does.Contain("20"));
        });
    }

    [Test]
    public void CheckifExistsEnoughBalance_NaoDeveLancarExcecao_QuandoSaldoForSuficiente()
    {
       var measurementDiscount = CriaDescontoDaMedicao(discValue: 50m);

        // Balance equal to the discount value (50 against 50) must pass, so only a balance
        // strictly below the value throws.
        _contractDiscountLineBalanceRepositoryMock
            .Setup(r => r.GetLastDiscountBalanceByDiscountLineId(10))
            .Returns(new ContractDiscountLineBalance { Amount = 50m });

        var sut = CriaSut();

        Assert.DoesNotThrow(() => sut.CheckifExistsEnoughBalance(measurementDiscount));
    }

    [Test]
    public void CheckifExistsEnoughBalance_NaoDeveConsultarRepositorio_QuandoDescontoNaoEstiverVinculadoAoContrato()
    {
        // ContractDiscountId 0 marks a measurement discount with no contract discount line, and
        // the check must skip the balance lookup entirely.
        var measurementDiscount = CriaDescontoDaMedicao(0);
        var sut = CriaSut();

        sut.CheckifExistsEnoughBalance(measurementDiscount);

        // Times.Never with It.IsAny fails on a lookup for any id, including 0.
        _contractDiscountLineBalanceRepositoryMock.Verify(
            r => r.GetLastDiscountBalanceByDiscountLineId(It.IsAny<int>()),
            Times.Never);
    }
}
