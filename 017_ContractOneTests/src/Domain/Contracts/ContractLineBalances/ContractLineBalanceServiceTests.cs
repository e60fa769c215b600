/*
 * Tests how the contract line balance service reads, corrects and recalculates balances. Each test
 * builds the service over two Moq mocks: one for the balance repository and one for the contract
 * line service. The arrange step stubs the repository lookups, mainly the last balance of a line.
 * The tests then check either the fields written on the balance or contract line objects, or which
 * repository and service calls were made. Together they cover four behaviours: delegation to the
 * repository, tolerance-based correction of a short balance, the running-balance arithmetic, and
 * copying the result back onto the contract line.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Tests.Domain.Contracts.Helpers;
using Moq;
using NUnit.Framework;
using BalanceLineTypeEnum = ContractOne.Domain.Contracts.ContractLineBalances.BalanceLineTypeEnum;

namespace ContractOne.Tests.Domain.Contracts.ContractLineBalances;

/// <summary>
/// Testa as regras de saldo de linhas do contrato.
/// Foco: calculo de saldo anterior/atual e propagacao para a linha do contrato.
/// </summary>
[TestFixture]
public class ContractLineBalanceServiceTests
{
    /// <summary>
    /// Recreated before every test, so stubs and call counts from one test never carry into
    /// another.
    /// </summary>
    private Mock<IContractLineBalanceRepository> _contractLineBalanceRepositoryMock;
    private Mock<IContractLineService> _contractLineServiceMock;

    /// <summary>
    /// NUnit runs this before each test, which gives every test fresh mocks with no setups and no
    /// recorded calls.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _contractLineBalanceRepositoryMock = new Mock<IContractLineBalanceRepository>();
        _contractLineServiceMock = new Mock<IContractLineService>();
    }

    /// <summary>
    /// Builds the service over the current mock instances, so setups and verifications made on the
    /// fields apply to the calls made through it.
    /// </summary>
    private ContractLineBalanceService CriaSut()
        => new(_contractLineBalanceRepositoryMock.Object, _contractLineServiceMock.Object);

    [Test]
    public void Get_DeveRetornarSaldoDoRepositorio_QuandoIdForInformado()
    {
        var saldo = ContractProcessHelper.CriaContractLineBalance(1);
        // Is.SameAs checks reference identity, so the test requires the service to return the
        // repository's own object rather than a copy.
        _contractLineBalanceRepositoryMock.Setup(r => r.Get(1)).Returns(saldo);
        var sut = CriaSut();

        var resultado = sut.Get(1);

        Assert.That(resultado, Is.SameAs(saldo));
    }

    [Test]
    public void GetLastByContractLine_DeveRetornarUltimoSaldo_QuandoRepositorioEncontrarRegistro()
    {
        var saldo = ContractProcessHelper.CriaContractLineBalance(1, 5m, 50m);
        _contractLineBalanceRepositoryMock.Setup(r => r.GetLastByContractLine(1)).Returns(saldo);
        var sut = CriaSut();

        var resultado = sut.GetLastByContractLine(1);

        Assert.That(resultado, Is.SameAs(saldo));
    }

    [Test]
    public void GetLastByContractLine_DeveRetornarSaldoZerado_QuandoRepositorioNaoEncontrarRegistro()
    {
        // The repository returns null for any line id, and the service must then return a zero
        // balance instead of null.
        _contractLineBalanceRepositoryMock
            .Setup(r => r.GetLastByContractLine(It.IsAny<int>()))
            .Returns(null as ContractLineBalance);
        var sut = CriaSut();

        var resultado = sut.GetLastByContractLine(1);

        Assert.Multiple(() =>
        {
            Assert.That(resultado.Quantity, Is.EqualTo(0m));
            Assert.That(resultado.Amount, Is.EqualTo(0m));
        });
    }

    [Test]
    public void GetContracLineBalances_DeveRetornarSaldosDoRepositorio_QuandoContratoForInformado()
    {
        var saldos = new List<ContractLineBalance> { ContractProcessHelper.CriaContractLineBalance(1) };
        // The contract id 3 is stubbed, and the same list instance must come back.
        _contractLineBalanceRepositoryMock.Setup(r => r.GetContracLineBalances(3)).Returns(saldos);
        var sut = CriaSut();

        var resultado = sut.GetContracLineBalances(3);

        Assert.That(resultado, Is.SameAs(saldos));
    }

    [Test]
    public void Add_DeveDelegarParaRepositorio_QuandoSaldoForInformado()
    {
        var saldo = ContractProcessHelper.CriaContractLineBalance(1);
        var sut = CriaSut();

        sut.Add(saldo);

        // Add must reach the repository exactly once, with the same object.
        _contractLineBalanceRepositoryMock.Verify(r => r.Add(saldo), Times.Once);
    }

    [Test]
    public void Update_DeveDelegarParaRepositorio_QuandoSaldoForInformado()
    {
        var saldo = ContractProcessHelper.CriaContractLineBalance(1);
        var sut = CriaSut();

        sut.Update(saldo);

        // Update must reach the repository exactly once, with the same object.
        _contractLineBalanceRepositoryMock.Verify(r => r.Update(saldo), Times.Once);
    }

    [Test]
    public void CheckifExistsEnoughBalance_DeveCorrigirQuantidade_QuandoDiferencaEstiverDentroDaTolerancia()
    {
        // The measured quantity is 10 and the stored balance is 9.999. The gap of 0.001 is below
        // the 0.01 given to the setting, so the balance is corrected rather than rejected.
        var measurementLine = ContractProcessHelper.CriaMeasurementLine(1, 5, 1, 10m, 100m);
        var setting = ContractProcessHelper.CriaSetting(false, 0.01m, false);
        var saldo = ContractProcessHelper.CriaContractLineBalance(1, 9.999m, 0m);
        _contractLineBalanceRepositoryMock
            .Setup(r => r.GetLastByContractLine(measurementLine.ContractLineId)).Returns(saldo);
        var sut = CriaSut();

        sut.CheckifExistsEnoughBalance(measurementLine, setting);

        Assert.Multiple(() =>
        {
            // The pre-correction quantity is kept in QtdBeforeCorrection. Quantity is raised to
            // the measured 10, and the corrected balance is saved through Update.
            Assert.That(saldo.QtdBeforeCorrection, Is.EqualTo(9.999m));
            Assert.That(saldo.Quantity, Is.EqualTo(10m));
            _contractLineBalanceRepositoryMock.Verify(r => r.Update(saldo), Times.Once);
        });
    }

    [Test]
    public void CheckifExistsEnoughBalance_DeveIncluirSaldoCorrigido_QuandoLinhaNaoTiverSaldoAnterior()
    {
        // There is no stored balance, so the starting quantity is zero. The measured 0.005 is
        // within the 0.01 tolerance.
        var measurementLine = ContractProcessHelper.CriaMeasurementLine(1, 5, 1, 0.005m, 1m);
        var setting = ContractProcessHelper.CriaSetting(false, 0.01m, false);
        _contractLineBalanceRepositoryMock
            .Setup(r => r.GetLastByContractLine(measurementLine.ContractLineId)).Returns(null as ContractLineBalance);
        var sut = CriaSut();

        sut.CheckifExistsEnoughBalance(measurementLine, setting);

        // With no existing record, the corrected balance is inserted through Add, not Update. It
        // carries the measurement line's ContractLineId and the measured quantity of 0.005.
        _contractLineBalanceRepositoryMock.Verify(r => r.Add(It.Is<ContractLineBalance>(b =>
            b.ContractLineId == measurementLine.ContractLineId && b.Quantity == 0.005m)), Times.Once);
    }

    [Test]
    public void CheckifExistsEnoughBalance_DeveLancarExcecao_QuandoDiferencaUltrapassarATolerancia()
    {
        // The stored balance is 5 against a measured 10. The gap of 5 is far above the 0.01
        // tolerance, so a plain Exception is expected.
        var measurementLine = ContractProcessHelper.CriaMeasurementLine(1, 5, 1, 10m, 100m);
        var setting = ContractProcessHelper.CriaSetting(false, 0.01m, false);
        _contractLineBalanceRepositoryMock
            .Setup(r => r.GetLastByContractLine(measurementLine.ContractLineId))
            .Returns(ContractProcessHelper.CriaContractLineBalance(1, 5m));
        var sut = CriaSut();

        var ex = Assert.Throws<Exception>(() => sut.CheckifExistsEnoughBalance(measurementLine, setting));

        // The failure message must contain the text ITEM01.
        Assert.That(ex.Message, Does.Contain("ITEM01"));
    }

    [Test]
    public void CorrectQuantity_DeveLancarExcecaoComItem_QuandoNaoHouverSaldoSuficiente()
    {
        // CorrectQuantity is called directly with a zero tolerance, a balance of 1 and a required
        // 10. The shortfall cannot be absorbed, so it throws.
        var measurementLine = ContractProcessHelper.CriaMeasurementLine(1, 5, 1, 10m, 100m);
        var saldo = ContractProcessHelper.CriaContractLineBalance(1, 1m);
        var setting = ContractProcessHelper.CriaSetting(false, 0m, false);
        var sut = CriaSut();

        var ex = Assert.Throws<Exception>(() => sut.CorrectQuantity(measurementLine, 10m, saldo, setting));

        // This message must name the item with the text Item Teste.
        Assert.That(ex!.Message, Does.Contain("Item Teste"));
    }

    [Test]
    public void SetBalanceReference_DeveDefinirOrigemComoFaturamento_QuandoLinhaDoContratoForDeFaturamento()
    {
        // The helper arguments map to BaseLineId 8, BaseId 4 and ContractLineId 2. Distinct values
        // catch any field mix-up, and the Installment billing type counts as billing.
        var measurementLine = ContractProcessHelper.CriaMeasurementLine(8, 4, 2, 10m, 100m);
        var contractLine = ContractProcessHelper.CriaContractLine(1, BillingTypeEnum.Installment);
        var saldo = new ContractLineBalance();
        var sut = CriaSut();

        sut.SetBalanceReference(measurementLine, saldo, contractLine);

        Assert.Multiple(() =>
        {
            // Each reference field is asserted separately, so if the service swaps any two of
            // them, one of these assertions fails.
            Assert.That(saldo.ContractLineId, Is.EqualTo(2));
            Assert.That(saldo.BaseTypeEnum, Is.EqualTo(BalanceLineTypeEnum.Billing));
            Assert.That(saldo.BaseId, Is.EqualTo(4));
            Assert.That(saldo.BaseLineId, Is.EqualTo(8));
        });
    }

    [Test]
    public void SetBalanceReference_DeveDefinirOrigemComoMedicao_QuandoLinhaDoContratoNaoForDeFaturamento()
    {
        // Any billing type other than the billing one, here None, marks the balance as
        // coming from a measurement.
        var measurementLine = ContractProcessHelper.CriaMeasurementLine(1, 5, 1, 10m, 100m);
        var contractLine = ContractProcessHelper.CriaContractLine(1, BillingTypeEnum.None);
        var saldo = new ContractLineBalance();
        var sut = CriaSut();

        sut.SetBalanceReference(measurementLine, saldo, contractLine);

        // Only the origin type is checked here; the id mapping is covered by the previous test.
        Assert.That(saldo.BaseTypeEnum, Is.EqualTo(BalanceLineTypeEnum.Measurement));
    }

    [Test]
    public void
        SetQuantityAndAmount_DeveCalcularSaldoAPartirDoUltimoRegistro_QuandoExistirSaldoAnterior()
    {
        // The new balance records 2 in and 5 out in quantity, and 20 in and 50 out in amount.
        var saldo = new ContractLineBalance
        { ContractLineId = 1, QuantityIn = 2m, QuantityOut = 5m, AmountIn = 20m, AmountOut = 50m };
        _contractLineBalanceRepositoryMock
            .Setup(r => r.GetLastByContractLine(1))
            .Returns(ContractProcessHelper.CriaContractLineBalance(1, 10m, 100m));
        var sut = CriaSut();

        sut.SetQuantityAndAmount(saldo);

        Assert.Multiple(() =>
        {
            // The result is previous plus entries minus exits: 10 + 2 − 5 = 7 and 100 + 20 − 50 =
            // 70.
            Assert.That(saldo.Quantity, Is.EqualTo(7m));
            Assert.That(saldo.Amount, Is.EqualTo(70m));
        });
    }

    [Test]
    public void
        UpdateBalance_DeveUsarApenasAsEntradas_QuandoContratoEstiverPendenteDeAprovacao()
    {
        // The contract is created with status PendingApproval, which switches UpdateBalance to its
        // entries-only path.
        var contract = ContractProcessHelper.CriaContrato(1, ContractTypeEnum.Customer,
            ContractStatusEnum.PendingApproval, true);
        var contractLine = ContractProcessHelper.CriaContractLine(1, BillingTypeEnum.None);
        var saldo = new ContractLineBalance { QuantityIn = 3m, AmountIn = 30m, QuantityOut = 1m, AmountOut = 10m };
        var sut = CriaSut();

        sut.UpdateBalance(contractLine, saldo, contract);

        Assert.Multiple(() =>
        {
            // Only the entries count, giving 3 and 30. The exits of 1 and 10 are ignored.
            Assert.That(saldo.Quantity, Is.EqualTo(3m));
            Assert.That(saldo.Amount, Is.EqualTo(30m));
            // On this path the previous balance is never looked up.
            _contractLineBalanceRepositoryMock.Verify(r => r.GetLastByContractLine(It.IsAny<int>()), Times.Never);
        });
    }

    [Test]
    public void UpdateBalance_DevePersistirSaldoEAtualizarLinhaDoContrato_QuandoContratoNaoEstiverPendente()
    {
        // An Active contract takes the full path: look up the previous balance, persist, and
        // update the contract line.
        var contract = ContractProcessHelper.CriaContrato(1, ContractTypeEnum.Customer,
            ContractStatusEnum.Active, true);
        var contractLine = ContractProcessHelper.CriaContractLine(1, BillingTypeEnum.None);
        // The balance only records exits of 4 in quantity and 40 in amount.
        var saldo = new ContractLineBalance { ContractLineId = 1, QuantityOut = 4m, AmountOut = 40m };
        _contractLineBalanceRepositoryMock
            .Setup(r => r.GetLastByContractLine(1))
            .Returns(ContractProcessHelper.CriaContractLineBalance(1, 10m, 100m));
        var sut = CriaSut();

        sut.UpdateBalance(contractLine, saldo, contract);

        Assert.Multiple(() =>
        {
            // The previous 10 and 100 minus the exits give 6 and 60, which are copied onto the
            // contract line.
            Assert.That(contractLine.QuantityBalance, Is.EqualTo(6m));
            Assert.That(contractLine.LineTotalBalance, Is.EqualTo(60m));
            // The new balance is inserted once and the contract line is saved once through the
            // contract line service.
            _contractLineBalanceRepositoryMock.Verify(r => r.Add(saldo), Times.Once);
            _contractLineServiceMock.Verify(s => s.Update(contractLine), Times.Once);
        });
    }

    [Test]
    public void
        DeductedBalance_DeveZerarEntradasERegistrarSaidas_QuandoValoresForemInformados()
    {
        var contract = ContractProcessHelper.CriaContrato(1, ContractTypeEnum.Customer,
            ContractStatusEnum.PendingApproval, true);
        var contractLine = ContractProcessHelper.CriaContractLine(1, BillingTypeEnum.None);
        // The entries start at 9 and 90 so the test can show that they are overwritten.
        var saldo = new ContractLineBalance { QuantityIn = 9m, AmountIn = 90m };
        var sut = CriaSut();

        // DeductedBalance receives 4 and 40 as the amounts to take out.
        sut.DeductedBalance(contractLine, saldo, 4m, 40m, contract);

        Assert.Multiple(() =>
        {
            // After the call the entries are zero and the given values sit in the exit fields.
            Assert.That(saldo.QuantityIn, Is.EqualTo(0m));
            Assert.That(saldo.AmountIn, Is.EqualTo(0m));
            Assert.That(saldo.QuantityOut, Is.EqualTo(4m));
            Assert.That(saldo.AmountOut, Is.EqualTo(40m));
        });
    }

    [Test]
    public void UpdateContractLine_DeveReplicarSaldosNaLinhaDoContrato_QuandoSaldoForInformado()
    {
        var contractLine = ContractProcessHelper.CriaContractLine(1, BillingTypeEnum.None);
        // The corrected balance holds quantity 7 and amount 70.
        var saldoCorrigido = ContractProcessHelper.CriaContractLineBalance(1, 7m, 70m);
        var sut = CriaSut();

        sut.UpdateContractLine(contractLine, saldoCorrigido);

        Assert.Multiple(() =>
        {
            // Quantity maps to QuantityBalance and amount maps to LineTotalBalance, then the line
            // is saved once.
            Assert.That(contractLine.QuantityBalance, Is.EqualTo(7m));
            Assert.That(contractLine.LineTotalBalance, Is.EqualTo(70m));
            _contractLineServiceMock.Verify(s => s.Update(contractLine), Times.Once);
        });
    }

    [Test]
    public void Deducted_NaoDeveFazerNada_QuandoLinhaDaMedicaoNaoEstiverMedida()
    {
        // The measured quantity is 0, which the test treats as a line that was not measured.
        var measurementLine = ContractProcessHelper.CriaMeasurementLine(1, 5, 1, 0m, 100m);
        var contract = ContractProcessHelper.CriaContrato(1, ContractTypeEnum.Customer,
            ContractStatusEnum.Active, true);
        var sut = CriaSut();

        // The date passed in has no effect on this path.
        sut.Deducted(measurementLine, contract, new DateTime(2026, 1, 10));

        Assert.Multiple(() =>
        {
            // Neither Add nor Update may run, so no balance record is written for an unmeasured
            // line.
            _contractLineBalanceRepositoryMock.Verify(r => r.Add(It.IsAny<ContractLineBalance>()), Times.Never);
            _contractLineBalanceRepositoryMock.Verify(r => r.Update(It.IsAny<ContractLineBalance>()), Times.Never);
        });
    }
}
