/*
 * Checks that building the registration exception from contract number 33 gives the default
 * message about the contract passing its completion date. The expected message is formatted
 * through i18n with that same number.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.Exceptions;

[TestFixture]
public class UnableToRegisterNewMeasurementExceptionTests
{
    [Test]
    public void Construtor_ComContractId_DeveDefinirMensagemPadraoComONumeroDoContrato()
    {
        var sut = new UnableToRegisterNewMeasurementException(33);

        Assert.That(sut.Message, Is.EqualTo("Não é possível cadastrar nova medição, contrato Nº[{0}] ultrapassou a data de conclusão".i18n(33)));
    }
}
