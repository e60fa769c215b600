using ContractOne.DI.Settings.Emails; // a conta resolvida (objeto único de e-mail)
using NUnit.Framework;               // framework de testes (NUnit)
namespace ContractOne.Tests.DI.Settings.Emails;

[TestFixture]
public class EmailAccountTests
{
    private EmailAccountHelper _helper;

    /// <summary>
    /// NUnit runs all tests of a fixture on one instance, so this helper is shared; each factory
    /// call returns a new setting, so tests that change one do not affect others.
    /// </summary>
    public EmailAccountTests()
    {
        _helper = new EmailAccountHelper();
    }

    [Test]
    public void DeveMapearConfiguracaoSmtpDoGestor()
    {
        var sut = EmailAccount.From(_helper.CriaConfiguracaoSmtpValida()); // SUT: mapeia a conta do gestor

        Assert.Multiple(() =>
        {
            Assert.That(sut.Host,        Is.EqualTo(EmailAccountHelper.Host));   // servidor informado
            Assert.That(sut.Port,        Is.EqualTo(587));                       // porta de TLS
            Assert.That(sut.UseSsl,      Is.True);                               // STARTTLS ligado
            Assert.That(sut.UseOAuth2,   Is.False);                              // mantém SMTP clássico
            // With password sign-in the login is the sending address itself.
            Assert.That(sut.UserName,    Is.EqualTo(EmailAccountHelper.Origem)); // autentica com o e-mail de envio
            Assert.That(sut.FromAddress, Is.EqualTo(EmailAccountHelper.Origem)); // e envia dele
        });
    }

    [Test]
    public void DeveMapearConfiguracaoSmtpDasCotacoes()
    {
        // The quotes setting is a different type; this checks it maps to the same account as the
        // manager setting.
        var sut = EmailAccount.From(_helper.CriaConfiguracaoCotacaoSmtpValida()); // SUT: mapeia a mesma conta pelo caminho das cotações

        Assert.Multiple(() =>
        {
            Assert.That(sut.Host,      Is.EqualTo(EmailAccountHelper.Host));
            Assert.That(sut.UseSsl,    Is.True);
            Assert.That(sut.UseOAuth2, Is.False);
        });
    }

    [Test]
    public void DeveAutenticarComAContaConectadaEEnviarComOEmailDeOrigem()
    {
        var sut = EmailAccount.From(_helper.CriaConfiguracaoOAuthValida()); // SUT: conta do gestor em OAuth

        Assert.Multiple(() =>
        {
            Assert.That(sut.UseOAuth2,    Is.True);                                      // habilita OAuth2
            // With OAuth2 the login is the account that gave consent, while the From header stays
            // the source address.
            Assert.That(sut.UserName,     Is.EqualTo(EmailAccountHelper.ContaConectada)); // autentica com a conta conectada
            Assert.That(sut.FromAddress,  Is.EqualTo(EmailAccountHelper.Origem));         // preenche o From da mensagem
            Assert.That(sut.RefreshToken, Is.EqualTo(EmailAccountHelper.RefreshToken));   // renova o acesso sem redigitar senha
            Assert.That(sut.Provider,     Is.EqualTo(EmailOAuthProvider.Google));         // provedor Google
        });
    }

    [Test]
    public void DeveUsarOEmailDeOrigemQuandoNaoHouverContaConectada()
    {
        var setting = _helper.CriaConfiguracaoOAuthValida(); // configuração OAuth...
        // An empty connected account makes the login fall back to the source address.
        setting.OAuthAccount = string.Empty;                 // ...sem conta conectada

        var sut = EmailAccount.From(setting); // SUT

        Assert.That(sut.UserName, Is.EqualTo(EmailAccountHelper.Origem)); // autentica com o From
    }

    [Test]
    public void DeveAparEspacosDoServidorEDosEnderecos()
    {
        var setting = _helper.CriaConfiguracaoSmtpValida(); // configuração...
        setting.EmailSmtp = " smtp.gmail.com ";             // ...com espaços no servidor
        setting.Email     = " origem@empresa.com.br ";      // ...e no endereço
        setting.EmailCopy = " copia@empresa.com.br ";       // ...e na cópia

        // Host and addresses are expected trimmed; a leading space would break the connection and
        // the mail headers.
        var sut = EmailAccount.From(setting); // SUT

        Assert.Multiple(() =>
        {
            Assert.That(sut.Host,        Is.EqualTo(EmailAccountHelper.Host));   // sem o espaço na conexão
            Assert.That(sut.FromAddress, Is.EqualTo(EmailAccountHelper.Origem)); // sem o espaço no cabeçalho
            Assert.That(sut.CopyAddress, Is.EqualTo("copia@empresa.com.br"));    // sem o espaço na cópia
            Assert.That(sut.UserName,    Is.EqualTo(EmailAccountHelper.Origem)); // o login em SMTP é o From
        });
    }

    [Test]
    public void DeveConverterOSslDasCotacoesQueEhNumerico()
    {
        // O SSL das cotações é numérico: EmailSsl = 0 precisa virar STARTTLS desligado.
        var setting = _helper.CriaConfiguracaoCotacaoSmtpValida(); // configuração com SSL desligado...
        // The quotes SSL field is numeric, so 0 must map to UseSsl false and 1 to true.
        setting.EmailSsl = 0;                                      // ...gravado como número

        Assert.That(EmailAccount.From(setting).UseSsl, Is.False); // SUT
    }
}
