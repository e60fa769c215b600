/*
 * Checks the BatchNumbers entity in two ways: a new instance must show null in each of the nine
 * asserted properties, and an instance filled by an object initializer must return every assigned
 * value unchanged. Neither test calls a method. Both use only property getters and setters, so a
 * default value added to a property, or a setter that changes its input, would make one of them
 * fail.
 */
using System;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities;

[TestFixture]
public class BatchNumbersTests
{
    [Test]
    public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
    {
        var sut = new BatchNumbers();

        // Assert.Multiple reports every property that fails in one run instead of stopping at the
        // first failure.
        Assert.Multiple(() =>
        {
            Assert.That(sut.BatchNumber, Is.Null);
            Assert.That(sut.ManufacturerSerialNumber, Is.Null);
            Assert.That(sut.InternalSerialNumber, Is.Null);
            Assert.That(sut.ExpiryDate, Is.Null);
            Assert.That(sut.ManufacturingDate, Is.Null);
            Assert.That(sut.AddmisionDate, Is.Null);
            Assert.That(sut.Notes, Is.Null);
            Assert.That(sut.BaseLineNumber, Is.Null);
            Assert.That(sut.Quantity, Is.Null);
        });
    }

    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        // Adding one and two days to this base value gives the three date properties different
        // values, so if two of them were swapped the test would fail.
        var data = new DateTime(2026, 10, 1);
        var sut = new BatchNumbers
        {
            BatchNumber = "L1",
            ManufacturerSerialNumber = "MS1",
            InternalSerialNumber = "IS1",
            ExpiryDate = data,
            ManufacturingDate = data.AddDays(1),
            AddmisionDate = data.AddDays(2),
            Notes = "obs",
            BaseLineNumber = 3,
            Quantity = 2.5
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.BatchNumber, Is.EqualTo("L1"));
            Assert.That(sut.ManufacturerSerialNumber, Is.EqualTo("MS1"));
            Assert.That(sut.InternalSerialNumber, Is.EqualTo("IS1"));
            Assert.That(sut.ExpiryDate, Is.EqualTo(data));
            Assert.That(sut.ManufacturingDate, Is.EqualTo(data.AddDays(1)));
            Assert.That(sut.AddmisionDate, Is.EqualTo(data.AddDays(2)));
            Assert.That(sut.Notes, Is.EqualTo("obs"));
            Assert.That(sut.BaseLineNumber, Is.EqualTo(3));
            Assert.That(sut.Quantity, Is.EqualTo(2.5));
        });
    }
}
