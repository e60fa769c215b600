/*
 * Tests the constructors of ClassificationUserWithoutPermissionException. Two strings build a
 * localized message from a module and a classification name, one string becomes the message as
 * given, and a message with an exception keeps that inner exception.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.Classifications.ClassificationUsers;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Classifications.ClassificationUsers
{
    [TestFixture]
    public class ClassificationUserWithoutPermissionExceptionTests
    {
        [Test]
        public void Construtor_DeveMontarMensagemTraduzida_QuandoReceberModuloEClassificacao()
        {
            // With two strings, this overload treats them as the {0} module and the {1}
            // classification name, not as a finished message.
            var sut = new ClassificationUserWithoutPermissionException("medições", "Locação");

            Assert.That(sut.Message, Is.EqualTo(
                "Usuário não tem permissão para criar, atualizar ou visualizar {0} com a classificação [{1}] vinculada ao contrato".i18n("medições", "Locação")));
        }

        [Test]
        public void Construtor_DeveUsarMensagemInformada_QuandoReceberMensagem()
        {
            var sut = new ClassificationUserWithoutPermissionException("mensagem");

            Assert.That(sut.Message, Is.EqualTo("mensagem"));
        }

        [Test]
        public void Construtor_DeveManterExcecaoInterna_QuandoReceberMensagemEExcecaoInterna()
        {
            var excecaoInterna = new InvalidOperationException("interna");
            var sut = new ClassificationUserWithoutPermissionException("mensagem", excecaoInterna);

            Assert.That(sut.Message, Is.EqualTo("mensagem"));
            // Is.SameAs checks reference identity, so wrapping or copying the inner exception
            // would fail this test.
            Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
        }
    }
}
