/*
 * Checks that the parameterless NotEnoughBalanceLineException carries the localized default text,
 * built here through the same i18n call so the raw template is never what gets compared.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.MeasurementLines.Exceptions;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.Exceptions;

[TestFixture]
public class NotEnoughBalanceLineExceptionTests
{
    [Test]
    public void NotEnoughBalanceLineException_DeveTerMensagemPadrao_QuandoForInstanciada()
    {
        var result = new NotEnoughBalanceLineException();

        Assert.That(result.Message, Is.EqualTo("Não há saldo suficiente na linha.".i18n()));
    }
}
