/*
 * Checks the contract exception types by building each one and inspecting what it exposes: its
 * Message, its InnerException and how it behaves when thrown. Expected messages are produced by
 * calling the same i18n extension with the same template and arguments the test expects the
 * exception to use, so each equality tracks whatever text that call returns rather than a fixed
 * literal. Constructor overloads are covered one by one: id or id list only, custom message, and
 * message with inner exception. Tests share no state apart from the constant custom message, so
 * they need no particular order.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Exceptions
{
    /// <summary>
    /// Testes unitários das exceções lançadas por regras de negócio ligadas a contratos.
    /// </summary>
    [TestFixture]
    public class ContractExceptionsTests
    {
        #region Constantes e servidores (Mocks)

        /// <summary>
        /// Mensagem personalizada usada nos cenários em que a exceção recebe uma mensagem explícita.
        /// </summary>
        private const string MensagemPersonalizada = "Mensagem personalizada informada pelo processo.";

        #endregion Constantes e servidores (Mocks)

        #region ContractException testes

        #region Dado contrato não está ativo -> OnContractNotActived

        /// <summary>
        /// Garante que a mensagem do erro de contrato não ativo identifica o contrato afetado.
        /// </summary>
        [TestCase(1)]
        [TestCase(9999)]
        public void ContractNotActived_DeveMontarMensagemComOIdDoContrato_QuandoContratoForInformado(int contratoId)
        {
            #region Dado contrato não está ativo -> OnContractNotActived
            #region Dados
            // The expectation goes through i18n with the same id the exception receives, so the
            // equality below holds only if the exception builds its message from this exact
            // template and argument; in the 9999 case both sides are given 9999.
            string mensagemEsperada = "O contrato [{0}] não está ativo.".i18n(contratoId);

            #endregion Dados

            #region Quando
            // Only the id constructor is exercised here; no custom message or inner exception is
            // passed.
            var sut = new ContractNotActivedException(contratoId);

            #endregion Quando

            #region Então
            // Assert.Multiple runs both checks and reports every failure together, which separates
            // a changed template from a message that dropped the id.
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));
                // This check does not depend on the translated text: even if i18n returned a
                // different sentence, the id, for example "1" or "9999", must still appear in
                // Message.
                Assert.That(sut.Message, Does.Contain(contratoId.ToString()));
            });

            #endregion Então
            #endregion Dado contrato não está ativo -> OnContractNotActived
        }

        /// <summary>
        /// Garante que contratos distintos não compartilham a mesma mensagem de erro.
        /// </summary>
        [Test]
        public void ContractNotActived_DeveGerarMensagensDistintas_QuandoContratosForemDiferentes()
        {
            #region Dado contrato não está ativo -> OnContractNotActived
            #region Dados
            // Two different ids, 10 and 20, show that the message depends on the argument; a
            // message that ignored the id would make both equal and fail the assertion.
            var primeira = new ContractNotActivedException(10);
            var segunda = new ContractNotActivedException(20);

            #endregion Dados

            #region Quando
            // Mensagens já geradas nos cenários acima.

            #endregion Quando

            #region Então
            Assert.That(segunda.Message, Is.Not.EqualTo(primeira.Message));

            #endregion Então
            #endregion Dado contrato não está ativo -> OnContractNotActived
        }

        /// <summary>
        /// Garante que a exceção de contrato não ativo pode ser lançada e capturada em um fluxo comum de erros.
        /// </summary>
        [Test]
        public void ContractNotActived_DeveSerLancavelECapturavelComoExcecao_QuandoUsadaEmFluxoDeExcecao()
        {
            #region Dado contrato não está ativo -> OnContractNotActived
            #region Dados
            // Built before the throw so the caught object can be compared by reference with the
            // original instance.
            var sut = new ContractNotActivedException(7);

            #endregion Dados

            #region Quando
            // Assert.Throws runs the lambda and returns the caught exception only when its type is
            // exactly the one named; no exception, another type or a subclass fails the test.
            ContractNotActivedException result = Assert.Throws<ContractNotActivedException>(() => throw sut);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                // SameAs checks reference identity, proving the throw does not wrap or replace the
                // instance.
                Assert.That(result, Is.SameAs(sut));
                // Confirms the type derives from System.Exception, so a general catch block
                // receives it.
                Assert.That(result, Is.InstanceOf<Exception>());
                // The id-only constructor is expected to leave InnerException unset.
                Assert.That(result.InnerException, Is.Null);
            });

            #endregion Então
            #endregion Dado contrato não está ativo -> OnContractNotActived
        }

        #endregion Dado contrato não está ativo -> OnContractNotActived

        #region Dados contratos não foram encontrados -> OnContractsNotFound

        /// <summary>
        /// Garante que a mensagem da exceção preserva os identificadores informados.
        /// </summary>
        [Test]
        public void ContractsNotFound_DeveMontarMensagemComOsContratos_QuandoIdsForemInformados()
        {
            #region Dados contratos não foram encontrados -> OnContractsNotFound
            #region Dados
            // The single-string constructor takes the ids as one preformatted text, so the test
            // joins them itself as "10, 11, 12" and expects that text placed into the template
            // unchanged.
            string mensagemEsperada = "Os seguintes contratos não foram encontrados: {0}".i18n("10, 11, 12"); 

            #endregion Dados

            #region Quando
            // Same string as in the expectation above; any difference in spacing or separators
            // would break the equality.
            var sut = new ContractsNotFoundException("10, 11, 12");

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));
                Assert.That(sut.Message, Does.Contain("10, 11, 12"));
                // With only the id text supplied, no inner exception is attached.
                Assert.That(sut.InnerException, Is.Null);
            });

            #endregion Então
            #endregion Dados contratos não foram encontrados -> OnContractsNotFound
        }

        /// <summary>
        /// Garante que a mensagem e a exceção interna são preservadas quando ambas são informadas.
        /// </summary>
        [Test]
        public void ContractsNotFound_DeveManterMensagemEExcecaoInterna_QuandoAmbasForemInformadas()
        {
            #region Dados contratos não foram encontrados -> OnContractsNotFound
            #region Dados
            // The shared custom message lets the overload that takes a message be checked apart
            // from the translated template.
            string mensagem = MensagemPersonalizada;
            var excecaoInterna = new InvalidOperationException("Falha ao consultar os contratos.");

            #endregion Dados

            #region Quando
            // Unlike the one-argument constructor, where the string is the id list inserted into a
            // template, in this overload the string is expected to become Message verbatim.
            var sut = new ContractsNotFoundException(mensagem, excecaoInterna);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagem));
                // SameAs requires the very instance passed in, not a copy or a wrapping exception.
                Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
            });

            #endregion Então
            #endregion Dados contratos não foram encontrados -> OnContractsNotFound
        }

        /// <summary>
        /// Garante que a exceção pode ser lançada e capturada em um fluxo comum de erros.
        /// </summary>
        [Test]
        public void ContractsNotFound_DeveSerLancavelECapturavelComoExcecao_QuandoUsadaEmFluxoDeExcecao()
        {
            #region Dados contratos não foram encontrados -> OnContractsNotFound
            #region Dados
            // A single id is enough, since this test checks only throw-and-catch behaviour and
            // never reads the message.
            var sut = new ContractsNotFoundException("55");

            #endregion Dados

            #region Quando
            // Same exact-type rule as with Assert.Throws above.
            ContractsNotFoundException result = Assert.Throws<ContractsNotFoundException>(() => throw sut);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                Assert.That(result, Is.SameAs(sut));
                Assert.That(result, Is.InstanceOf<Exception>());
            });

            #endregion Então
            #endregion Dados contratos não foram encontrados -> OnContractsNotFound
        }

        #endregion Dados contratos não foram encontrados -> OnContractsNotFound

        #region Dado item entregue com pendência de devolução -> OnContractItemPendingReturn

        /// <summary>
        /// Garante que a exceção usa a mensagem padrão traduzida quando o chamador não informa mensagem.
        /// </summary>
        [Test]
        public void ContractItemPendingReturn_DeveUsarMensagemPadraoTraduzida_QuandoNenhumParametroForInformado()
        {
            #region Dado item entregue com pendência de devolução -> OnContractItemPendingReturn
            #region Dados
            // With no arguments the expected text is the fixed template passed through i18n with
            // nothing to format.
            string mensagemEsperada = "O contrato possui item entregue com pendência de devolução.".i18n();

            #endregion Dados

            #region Quando
            // The parameterless constructor is expected to choose the default message on its own.
            var sut = new ContractItemPendingReturnException();

            #endregion Quando

            #region Então
            Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));

            #endregion Então
            #endregion Dado item entregue com pendência de devolução -> OnContractItemPendingReturn
        }

        /// <summary>
        /// Garante que a exceção preserva a mensagem personalizada informada pelo chamador.
        /// </summary>
        [Test]
        public void ContractItemPendingReturn_DeveUsarAMensagemInformada_QuandoMensagemForInformada()
        {
            #region Dado item entregue com pendência de devolução -> OnContractItemPendingReturn
            #region Dados
            // Here a single string is a complete message, not an argument for a template as with
            // ContractsNotFoundException.
            string mensagem = MensagemPersonalizada;

            #endregion Dados

            #region Quando
            var sut = new ContractItemPendingReturnException(mensagem);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                // The custom text must fully replace the default one, with no template applied
                // around it.
                Assert.That(sut.Message, Is.EqualTo(mensagem));
                // Without an inner argument InnerException stays null.
                Assert.That(sut.InnerException, Is.Null);
            });

            #endregion Então
            #endregion Dado item entregue com pendência de devolução -> OnContractItemPendingReturn
        }

        /// <summary>
        /// Garante que a exceção preserva a mensagem personalizada e a exceção interna recebidas.
        /// </summary>
        [Test]
        public void ContractItemPendingReturn_DeveManterMensagemEExcecaoInterna_QuandoAmbasForemInformadas()
        {
            #region Dado item entregue com pendência de devolução -> OnContractItemPendingReturn
            #region Dados
            string mensagem = MensagemPersonalizada;
            // Any exception instance works as the inner one; only its identity is compared
            // afterwards.
            var excecaoInterna = new InvalidOperationException("Falha ao consultar a devolução pendente.");

            #endregion Dados

            #region Quando
            var sut = new ContractItemPendingReturnException(mensagem, excecaoInterna);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagem));
                // Reference equality shows the inner exception is stored as received.
                Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
            });

            #endregion Então
            #endregion Dado item entregue com pendência de devolução -> OnContractItemPendingReturn
        }

        /// <summary>
        /// Garante que a exceção pode ser lançada e capturada por fluxos comuns de tratamento de erros.
        /// </summary>
        [Test]
        public void ContractItemPendingReturn_DeveSerLancavelECapturavelComoExcecao_QuandoUsadaEmFluxoDeExcecao()
        {
            #region Dado item entregue com pendência de devolução -> OnContractItemPendingReturn
            #region Dados
            // A default instance suffices because only throwing and catching are checked.
            var sut = new ContractItemPendingReturnException();

            #endregion Dados

            #region Quando
            // Fails on no exception or on any type other than exactly
            // ContractItemPendingReturnException.
            ContractItemPendingReturnException result = Assert.Throws<ContractItemPendingReturnException>(() => throw sut);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                Assert.That(result, Is.SameAs(sut));
                Assert.That(result, Is.InstanceOf<Exception>());
            });

            #endregion Então
            #endregion Dado item entregue com pendência de devolução -> OnContractItemPendingReturn
        }

        #endregion Dado item entregue com pendência de devolução -> OnContractItemPendingReturn

        #region Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution

        /// <summary>
        /// Garante que a exceção usa a mensagem padrão traduzida quando o chamador não informa mensagem.
        /// </summary>
        [Test]
        public void ContractHasItemDeliveredWithPendingDevolution_DeveUsarMensagemPadraoTraduzida_QuandoNenhumParametroForInformado()
        {
            #region Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution
            #region Dados
            // This type has its own default template; the four tests in this region repeat the
            // ContractItemPendingReturn checks overload by overload, so a change to one
            // constructor set can be checked against the other.
            string mensagemEsperada = "O contrato possui pedido de venda com status em aberto derivado de entrega.".i18n();

            #endregion Dados

            #region Quando
            // No arguments, so the message must come from the default template.
            var sut = new ContractHasItemDeliveredWithPendingDevolutionException();

            #endregion Quando

            #region Então
            Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));

            #endregion Então
            #endregion Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution
        }

        /// <summary>
        /// Garante que a exceção preserva a mensagem personalizada informada pelo chamador.
        /// </summary>
        [Test]
        public void ContractHasItemDeliveredWithPendingDevolution_DeveUsarAMensagemInformada_QuandoMensagemForInformada()
        {
            #region Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution
            #region Dados
            string mensagem = MensagemPersonalizada;

            #endregion Dados

            #region Quando
            // The one-string overload is expected to use the given text as Message, skipping the
            // default template.
            var sut = new ContractHasItemDeliveredWithPendingDevolutionException(mensagem);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagem));
                // No inner exception is attached when only a message is given.
                Assert.That(sut.InnerException, Is.Null);
            });

            #endregion Então
            #endregion Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution
        }

        /// <summary>
        /// Garante que a exceção preserva a mensagem personalizada e a exceção interna recebidas.
        /// </summary>
        [Test]
        public void ContractHasItemDeliveredWithPendingDevolution_DeveManterMensagemEExcecaoInterna_QuandoAmbasForemInformadas()
        {
            #region Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution
            #region Dados
            string mensagem = MensagemPersonalizada;
            // Its text is never asserted; the instance is used only for the identity check below.
            var excecaoInterna = new InvalidOperationException("Falha ao consultar o pedido de venda.");

            #endregion Dados

            #region Quando
            var sut = new ContractHasItemDeliveredWithPendingDevolutionException(mensagem, excecaoInterna);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                Assert.That(sut.Message, Is.EqualTo(mensagem));
                // SameAs confirms the inner exception is kept by reference.
                Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
            });

            #endregion Então
            #endregion Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution
        }

        /// <summary>
        /// Garante que a exceção pode ser lançada e capturada por fluxos comuns de tratamento de erros.
        /// </summary>
        [Test]
        public void ContractHasItemDeliveredWithPendingDevolution_DeveSerLancavelECapturavelComoExcecao_QuandoUsadaEmFluxoDeExcecao()
        {
            #region Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution
            #region Dados
            var sut = new ContractHasItemDeliveredWithPendingDevolutionException();

            #endregion Dados

            #region Quando
            // Exact-type match, so a derived exception thrown here would also fail.
            ContractHasItemDeliveredWithPendingDevolutionException result = Assert.Throws<ContractHasItemDeliveredWithPendingDevolutionException>(() => throw sut);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                Assert.That(result, Is.SameAs(sut));
                // Deriving from Exception lets general error handling catch it.
                Assert.That(result, Is.InstanceOf<Exception>());
            });

            #endregion Então
            #endregion Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution
        }

        #endregion Dado item entregue com devolução pendente -> OnContractHasItemDeliveredWithPendingDevolution

        #region Dado não está definido o tipo de contrato -> OnNotContractType

        /// <summary>
        /// Garante que a exceção usa a mensagem padrão traduzida quando instanciada sem parâmetros.
        /// </summary>
        [Test]
        public void NotContractType_DeveUsarMensagemPadraoTraduzida_QuandoForInstanciada()
        {
            #region Dado não está definido o tipo de contrato -> OnNotContractType
            #region Dados
            // This type is only built without arguments in these tests, so the expectation is the
            // fixed template through i18n.
            string mensagemEsperada = "Não definido tipo de contrato.".i18n();

            #endregion Dados

            #region Quando
            var sut = new NotContractTypeException();

            #endregion Quando

            #region Então
            Assert.That(sut.Message, Is.EqualTo(mensagemEsperada));

            #endregion Então
            #endregion Dado não está definido o tipo de contrato -> OnNotContractType
        }

        /// <summary>
        /// Garante que instâncias distintas da exceção de tipo de contrato mantêm a mesma mensagem.
        /// </summary>
        [Test]
        public void NotContractType_DeveManterAMesmaMensagemEntreInstancias_QuandoForInstanciadaMaisDeUmaVez()
        {
            #region Dado não está definido o tipo de contrato -> OnNotContractType
            #region Dados
            // Two argument-free instances must give equal messages, the counterpart of the
            // distinct-id test for ContractNotActivedException.
            var primeira = new NotContractTypeException();
            var segunda = new NotContractTypeException();

            #endregion Dados

            #region Quando
            // Mensagens já geradas nos cenários acima.

            #endregion Quando

            #region Então
            Assert.That(segunda.Message, Is.EqualTo(primeira.Message));

            #endregion Então
            #endregion Dado não está definido o tipo de contrato -> OnNotContractType
        }

        /// <summary>
        /// Garante que a exceção pode ser lançada e capturada em um fluxo comum de erros.
        /// </summary>
        [Test]
        public void NotContractType_DeveSerLancavelECapturavelComoExcecao_QuandoUsadaEmFluxoDeExcecao()
        {
            #region Dado não está definido o tipo de contrato -> OnNotContractType
            #region Dados
            var sut = new NotContractTypeException();

            #endregion Dados

            #region Quando
            // Assert.Throws returns the caught exception so its identity and inner exception can
            // be checked.
            NotContractTypeException result = Assert.Throws<NotContractTypeException>(() => throw sut);

            #endregion Quando

            #region Então
            Assert.Multiple(() =>
            {
                Assert.That(result, Is.SameAs(sut));
                Assert.That(result, Is.InstanceOf<Exception>());
                // The parameterless constructor is expected to leave InnerException null.
                Assert.That(result.InnerException, Is.Null);
            });

            #endregion Então
            #endregion Dado não está definido o tipo de contrato -> OnNotContractType
        }

        #endregion Dado não está definido o tipo de contrato -> OnNotContractType

        #endregion ContractException testes
    }
}
