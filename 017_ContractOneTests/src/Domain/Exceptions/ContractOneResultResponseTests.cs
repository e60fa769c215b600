/*
 * Tests ContractOneResultResponse: a new instance starts with a non-null, empty result list,
 * AddRange appends to that list and keeps items across calls, and HasError reports whether any
 * stored entry has the Error message type. Each test builds its own instance, so no state is
 * shared between tests. Entries are built with the enum name as a string
 * (MessageType.X.ToString()), then a title and a third string argument.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Exceptions;

[TestFixture]
public class ContractOneResultResponseTests
{
    // ---------------------------------------------------------------
    // Construtor
    // ---------------------------------------------------------------

    [Test]
    public void Construtor_DeveInicializarListaResultVazia_QuandoInstanciado()
    {
        // No AddRange call has been made, so this checks the state that the constructor alone
        // produces.
        var sut = new ContractOneResultResponse();

        // Requiring a non-null empty list means callers can read or count result on a new instance
        // without a null check.
        Assert.That(sut.result, Is.Not.Null.And.Empty);
    }

    // ---------------------------------------------------------------
    // AddRange
    // ---------------------------------------------------------------

    [Test]
    public void AddRange_DeveAdicionarTodosOsItens_QuandoListaForInformada()
    {
        # region Arrange

        // Must match the number of items in respostas below, so change both together.
        int qtdResult = 2;

        var sut       = new ContractOneResultResponse();
        var respostas = new List<ResultResponse>
        {
            new(MessageType.Information.ToString(), "Titulo 1", "1"),
            new(MessageType.Warning.ToString(),     "Titulo 2", "2"),
        };

        #endregion Arrange

        # region Act

        sut.AddRange(respostas);

        // The test reads result after AddRange, so the assertion sees the list as the instance
        // exposes it and not the local respostas.
        var result = sut.result;

        #endregion Act

        # region Assert

        Assert.That(result, Has.Count.EqualTo(qtdResult));

        #endregion Assert
    }

    [Test]
    public void AddRange_DeveAcumularItens_QuandoChamadoMaisDeUmaVez()
    {
        # region Arrange

        int qtdResult = 2;

        var sut        = new ContractOneResultResponse();
        // Each list holds one item, so a second AddRange that replaced the contents would leave a
        // count of 1 instead of the 2 asserted below.
        var primeiros  = new List<ResultResponse>
        {
            new(MessageType.Information.ToString(), "Titulo 1", "1"),
        };
        var segundos   = new List<ResultResponse>
        {
            new(MessageType.Error.ToString(), "Titulo 2", "2"),
        };

        #endregion Arrange

        # region Act

        sut.AddRange(primeiros);
        // The order matters only for the count; this test checks that the item from primeiros is
        // kept after the second call.
        sut.AddRange(segundos);

        var result = sut.result;

        #endregion Act

        # region Assert

        Assert.That(result, Has.Count.EqualTo(qtdResult));

        #endregion Assert
    }

    // ---------------------------------------------------------------
    // HasError
    // ---------------------------------------------------------------

    [Test]
    public void HasError_DeveRetornarTrue_QuandoExistirRespostaDoTipoError()
    {
        # region Arrange

        var sut        = new ContractOneResultResponse();
        // The capacity of 2 only presizes the list and does not affect the result.
        var respostas  = new List<ResultResponse>(2)
        {
            new(MessageType.Information.ToString(), "Titulo 1", "1"),
            new(MessageType.Error.ToString(),       "Titulo 2", "2"),
        };

        sut.AddRange(respostas);

        #endregion Arrange

        # region Act

        bool result = sut.HasError();

        #endregion Act

        # region Assert

        Assert.That(result, Is.True);

        #endregion Assert
    }

    [Test]
    public void HasError_DeveRetornarFalse_QuandoNaoExistirRespostaDoTipoError()
    {
        # region Arrange

        var sut        = new ContractOneResultResponse();
        // Only Information and Warning are present, so this fixes the rule that warnings do not
        // count as errors.
        var respostas  = new List<ResultResponse>(2)
        {
            new(MessageType.Information.ToString(), "Titulo 1", "1"),
            new(MessageType.Warning.ToString(),     "Titulo 2", "2"),
        };

        sut.AddRange(respostas);

        #endregion Arrange

        # region Act

        bool result = sut.HasError();

        #endregion Act

        # region Assert

        Assert.That(result, Is.False);

        #endregion Assert
    }

    [Test]
    public void HasError_DeveRetornarFalse_QuandoListaDeRespostasForVazia()
    {
        # region Arrange

        // With nothing added, HasError must return false on the empty list instead of throwing.
        var sut = new ContractOneResultResponse();

        #endregion Arrange

        # region Act

        bool result = sut.HasError();

        #endregion Act

        # region Assert

        Assert.That(result, Is.False);

        #endregion Assert
    }
}
