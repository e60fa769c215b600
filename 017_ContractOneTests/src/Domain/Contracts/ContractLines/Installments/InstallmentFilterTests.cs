/*
 * Checks that the expressions built by InstallmentFilter, once compiled, accept or reject a single
 * Installment. The tests cover matching by Id, by membership in a list of Ids, and by Id together
 * with Open status. Each test builds one installment, compiles the filter into a delegate and
 * asserts the boolean result for both a match and a miss.
 */
using System.Linq.Expressions;
using ContractOne.Domain.Contracts.ContractLines.Installments;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Installments;

[TestFixture]
public class InstallmentFilterTests
{
    [Test]
    public void GetById_DeveRetornarVerdadeiro_QuandoIdForIgual()
    {
        var parcela = new Installment { Id = 5 };
        // Compile turns the expression tree into a delegate, so the predicate runs in memory
        // against one object with no query provider.
        var filtro = InstallmentFilter.GetById(5).Compile();

        Assert.That(filtro(parcela), Is.True);
    }

    [Test]
    public void GetById_DeveRetornarFalso_QuandoIdForDiferente()
    {
        var parcela = new Installment { Id = 5 };
        var filtro = InstallmentFilter.GetById(6).Compile();

        Assert.That(filtro(parcela), Is.False);
    }


    [Test]
    public void GetByIds_DeveRetornarVerdadeiro_QuandoIdEstiverNaLista()
    {
        var parcela = new Installment { Id = 3 };
        var ids = new List<int> { 1, 2, 3 };
        var filtro = InstallmentFilter.GetByIds(ids).Compile();

        Assert.That(filtro(parcela), Is.True);
    }

    [Test]
    public void GetByIds_DeveRetornarFalso_QuandoIdNaoEstiverNaLista()
    {
        var parcela = new Installment { Id = 4 };
        var ids = new List<int> { 1, 2, 3 };
        // With ids 1, 2 and 3, Id 4 falls outside the list, so the filter must return false.
        var filtro = InstallmentFilter.GetByIds(ids).Compile();

        Assert.That(filtro(parcela), Is.False);
    }


    [Test]
    public void GetOpenInstallmentByKey_DeveRetornarVerdadeiro_QuandoIdForIgualEParcelaEstiverAberta()
    {
        var parcela = new Installment { Id = 7, InstallmentStatusEnum = InstallmentStatusEnum.Open };
        var filtro = InstallmentFilter.GetOpenInstallmentByKey(7).Compile();

        Assert.That(filtro(parcela), Is.True);
    }

    [Test]
    public void GetOpenInstallmentByKey_DeveRetornarFalso_QuandoParcelaNaoEstiverAberta()
    {
        // The Id matches here, so only the Closed status can make the filter return false.
        var parcela = new Installment { Id = 7, InstallmentStatusEnum = InstallmentStatusEnum.Closed };
        var filtro = InstallmentFilter.GetOpenInstallmentByKey(7).Compile();

        Assert.That(filtro(parcela), Is.False);
    }

    [Test]
    public void GetOpenInstallmentByKey_DeveRetornarFalso_QuandoIdForDiferente()
    {
        var parcela = new Installment { Id = 7, InstallmentStatusEnum = InstallmentStatusEnum.Open };
        // The status is Open, so only the mismatched key 8 against Id 7 can make the result false.
        var filtro = InstallmentFilter.GetOpenInstallmentByKey(8).Compile();

        Assert.That(filtro(parcela), Is.False);
    }
        
}
