/*
 * Checks that ContractLineBalance keeps its enum view, BaseTypeEnum, and its integer view,
 * BaseTypeId, in step in both directions, and that Id round-trips.
 */
using ContractOne.Domain.Contracts.ContractLineBalances;

namespace ContractOne.Tests.Domain.Contracts.ContractLineBalances;

[TestFixture]
public class ContractLineBalanceTests
{
    /// <summary>
    /// Each enum member, None included, runs as its own case, and BaseTypeId must equal the
    /// member's underlying integer.
    /// </summary>
    [TestCase(BalanceLineTypeEnum.Contract)]
    [TestCase(BalanceLineTypeEnum.InitialMeasurement)]
    [TestCase(BalanceLineTypeEnum.Additive)]
    [TestCase(BalanceLineTypeEnum.Measurement)]
    [TestCase(BalanceLineTypeEnum.Dissolution)]
    [TestCase(BalanceLineTypeEnum.Billing)]
    [TestCase(BalanceLineTypeEnum.None)]
    public void BaseTypeEnum_DeveRefletirNoBaseTypeId_QuandoOrigemForAtribuida(BalanceLineTypeEnum origem)
    {
        ContractLineBalance saldo = new();

        saldo.BaseTypeEnum = origem;

        Assert.That(saldo.BaseTypeId, Is.EqualTo((int)origem));
    }

    [Test]
    public void Id_DeveManterOValorAtribuido_QuandoForDefinido()
    {
        ContractLineBalance saldo = new()
        {
            Id = 42
        };

        Assert.That(saldo.Id, Is.EqualTo(42));
    }

    [Test]
    public void BaseTypeEnum_DeveRefletirOBaseTypeId_QuandoIdForAtribuidoDiretamente()
    {
        // Only the integer is set here, and reading the enum must convert it back, so
        // (int)Measurement is read as Measurement.
        ContractLineBalance saldo = new()
        {
            BaseTypeId = (int)BalanceLineTypeEnum.Measurement
        };

        Assert.That(saldo.BaseTypeEnum, Is.EqualTo(BalanceLineTypeEnum.Measurement));
    }
}
