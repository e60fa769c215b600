/*
 * One parameterized NUnit test, fed by a case source, checks each log validation exception. Each
 * exception is built with its parameterless constructor, and the test confirms it carries the
 * expected default message after localization and is a DomainException.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.BaseLogEntities.Exceptions;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Tests.Domain.BaseLogEntities.Exceptions;

[TestFixture]
public class BaseLogEntityExceptionsTests
{
    /// <summary>
    /// Each case pairs a factory delegate with the untranslated message. SetName gives every case
    /// its own name in the runner, so a failure points straight at one exception type.
    /// </summary>
    private static IEnumerable<TestCaseData> Excecoes()
    {
        yield return new TestCaseData(() => new InvalidBaseIdLogException(), "Código do registro de origem do log não informado.")
            .SetName("InvalidBaseIdLogException_DeveUsarMensagemPadrao");
        yield return new TestCaseData(() => new InvalidInstanceLogException(), "Instância do log deve ser maior que zero.")
            .SetName("InvalidInstanceLogException_DeveUsarMensagemPadrao");
        yield return new TestCaseData(() => new InvalidUserNameLogException(), "Usuário do log não informado.")
            .SetName("InvalidUserNameLogException_DeveUsarMensagemPadrao");
        yield return new TestCaseData(() => new InvalidDateAddLogException(), "Data de inclusão do log não informada.")
            .SetName("InvalidDateAddLogException_DeveUsarMensagemPadrao");
        yield return new TestCaseData(() => new InvalidMachineLogException(), "Máquina do log não informada.")
            .SetName("InvalidMachineLogException_DeveUsarMensagemPadrao");
    }

    /// <summary>
    /// Garante que as exceções de validação de logs utilizam a mensagem padrão esperada.
    /// </summary>
    [TestCaseSource(nameof(Excecoes))]
    public void Construtor_DeveUsarMensagemPadraoEHerdarDeDomainException(Func<Exception> criaExcecao, string mensagemPadrao)
    {
        // The delegate defers construction to the test body, so a constructor that throws fails
        // only its own case.
        var sut = criaExcecao();

        // The expected text goes through i18n before the comparison, so the assertion matches the
        // localized message, not just the raw literal.
        Assert.That(sut.Message, Is.EqualTo(mensagemPadrao.i18n()));
        Assert.That(sut, Is.InstanceOf<DomainException>());
    }
}
