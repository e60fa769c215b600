/*
 * Verifies that DocumentAdditionalExpense starts with all nine asserted properties null, and that
 * each property returns what an object initializer stored in it. The two tests share no state,
 * since each builds its own instance.
 */
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities;

[TestFixture]
public class DocumentAdditionalExpenseTests
{
    [Test]
    public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
    {
        var sut = new DocumentAdditionalExpense();

        Assert.Multiple(() =>
        {
            Assert.That(sut.ExpenseCode, Is.Null);
            Assert.That(sut.LineTotal, Is.Null);
            Assert.That(sut.BaseDocEntry, Is.Null);
            Assert.That(sut.LineNum, Is.Null);
            Assert.That(sut.TaxType, Is.Null);
            Assert.That(sut.TaxCode, Is.Null);
            Assert.That(sut.BaseDocType, Is.Null);
            Assert.That(sut.BaseDocumentReference, Is.Null);
            Assert.That(sut.BaseDocLine, Is.Null);
        });
    }

    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        // The numbers 1 to 6 and the strings T and C are all different, so a getter that read the
        // wrong property would show a mismatch, for example BaseDocEntry returning
        // BaseDocumentReference.
        var sut = new DocumentAdditionalExpense
        {
            ExpenseCode = 1,
            LineTotal = 10.5,
            BaseDocEntry = 2,
            LineNum = 3,
            TaxType = "T",
            TaxCode = "C",
            BaseDocType = 4,
            BaseDocumentReference = 5,
            BaseDocLine = 6
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.ExpenseCode, Is.EqualTo(1));
            // The expected double is the same literal that was assigned, so an exact comparison
            // with no tolerance holds.
            Assert.That(sut.LineTotal, Is.EqualTo(10.5));
            Assert.That(sut.BaseDocEntry, Is.EqualTo(2));
            Assert.That(sut.LineNum, Is.EqualTo(3));
            Assert.That(sut.TaxType, Is.EqualTo("T"));
            Assert.That(sut.TaxCode, Is.EqualTo("C"));
            Assert.That(sut.BaseDocType, Is.EqualTo(4));
            Assert.That(sut.BaseDocumentReference, Is.EqualTo(5));
            Assert.That(sut.BaseDocLine, Is.EqualTo(6));
        });
    }
}
