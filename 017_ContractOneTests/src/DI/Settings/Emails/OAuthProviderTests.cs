/*
 * Checks that OAuthProviderFactory maps each EmailOAuthProvider value to its provider class and
 * rejects None. It also checks that each provider exposes a fixed scope, default SMTP host and
 * port, client-secret use and loopback host. For the Microsoft provider, the token endpoint is
 * built from the account's TenantId, falling back to a common segment when none is set.
 */
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Settings.Emails.OAuth;

using NUnit.Framework;

namespace ContractOne.Tests.DI.Settings.Emails;

/// <summary>
/// Testa os provedores de OAuth e a resolução deles.
/// 
/// São testes simples de leitura: cada opção de provedor sugere o seu próprio
/// host e porta, e a etapa de conexão precisa encontrar o provedor certo.
/// </summary>
[TestFixture]
public class OAuthProviderTests
{
    #region - Resolução do provedor -

    [Test]
    public void DeveResolverOProvedorPeloTipo()
    {
        Assert.Multiple(() =>
        {
            // TypeOf requires the exact class, not a subclass of it.
            Assert.That(OAuthProviderFactory.Create(EmailOAuthProvider.Google),
                        Is.TypeOf<GoogleOAuthProvider>());
            Assert.That(OAuthProviderFactory.Create(EmailOAuthProvider.Microsoft),
                        Is.TypeOf<MicrosoftOAuthProvider>());
        });
    }

    [Test]
    public void DeveGerarErroSemProvedorInformado()
    {
        // NUnit's Throws<Exception> matches only the exact Exception type, so throwing a derived
        // type such as ArgumentException for None would fail this test.
        Assert.Throws<Exception>(() => OAuthProviderFactory.Create(EmailOAuthProvider.None));
    }

    #endregion

    #region - Google -

    [Test]
    public void GoogleDeveUsarOEscopoDeSmtp()
    {
        var sut = new GoogleOAuthProvider();

        Assert.Multiple(() =>
        {
            Assert.That(sut.Scope, Is.EqualTo("https://mail.google.com/"));
            Assert.That(sut.DefaultHost, Is.EqualTo("smtp.gmail.com"));
            // 587 is the standard SMTP submission port.
            Assert.That(sut.DefaultPort, Is.EqualTo(587));
            // Client-secret use differs between the providers: true here, false for Microsoft
            // below.
            Assert.That(sut.UsesClientSecret, Is.True);
        });
    }

    #endregion

    #region - Microsoft -

    [Test]
    public void MicrosoftDevePedirOfflineAccess()
    {
        var sut = new MicrosoftOAuthProvider();

        Assert.Multiple(() =>
        {
            // Does.Contain is a substring check, so the scope string may carry more than one
            // scope; offline_access is the scope under which the Microsoft identity platform
            // issues a refresh token.
            Assert.That(sut.Scope, Does.Contain("SMTP.Send"));
            Assert.That(sut.Scope, Does.Contain("offline_access"));
            Assert.That(sut.DefaultHost, Is.EqualTo("smtp.office365.com"));
            Assert.That(sut.UsesClientSecret, Is.False);
        });
    }

    [Test]
    public void MicrosoftDeveUsarOTenantInformado()
    {
        var sut = new MicrosoftOAuthProvider();
        // Only TenantId is set, and the endpoint must contain that value as given.
        var conta = new EmailAccount { TenantId = "contoso.onmicrosoft.com" };

        Assert.That(sut.GetTokenEndpoint(conta),
                    Does.Contain("contoso.onmicrosoft.com"));
    }

    [Test]
    public void MicrosoftDeveCairEmCommonSemTenant()
    {
        var sut = new MicrosoftOAuthProvider();

        // A new EmailAccount has no TenantId, so the endpoint must use the /common/ segment
        // instead.
        Assert.That(sut.GetTokenEndpoint(new EmailAccount()),
                    Does.Contain("/common/"));
    }

    #endregion

    #region - Loopback -

    [Test]
    public void CadaProvedorTemSeuHostDeLoopback()
    {
        Assert.Multiple(() =>
        {
            // The loopback hosts differ: an IP literal for Google and the name localhost for
            // Microsoft.
            Assert.That(new GoogleOAuthProvider().LoopbackHost,
                        Is.EqualTo("127.0.0.1"));
            Assert.That(new MicrosoftOAuthProvider().LoopbackHost,
                        Is.EqualTo("localhost"));
        });
    }

    #endregion
}
