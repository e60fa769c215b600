/*
 * Unit tests for the WithholdingTaxData entity check that a new instance leaves each listed
 * property null. They also check that values set through the initializer are returned unchanged by
 * the getters. The two tests share no state and can run in any order.
 */
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;


namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities;

[TestFixture]
public class WithholdingTaxDataTests
{
    /// <summary>
    /// Verifica o estado padrao do objeto WithholdingTaxData.
    /// </summary>
    [Test]
    public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
    {
        WithholdingTaxData sut = new();

        Assert.Multiple(() =>
        {
            Assert.That(sut.WTCode, Is.Null);
            Assert.That(sut.WithholdingType, Is.Null);
            Assert.That(sut.Rate, Is.Null);
            Assert.That(sut.TaxableAmount, Is.Null);
            Assert.That(sut.WTAmount, Is.Null);
            Assert.That(sut.Category, Is.Null);
            Assert.That(sut.LineNum, Is.Null);
            Assert.That(sut.BaseDocLine, Is.Null);
        });
    }

    /// <summary>
    /// Verifica se as propriedades do objeto retornam os valores atribuidos na inicializacao.
    /// </summary>
    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        // Rate is 1.5, TaxableAmount is 100.0 and WTAmount is 1.5, but the test only stores and
        // reads these values and checks no calculation between them.
        WithholdingTaxData sut = new()
        {
            WTCode = "W",
            WithholdingType = "T",
            Rate = 1.5,
            TaxableAmount = 100.0,
            WTAmount = 1.5,
            Category = "P",
            LineNum = 1,
            BaseDocLine = 2
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.WTCode, Is.EqualTo("W"));
            Assert.That(sut.WithholdingType, Is.EqualTo("T"));
            // Exact double comparison holds here because 1.5 and 100.0 are represented exactly in
            // binary.
            Assert.That(sut.Rate, Is.EqualTo(1.5));
            Assert.That(sut.TaxableAmount, Is.EqualTo(100.0));
            Assert.That(sut.WTAmount, Is.EqualTo(1.5));
            Assert.That(sut.Category, Is.EqualTo("P"));
            Assert.That(sut.LineNum, Is.EqualTo(1));
            Assert.That(sut.BaseDocLine, Is.EqualTo(2));
        });
    }
}
