/*
 * Tests the two RetryAttemptException constructors. One takes an attempt count and an inner
 * exception and builds its message from the inner message and the count. The other keeps a given
 * message exactly as passed. Both keep the same inner exception instance, and the type is checked
 * to be an Exception.
 */
using System;
using ContractOne.Domain.Helpers.Retry;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Helpers.Retry
{
    [TestFixture]
    public class RetryAttemptExceptionTests
    {
        [Test]
        public void Construtor_DeveMontarMensagemComAMensagemInternaEAQuantidadeDeTentativas()
        {
            InvalidOperationException innerException = new("falha na conexao");
            RetryAttemptException sut = new(3, innerException);

            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Does.Contain("falha na conexao"));
                // This only checks that the count appears somewhere in the message as the text
                // "3", not the exact wording. Any message layout passes as long as it includes
                // both values.
                Assert.That(sut.Message, Does.Contain("3"));
                Assert.That(sut.InnerException, Is.SameAs(innerException));
            });
        }

        [Test]
        public void Construtor_DeveManterAMensagemCustomizadaEAExcecaoInterna()
        {
            const string mensagem = "mensagem customizada";
            InvalidOperationException innerException = new("causa");
            RetryAttemptException sut = new(mensagem, innerException);

            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagem));
                Assert.That(sut.InnerException, Is.SameAs(innerException));
            });
        }

        [Test]
        public void RetryAttemptException_DeveSerUmaException()
        {
            RetryAttemptException sut = new("mensagem", new Exception());

            Assert.That(sut, Is.InstanceOf<Exception>());
        }
    }
}
