/*
 * Checks SmtpFailureClassifier's two text predicates on SMTP error messages, IsCredentialRefusal
 * and IsSenderNotAllowed, with no network involved. The cases pin down that reply codes such as
 * 535, 530, 534 or 553 count only when they stand as a code. The same digits inside trace IDs,
 * correlation IDs or server suffixes must not match. Throttling, relay denial, network failures
 * and null or blank input are not credential refusals.
 */
using ContractOne.DI.Settings.Emails;

using NUnit.Framework;

namespace ContractOne.Tests.DI.Settings.Emails;

/// <summary>
/// Testa o <see cref="SmtpFailureClassifier"/>.
/// 
/// É classificação de texto, sem SMTP nem rede.
/// </summary>
[TestFixture]
public class SmtpFailureClassifierTests
{
    #region - Mensagens de recusa de credencial -

    /// <summary>
    /// Full disconnect message with the 5.7.8 status for a rejected username and password and a
    /// trailing server identifier, so the refusal must be found within surrounding text.
    /// </summary>
    private const string
        CredencialRecusada =
        "The SMTP server has unexpectedly disconnected: 5.7.8 Username and Password not accepted. For more information, go to https://support.google.com/mail/?p=BadCredentials 71dfb90a1353d-5cde5679b3csm9379187e0c.7 - gsmtp";

    /// <summary>
    /// Same disconnect prefix but with a temporary 4.7.0 too-many-attempts reply; although it
    /// concerns login, it must not count as a credential refusal.
    /// </summary>
    private const string
        ExcessoDeTentativas =
        "The SMTP server has unexpectedly disconnected: 4.7.0 Too many login attempts, please try again later. For more information, go to https://support.google.com/mail/answer/7126229 a1e0cc1a2514c-9850db87356sm1319200241.13 - gsmtp";

    [Test]
    public void DeveReconhecerRecusaDeCredencial()
    {
        Assert.That(SmtpFailureClassifier.IsCredentialRefusal(CredencialRecusada),
                    Is.True);
    }

    [Test]
    public void NaoDeveTratarExcessoDeTentativasComoRecusaDeCredencial()
    {
        Assert.That(SmtpFailureClassifier.IsCredentialRefusal(ExcessoDeTentativas),
                    Is.False);
    }

    #endregion

    #region - Códigos de resposta de autenticação -

    /// <summary>
    /// The code is followed by a colon, a space and a hyphen in turn, so the match cannot depend on
    /// one separator.
    /// </summary>
    [TestCase("535: 5.7.3 Authentication unsuccessful",
        TestName = "535 da Microsoft")]
    [TestCase("530 5.7.0 Authentication required",
        TestName = "530 sem credencial")]
    [TestCase("534-5.7.9 Application-specific password required",
        TestName = "534 senha de aplicativo")]
    public void DeveReconhecerPelosCodigosDoProtocolo(string mensagem)
    {
        Assert.That(SmtpFailureClassifier.IsCredentialRefusal(mensagem),
                    Is.True);
    }

    [Test]
    public void DeveReconhecerCodigoComTextoEmOutroIdioma()
    {
        // Only the 535 code is recognizable here; the non-English text shows the match cannot rely
        // on English wording.
        Assert.That(SmtpFailureClassifier.IsCredentialRefusal("535 identifiants refusés"),
                    Is.True);
    }

    #endregion

    #region - Números que não são código de autenticação -

    /// <summary>
    /// The first two strings embed 535 within a longer hex token, and the third has the shape of
    /// the trailing server identifier seen in CredencialRecusada; none of them may match.
    /// </summary>
    [TestCase("Trace ID: 8413f2bf-535ea-46d0-a4a6",
        TestName = "535 dentro do Trace ID")]
    [TestCase("Correlation ID: 82c5a65f-7654-495b-8202-d3e8535",
        TestName = "535 no fim do Correlation ID")]
    [TestCase("a1e0cc1a2514c-9889b1d185dsm7448224241.9 - gsmtp",
        TestName = "sufixo do servidor")]
    public void NaoDeveConfundirIdentificadorComCodigo(string mensagem)
    {
        Assert.That(SmtpFailureClassifier.IsCredentialRefusal(mensagem),
                    Is.False);
    }

    #endregion

    #region - Outras falhas -

    /// <summary>
    /// 550 with a 5.7.1 status is outside the authentication set, so a 5.7.x status alone is not
    /// enough to classify a refusal.
    /// </summary>
    [TestCase("550 5.7.1 Relay access denied", TestName = "envio negado")]
    [TestCase("Unable to connect to the remote server",
        TestName = "falha de rede")]
    public void NaoDeveClassificarOutrasFalhas(string mensagem)
    {
        Assert.That(SmtpFailureClassifier.IsCredentialRefusal(mensagem),
                    Is.False);
    }

    #endregion

    #region - Mensagem vazia -

    /// <summary>
    /// Null, empty and whitespace-only input must return false rather than throw.
    /// </summary>
    [TestCase(null)]
    [TestCase("")]
    [TestCase("   ")]
    public void NaoDeveClassificarMensagemVazia(string? mensagem)
    {
        Assert.That(SmtpFailureClassifier.IsCredentialRefusal(mensagem),
                    Is.False);
    }

    #endregion

    #region - Remetente não autorizado -

    /// <summary>
    /// The first case has no three-digit reply code, only the 5.2.252 status and the SendAsDenied
    /// text; the second relies on 553 with the 5.7.60 status.
    /// </summary>
    [TestCase(
        "5.2.252 SendAsDenied; caixa@empresa.com.br not allowed to send as outro@empresa.com.br",
        TestName = "SendAsDenied da Microsoft")]
    [TestCase(
        "553 5.7.60 SMTP; Client does not have permissions to send as this sender",
        TestName = "553 do Exchange")]
    public void DeveReconhecerRecusaDeRemetente(string mensagem)
    {
        Assert.That(SmtpFailureClassifier.IsSenderNotAllowed(mensagem),
                    Is.True);
    }

    /// <summary>
    /// A credential refusal must not also read as a sender refusal, and 553 inside a trace ID is
    /// ignored just as 535 is above.
    /// </summary>
    [TestCase("5.7.8 Username and Password not accepted",
        TestName = "recusa de credencial não é de remetente")]
    [TestCase("Trace ID: 8413f2bf-553ea-46d0-a4a6",
        TestName = "553 dentro do Trace ID")]
    public void NaoDeveConfundirOutrasFalhasComRecusaDeRemetente(string mensagem)
    {
        Assert.That(SmtpFailureClassifier.IsSenderNotAllowed(mensagem),
                    Is.False);
    }

    #endregion
}
