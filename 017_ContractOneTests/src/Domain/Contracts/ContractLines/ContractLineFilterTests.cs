/*
 * Tests GetById, GetByContractId and HasBalance as compiled predicates. Each test builds one
 * ContractLine holding only the fields the filter compares, then asserts the result for a matching
 * value and for a different value. HasBalance depends on two conditions, so it gets three cases.
 * Contract 10 with balance 1 is true. Contract 10 with balance 0 is false. Asking for contract 11
 * when the line's balance is 1 is false. Each false case breaks exactly one condition.
 */
using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Tests.Domain.Contracts.ContractLines;

/// <summary>
/// Testa os filtros de expressao de <see cref="ContractLineFilter"/>,
/// materializando as expressoes em predicados para avalia-los em
/// instancias em memoria.
/// </summary>
[TestFixture]
public class ContractLineFilterTests
{
    [Test]
    public void GetById_DeveRetornarVerdadeiro_QuandoIdForIgual()
    {
        var linha = new ContractLine { Id = 5 };
        // Compile runs the expression as ordinary .NET code, so the check covers the predicate's
        // logic, not how a query provider would translate it.
        var filtro = ContractLineFilter.GetById(5).Compile();

        var result = filtro(linha);

        Assert.That(result, Is.True);
    }

    [Test]
    public void GetById_DeveRetornarFalso_QuandoIdForDiferente()
    {
        var linha = new ContractLine { Id = 5 };
        // The ids differ by one (5 against 6), so any comparison looser than equality would let
        // this case pass.
        var filtro = ContractLineFilter.GetById(6).Compile();

        var result = filtro(linha);

        Assert.That(result, Is.False);
    }

    [Test]
    public void GetByContractId_DeveRetornarVerdadeiro_QuandoContratoForIgual()
    {
        var linha = new ContractLine { ContractId = 10 };
        var filtro = ContractLineFilter.GetByContractId(10).Compile();

        var result = filtro(linha);

        Assert.That(result, Is.True);
    }

    [Test]
    public void GetByContractId_DeveRetornarFalso_QuandoContratoForDiferente()
    {
        var linha = new ContractLine { ContractId = 10 };
        var filtro = ContractLineFilter.GetByContractId(11).Compile();

        var result = filtro(linha);

        Assert.That(result, Is.False);
    }

    [Test]
    public void HasBalance_DeveRetornarVerdadeiro_QuandoContratoForIgualESaldoForMaiorQueZero()
    {
        var linha = new ContractLine { ContractId = 10, LineTotalBalance = 1m };
        // Both conditions hold here: the contract id matches and the balance of 1 is above zero.
        var filtro = ContractLineFilter.HasBalance(10).Compile();

        var result = filtro(linha);

        Assert.That(result, Is.True);
    }

    [Test]
    public void HasBalance_DeveRetornarFalso_QuandoSaldoForZero()
    {
        // Zero is the boundary case: 1 gives true and 0 gives false, so the balance check must be
        // strictly greater than zero; negative balances are not tested.
        var linha = new ContractLine { ContractId = 10, LineTotalBalance = 0m };
        var filtro = ContractLineFilter.HasBalance(10).Compile();

        var result = filtro(linha);

        Assert.That(result, Is.False);
    }

    [Test]
    public void HasBalance_DeveRetornarFalso_QuandoContratoForDiferente()
    {
        var linha = new ContractLine { ContractId = 10, LineTotalBalance = 1m };
        // The balance is positive here, so the false result can only come from the contract id
        // mismatch (11 asked, 10 on the line).
        var filtro = ContractLineFilter.HasBalance(11).Compile();

        var result = filtro(linha);

        Assert.That(result, Is.False);
    }
}
