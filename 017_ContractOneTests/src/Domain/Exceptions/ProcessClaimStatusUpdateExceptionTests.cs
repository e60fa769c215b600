/*
 * Tests ProcessClaimStatusUpdateException's two kinds of constructor. One takes the expected and
 * affected row counts plus the failed ids and builds its own message. The other takes a plain
 * message, with an optional inner exception, and passes it through. The tests require the built
 * message to contain both counts and the ids joined with ", ". FailedIds must become an empty
 * collection when null is passed, must be exposed as an IReadOnlyCollection<int>, and must survive
 * a throw and catch.
 */
using ContractOne.Domain.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Exceptions;

[TestFixture]
public class ProcessClaimStatusUpdateExceptionTests
{
    // ---------------------------------------------------------------
    // Construtores
    // ---------------------------------------------------------------

    [Test]
    public void Construtor_DeveMontarMensagemComRegistrosEIdsFalhados_QuandoParametrosValidosForemInformados()
    {
        # region Arrange

        int expectedRows          = 10;
        int affectedRows          = 7;
        // With 10 expected and 7 affected, the message must include "10", "7" and the ids rendered
        // as "1, 2, 3".
        var failedIds             = new[] { 1, 2, 3 };

        #endregion Arrange

        # region Act

        var sut = new ProcessClaimStatusUpdateException(expectedRows, affectedRows, failedIds);

        #endregion Act

        # region Assert

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Does.Contain(expectedRows.ToString()));
            Assert.That(sut.Message, Does.Contain(affectedRows.ToString()));
            // The literal fixes the separator as a comma followed by a space, in the order the ids
            // were given.
            Assert.That(sut.Message, Does.Contain("1, 2, 3"));
            // Is.EquivalentTo compares elements without regard to order, so only the set of ids is
            // checked here, not their sequence.
            Assert.That(sut.FailedIds, Is.EquivalentTo(failedIds));
        });

        #endregion Assert
    }

    [Test]
    public void Construtor_DeveRetornarFailedIdsVazio_QuandoFailedIdsForNulo()
    {
        # region Arrange

        int expectedRows   = 5;
        // Equal counts are allowed here, which shows the constructor does not reject a case where
        // no rows were missed.
        int affectedRows   = 5;

        #endregion Arrange

        # region Act

        // The null ids must become an empty collection, so code reading FailedIds can enumerate it
        // without a null check.
        var sut = new ProcessClaimStatusUpdateException(expectedRows, affectedRows, failedIds: null);

        #endregion Act

        # region Assert

        Assert.Multiple(() =>
        {
            Assert.That(sut.FailedIds, Is.Not.Null);
            Assert.That(sut.FailedIds, Is.Empty);
        });

        #endregion Assert
    }

    [Test]
    public void Construtor_DeveRetornarFailedIdsSomenteLeitura_QuandoInstanciado()
    {
        # region Arrange

        var failedIds = new[] { 4, 5 };

        // Two expected and zero affected rows are just valid inputs, because this test only checks
        // the exposed type of FailedIds.
        var sut = new ProcessClaimStatusUpdateException(2, 0, failedIds);

        #endregion Arrange

        # region Act

        var result = sut.FailedIds;

        #endregion Act

        # region Assert

        // Is.AssignableTo checks that the returned object implements IReadOnlyCollection<int>.
        Assert.That(result, Is.AssignableTo<IReadOnlyCollection<int>>());

        #endregion Assert
    }

    [Test]
    public void Construtor_DeveDefinirMensagemPersonalizada_QuandoApenasMensagemForInformada()
    {
        # region Arrange

        var mensagem = "Erro customizado de atualizacao de status.";

        var sut = new ProcessClaimStatusUpdateException(mensagem);

        #endregion Arrange

        # region Assert

        // Exact equality shows the message-only constructor adds no counts or ids to the text.
        Assert.That(sut.Message, Is.EqualTo(mensagem));

        #endregion Assert
    }

    [Test]
    public void Construtor_DeveDefinirMensagemEInnerException_QuandoAmbosForemInformados()
    {
        # region Arrange

        var mensagem = "Erro externo ao atualizar status.";
        var innerException = new InvalidOperationException("Falha interna de banco de dados.");

        #endregion Arrange

        # region Act

        var sut = new ProcessClaimStatusUpdateException(mensagem, innerException);

        #endregion Act

        # region Assert

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Is.EqualTo(mensagem));
            // A reference check, so the inner exception must be stored as given and not wrapped.
            Assert.That(sut.InnerException, Is.SameAs(innerException));
        });

        #endregion Assert
    }

    // ---------------------------------------------------------------
    // Comportamento
    // ---------------------------------------------------------------

    [Test]
    public void ProcessClaimStatusUpdateException_DeveSerLancavelECapturavel_QuandoUsadaEmFluxoDeExcecao()
    {
        # region Arrange

        int    idFailed     = 9;
        int    expectedRows = 3;
        int    affectedRows = 1;

        var failedIds = new[] { idFailed };
        #endregion Arrange

        # region Act & Assert

        // The exception is thrown from inside the lambda, so the test covers a real throw and
        // catch and not just construction.
        var exception = Assert.Throws<ProcessClaimStatusUpdateException>(
            () => throw new ProcessClaimStatusUpdateException(expectedRows, affectedRows, failedIds));

        // Single() throws unless exactly one id is present, so this also fails if ids are added or
        // dropped between construction and catch.
        Assert.That(exception.FailedIds.Single(), Is.EqualTo(idFailed));

        #endregion Act & Assert
    }

    [Test]
    public void ProcessClaimStatusUpdateException_DeveSerUmaException_QuandoInstanciada()
    {
        var sut = new ProcessClaimStatusUpdateException("Erro qualquer");

        // Is.InstanceOf accepts subclasses, so this confirms the type derives from Exception
        // somewhere in its chain.
        Assert.That(sut, Is.InstanceOf<Exception>());
    }
}
