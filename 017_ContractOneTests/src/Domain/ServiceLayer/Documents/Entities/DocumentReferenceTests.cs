using System;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities
{
    /// <summary>
    /// Checks only that each property holds what it is given. The class is expected to apply no
    /// defaults, conversions or validation.
    /// </summary>
    [TestFixture]
    public class DocumentReferenceTests
    {
        [Test]
        public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
        {
            // Uses a bare parameterless construction, so any default set by the constructor or a
            // property initializer would fail the next test.
            var sut = new DocumentReference();

            // Assert.Multiple reports every non-null property in one run instead of stopping at
            // the first failure.
            Assert.Multiple(() =>
            {
                // Is.Null can pass only if every property type is nullable. Changing one to a
                // plain value type breaks this test.
                Assert.That(sut.DocEntry, Is.Null);
                Assert.That(sut.LineNumber, Is.Null);
                Assert.That(sut.RefDocEntr, Is.Null);
                Assert.That(sut.RefDocNum, Is.Null);
                Assert.That(sut.ExtDocNum, Is.Null);
                Assert.That(sut.RefObjType, Is.Null);
                Assert.That(sut.AccessKey, Is.Null);
                Assert.That(sut.IssueDate, Is.Null);
                Assert.That(sut.IssuerCNPJ, Is.Null);
                Assert.That(sut.IssuerCode, Is.Null);
                Assert.That(sut.Model, Is.Null);
                Assert.That(sut.Series, Is.Null);
                Assert.That(sut.SubSeries, Is.Null);
                Assert.That(sut.Number, Is.Null);
                Assert.That(sut.RefAccKey, Is.Null);
                Assert.That(sut.LinkRefTyp, Is.Null);
            });
        }

        [Test]
        public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
        {
            // A fixed date keeps the test deterministic. Only equality is checked, so the date
            // itself has no meaning here.
            var data = new DateTime(2026, 10, 1);
            // The numeric and string values are all distinct, so two swapped setters or getters
            // would fail an assertion.
            var sut = new DocumentReference
            {
                DocEntry = 1,
                LineNumber = 2,
                RefDocEntr = 3,
                RefDocNum = 4,
                ExtDocNum = "E",
                RefObjType = "13",
                AccessKey = "K",
                IssueDate = data,
                IssuerCNPJ = "CNPJ",
                IssuerCode = "IC",
                Model = "55",
                Series = "1",
                SubSeries = "2",
                Number = 5,
                RefAccKey = "RK",
                LinkRefTyp = "L"
            };

            Assert.Multiple(() =>
            {
                Assert.That(sut.DocEntry, Is.EqualTo(1));
                Assert.That(sut.LineNumber, Is.EqualTo(2));
                Assert.That(sut.RefDocEntr, Is.EqualTo(3));
                Assert.That(sut.RefDocNum, Is.EqualTo(4));
                Assert.That(sut.ExtDocNum, Is.EqualTo("E"));
                // These strings are opaque test values. The class stores them as text and does not
                // parse them.
                Assert.That(sut.RefObjType, Is.EqualTo("13"));
                Assert.That(sut.AccessKey, Is.EqualTo("K"));
                Assert.That(sut.IssueDate, Is.EqualTo(data));
                Assert.That(sut.IssuerCNPJ, Is.EqualTo("CNPJ"));
                Assert.That(sut.IssuerCode, Is.EqualTo("IC"));
                Assert.That(sut.Model, Is.EqualTo("55"));
                Assert.That(sut.Series, Is.EqualTo("1"));
                Assert.That(sut.SubSeries, Is.EqualTo("2"));
                Assert.That(sut.Number, Is.EqualTo(5));
                Assert.That(sut.RefAccKey, Is.EqualTo("RK"));
                Assert.That(sut.LinkRefTyp, Is.EqualTo("L"));
            });
        }
    }
}
