/*
 * Checks that the parameterless constructor of the missing-document exception sets its default
 * message. The expected value is the same text passed through i18n with no arguments.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.Exceptions;

[TestFixture]
public class MeasurementMissingDocumentExcepitionTests
{
    [Test]
    public void Construtor_SemParametros_DeveDefinirMensagemPadrao()
    {
        var sut = new MeasurementMissingDocumentExcepition();

        Assert.That(sut.Message, Is.EqualTo("Não é possivel inserir medição faltando documento!".i18n()));
    }
}
