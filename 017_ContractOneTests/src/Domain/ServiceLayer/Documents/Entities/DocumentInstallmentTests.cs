/*
 * Tests DocumentInstallment in the same way: a default instance must leave its eight asserted
 * properties null, and values set in an initializer must be read back as given.
 */
using System;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities;

[TestFixture]
public class DocumentInstallmentTests
{
    [Test]
    public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
    {
        var sut = new DocumentInstallment();

        Assert.Multiple(() =>
        {
            Assert.That(sut.DueDate, Is.Null);
            Assert.That(sut.Percentage, Is.Null);
            Assert.That(sut.Total, Is.Null);
            Assert.That(sut.LastDunningDate, Is.Null);
            Assert.That(sut.DunningLevel, Is.Null);
            Assert.That(sut.TotalFC, Is.Null);
            Assert.That(sut.InstallmentId, Is.Null);
            Assert.That(sut.PaymentOrdered, Is.Null);
        });
    }

    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        var data = new DateTime(2026, 10, 1);
        var sut = new DocumentInstallment
        {
            DueDate = data,
            Percentage = 50,
            Total = 100,
            LastDunningDate = data.AddDays(1),
            DunningLevel = 2,
            TotalFC = 90,
            InstallmentId = 1,
            PaymentOrdered = "Y"
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.DueDate, Is.EqualTo(data));
            // Percentage, Total and TotalFC are given integer literals but checked against 50.0,
            // 100.0 and 90.0. NUnit compares numeric values across types, so 50 and 50.0 count as
            // equal.
            Assert.That(sut.Percentage, Is.EqualTo(50.0));
            Assert.That(sut.Total, Is.EqualTo(100.0));
            // LastDunningDate is one day after DueDate, so the test would catch the two date
            // properties being confused.
            Assert.That(sut.LastDunningDate, Is.EqualTo(data.AddDays(1)));
            Assert.That(sut.DunningLevel, Is.EqualTo(2));
            Assert.That(sut.TotalFC, Is.EqualTo(90.0));
            Assert.That(sut.InstallmentId, Is.EqualTo(1));
            Assert.That(sut.PaymentOrdered, Is.EqualTo("Y"));
        });
    }
}
