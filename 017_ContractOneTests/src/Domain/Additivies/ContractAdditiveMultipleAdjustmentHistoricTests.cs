/*
 * Tests the history entity as a plain data holder. One test sets all four properties through an
 * object initializer and reads them back, and the other checks the values a new instance starts
 * with.
 */
using ContractOne.Domain.Additivies;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Additivies;

[TestFixture]
public class ContractAdditiveMultipleAdjustmentHistoricTests
{
    [Test]
    public void ContractAdditiveMultipleAdjustmentHistoric_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var dataInclusao = new DateTime(2026, 5, 20);

        var sut = new ContractAdditiveMultipleAdjustmentHistoric
        {
            Id = 1,
            ContractId = 2,
            ErrorMessage = "Selecione uma Filial.",
            DateInclusao = dataInclusao,
        };

        // Assert.Multiple runs every assertion and reports all failures together, so one wrong
        // property does not hide another.
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ContractId, Is.EqualTo(2));
            Assert.That(sut.ErrorMessage, Is.EqualTo("Selecione uma Filial."));
            Assert.That(sut.DateInclusao, Is.EqualTo(dataInclusao));
        });
    }

    [Test]
    public void ContractAdditiveMultipleAdjustmentHistoric_DeveIniciarComValoresPadrao_QuandoForInstanciado()
    {
        var sut = new ContractAdditiveMultipleAdjustmentHistoric();

        Assert.Multiple(() =>
        {
            // These expectations mean no property is given an initial value: Id and ContractId are
            // 0, ErrorMessage is null, and DateInclusao is default(DateTime), which is
            // DateTime.MinValue.
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.ContractId, Is.Zero);
            Assert.That(sut.ErrorMessage, Is.Null);
            Assert.That(sut.DateInclusao, Is.EqualTo(default(DateTime)));
        });
    }
}
