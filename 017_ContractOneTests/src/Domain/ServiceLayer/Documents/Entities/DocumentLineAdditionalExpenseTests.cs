/*
 * Confirms that DocumentLineAdditionalExpense has its seven asserted properties null after
 * construction and returns each initializer value unchanged. Only construction and property access
 * are tested.
 */
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities;

[TestFixture]
public class DocumentLineAdditionalExpenseTests
{
    [Test]
    public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
    {
        var sut = new DocumentLineAdditionalExpense();

        Assert.Multiple(() =>
        {
            Assert.That(sut.LineNumber, Is.Null);
            Assert.That(sut.ExpenseCode, Is.Null);
            Assert.That(sut.GroupCode, Is.Null);
            Assert.That(sut.LineTotal, Is.Null);
            Assert.That(sut.TaxType, Is.Null);
            Assert.That(sut.TaxCode, Is.Null);
            Assert.That(sut.BaseGroup, Is.Null);
        });
    }

    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        // The five numeric properties get 1, 2, 3, 9.9 and 4, all different values, so a getter
        // tied to the wrong field would fail its EqualTo check.
        var sut = new DocumentLineAdditionalExpense
        {
            LineNumber = 1,
            ExpenseCode = 2,
            GroupCode = 3,
            LineTotal = 9.9,
            TaxType = "T",
            TaxCode = "C",
            BaseGroup = 4
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.LineNumber, Is.EqualTo(1));
            Assert.That(sut.ExpenseCode, Is.EqualTo(2));
            Assert.That(sut.GroupCode, Is.EqualTo(3));
            // 9.9 is compared exactly because the same literal was assigned and read back.
            Assert.That(sut.LineTotal, Is.EqualTo(9.9));
            Assert.That(sut.TaxType, Is.EqualTo("T"));
            Assert.That(sut.TaxCode, Is.EqualTo("C"));
            Assert.That(sut.BaseGroup, Is.EqualTo(4));
        });
    }
}
