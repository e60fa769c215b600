using System;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities
{
    [TestFixture]
    public class DownPaymentToDrawTests
    {
        [Test]
        public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
        {
            // Same pattern: a new instance must expose no value until one is assigned.
            var sut = new DownPaymentToDraw();

            Assert.Multiple(() =>
            {
                Assert.That(sut.DocEntry, Is.Null);
                Assert.That(sut.PostingDate, Is.Null);
                Assert.That(sut.DueDate, Is.Null);
                Assert.That(sut.Name, Is.Null);
                Assert.That(sut.Details, Is.Null);
                Assert.That(sut.AmountToDraw, Is.Null);
                Assert.That(sut.Tax, Is.Null);
                Assert.That(sut.GrossAmountToDraw, Is.Null);
                Assert.That(sut.RowNum, Is.Null);
                Assert.That(sut.DocNumber, Is.Null);
                Assert.That(sut.DocInternalID, Is.Null);
            });
        }

        [Test]
        public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
        {
            // The date properties get different values (the base date and the next day), so a swap
            // between them shows up.
            var data = new DateTime(2026, 10, 1);
            // The amounts 10, 1 and 11 are only stored. The test does not check that the gross
            // amount equals the amount plus tax.
            var sut = new DownPaymentToDraw
            {
                DocEntry = 1,
                PostingDate = data,
                DueDate = data.AddDays(1),
                Name = "N",
                Details = "D",
                AmountToDraw = 10,
                Tax = 1,
                GrossAmountToDraw = 11,
                RowNum = 2,
                DocNumber = 3,
                DocInternalID = 4
            };

            Assert.Multiple(() =>
            {
                Assert.That(sut.DocEntry, Is.EqualTo(1));
                Assert.That(sut.PostingDate, Is.EqualTo(data));
                Assert.That(sut.DueDate, Is.EqualTo(data.AddDays(1)));
                Assert.That(sut.Name, Is.EqualTo("N"));
                Assert.That(sut.Details, Is.EqualTo("D"));
                // The expected values are written as doubles, and NUnit compares numbers by value
                // across numeric types. An integer 10 and 10.0 therefore compare equal, whatever
                // the property type.
                Assert.That(sut.AmountToDraw, Is.EqualTo(10.0));
                Assert.That(sut.Tax, Is.EqualTo(1.0));
                Assert.That(sut.GrossAmountToDraw, Is.EqualTo(11.0));
                Assert.That(sut.RowNum, Is.EqualTo(2));
                Assert.That(sut.DocNumber, Is.EqualTo(3));
                Assert.That(sut.DocInternalID, Is.EqualTo(4));
            });
        }
    }
}
