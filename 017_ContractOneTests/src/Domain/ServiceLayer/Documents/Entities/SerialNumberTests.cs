using System;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities
{
    [TestFixture]
    public class SerialNumberTests
    {
        [Test]
        public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
        {
            // A new serial number must start with every field unset, including Quantity, which
            // must not default to zero.
            var sut = new SerialNumber();

            Assert.Multiple(() =>
            {
                Assert.That(sut.ManufacturerSerialNumber, Is.Null);
                Assert.That(sut.InternalSerialNumber, Is.Null);
                Assert.That(sut.ExpiryDate, Is.Null);
                Assert.That(sut.ManufactureDate, Is.Null);
                Assert.That(sut.ReceptionDate, Is.Null);
                Assert.That(sut.Notes, Is.Null);
                Assert.That(sut.BatchID, Is.Null);
                Assert.That(sut.SystemSerialNumber, Is.Null);
                Assert.That(sut.BaseLineNumber, Is.Null);
                Assert.That(sut.Quantity, Is.Null);
            });
        }

        [Test]
        public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
        {
            // Expiry, manufacture and reception dates are set one day apart, so any mix-up between
            // the three fails.
            var data = new DateTime(2026, 10, 1);
            // The date order here (expiry before manufacture) is arbitrary. The class is not
            // expected to enforce a chronology.
            var sut = new SerialNumber
            {
                ManufacturerSerialNumber = "MS",
                InternalSerialNumber = "IS",
                ExpiryDate = data,
                ManufactureDate = data.AddDays(1),
                ReceptionDate = data.AddDays(2),
                Notes = "obs",
                BatchID = "B",
                SystemSerialNumber = 1,
                BaseLineNumber = 2,
                Quantity = 1.5
            };

            Assert.Multiple(() =>
            {
                Assert.That(sut.ManufacturerSerialNumber, Is.EqualTo("MS"));
                Assert.That(sut.InternalSerialNumber, Is.EqualTo("IS"));
                Assert.That(sut.ExpiryDate, Is.EqualTo(data));
                Assert.That(sut.ManufactureDate, Is.EqualTo(data.AddDays(1)));
                Assert.That(sut.ReceptionDate, Is.EqualTo(data.AddDays(2)));
                Assert.That(sut.Notes, Is.EqualTo("obs"));
                Assert.That(sut.BatchID, Is.EqualTo("B"));
                Assert.That(sut.SystemSerialNumber, Is.EqualTo(1));
                Assert.That(sut.BaseLineNumber, Is.EqualTo(2));
                // The value 1.5 shows that Quantity keeps fractional amounts. An integral type
                // would reject this initializer at compile time.
                Assert.That(sut.Quantity, Is.EqualTo(1.5));
            });
        }
    }
}
