/*
 * Tests the predicates built by ContractFilter by compiling each expression into a delegate and
 * running it against an in-memory Contract that has only Id set. GetById is checked with an equal
 * and a different id. GetByIds is checked with an id inside the list, an id outside it and an
 * empty list.
 */
using System.Collections.Generic;
using ContractOne.Domain.Contracts;
using Contract = ContractOne.Domain.Contracts.Contract;

namespace ContractOne.Tests.Domain.Contracts;

[TestFixture]
public class ContractFilterTests
{
    [Test]
    public void GetById_DeveRetornarVerdadeiro_QuandoIdForIgual()
    {
        var contrato = new Contract { Id = 5 };
        // Compile turns the expression tree into a delegate that runs without a query provider, so
        // these tests cover the predicate logic but not how a database would translate it.
        var filtro = ContractFilter.GetById(5).Compile();

        Assert.That(filtro(contrato), Is.True);
    }

    [Test]
    public void GetById_DeveRetornarFalso_QuandoIdForDiferente()
    {
        var contrato = new Contract { Id = 5 };
        var filtro = ContractFilter.GetById(6).Compile();

        Assert.That(filtro(contrato), Is.False);
    }

    [Test]
    public void GetByIds_DeveRetornarVerdadeiro_QuandoIdEstiverNaLista()
    {
        var contrato = new Contract { Id = 7 };
        var filtro = ContractFilter.GetByIds(new List<int> { 5, 7, 9 }).Compile();

        Assert.That(filtro(contrato), Is.True);
    }

    [Test]
    public void GetByIds_DeveRetornarFalso_QuandoIdNaoEstiverNaLista()
    {
        var contrato = new Contract { Id = 7 };
        var filtro = ContractFilter.GetByIds(new List<int> { 5, 6, 9 }).Compile();

        Assert.That(filtro(contrato), Is.False);
    }

    [Test]
    public void GetByIds_DeveRetornarFalso_QuandoListaForVazia()
    {
        var contrato = new Contract { Id = 7 };
        // An empty id list must match no contract rather than every contract.
        var filtro = ContractFilter.GetByIds(new List<int>()).Compile();

        Assert.That(filtro(contrato), Is.False);
    }
}
