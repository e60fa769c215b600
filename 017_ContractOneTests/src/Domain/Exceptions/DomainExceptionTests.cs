/*
 * Checks what DomainException gives its subclasses: the message and inner exception reach
 * Exception unchanged, instances are Exceptions, and they can be thrown and caught by their
 * concrete type. The nested double adds no behaviour of its own, so every result comes from the
 * base class.
 */
using ContractOne.Domain.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Exceptions;

/// <summary>
/// DomainException é abstrata, por isso os testes usam uma subclasse-testemunha interna,
/// limitada a este arquivo, apenas para exercitar os construtores protegidos herdados.
/// </summary>
[TestFixture]
public class DomainExceptionTests
{
    /// <summary>
    /// Each constructor forwards its arguments straight to the matching base constructor, so
    /// testing a new base constructor needs a matching forwarder here.
    /// </summary>
    private sealed class DomainExceptionTestDouble : DomainException
    {
        public DomainExceptionTestDouble(string message)                                : base(message) { }
        public DomainExceptionTestDouble(string message, Exception innerException)      : base(message, innerException) { }
    }

    // ---------------------------------------------------------------
    // Construtores
    // ---------------------------------------------------------------

    [Test]
    public void Construtor_DeveDefinirMensagem_QuandoApenasMensagemForInformada()
    {
        var mensagem = "Erro de dominio";

        var sut = new DomainExceptionTestDouble(mensagem);

        // Exact equality means the base constructor must not add a prefix or suffix to the
        // message.
        Assert.That(sut.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void Construtor_DeveDefinirMensagemEInnerException_QuandoAmbosForemInformados()
    {
        # region Arrange

        var  mensagem       = "Erro de dominio com causa";
        var  innerException = new InvalidOperationException("Causa raiz");

        var sut = new DomainExceptionTestDouble(mensagem, innerException);

        #endregion Arrange

        # region Assert

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Is.EqualTo(mensagem));
            // Is.SameAs compares references, so the base must keep the very object it was given,
            // not a wrapper or a copy.
            Assert.That(sut.InnerException, Is.SameAs(innerException));
        });

        #endregion Assert
    }

    // ---------------------------------------------------------------
    // Comportamento
    // ---------------------------------------------------------------

    [Test]
    public void DomainException_DeveSerUmaException_QuandoInstanciada()
    {
        var sut = new DomainExceptionTestDouble("Erro de dominio");

        // Is.InstanceOf also accepts subclasses, so this passes because DomainException derives
        // from Exception somewhere in its chain.
        Assert.That(sut, Is.InstanceOf<Exception>());
    }

    [Test]
    public void DomainException_DeveSerLancavelECapturavel_QuandoUsadaEmFluxoDeExcecao()
    {
        var mensagem = "Erro de dominio lancado";

        // Assert.Throws fails unless the thrown type is exactly the one named, and it returns the
        // caught exception so its message can be checked after the throw.
        var exception = Assert.Throws<DomainExceptionTestDouble>(
            () => throw new DomainExceptionTestDouble(mensagem));

        Assert.That(exception.Message, Is.EqualTo(mensagem));
    }
}
