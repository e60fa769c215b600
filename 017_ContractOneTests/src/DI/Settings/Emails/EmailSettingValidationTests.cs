using ContractOne.DI.Settings.Emails; // EmailConfigurationException (tipada)
using NUnit.Framework;                // framework de testes (NUnit)
namespace ContractOne.Tests.DI.Settings.Emails;

/// <summary>
/// Garante que a validação barra a configuração de e-mail que não reúne o que o envio
/// precisa — os dois caminhos (gestor e cotações) falham pelas mesmas regras.
/// </summary>
[TestFixture]
public class EmailSettingValidationTests
{
    private EmailAccountHelper _helper;

    public EmailSettingValidationTests()
    {
        _helper = new EmailAccountHelper();
    }

    [Test]
    public void NaoDeveGerarErroComSmtpCompleto()
    {
        // Each factory must return a setting that passes validation; the failing tests clear one
        // field from it.
        Assert.DoesNotThrow(() => _helper.CriaConfiguracaoSmtpValida().ValidateToSend());  // SUT
    }

    [Test]
    public void NaoDeveGerarErroComOAuthCompleto()
    {
        Assert.DoesNotThrow(() => _helper.CriaConfiguracaoOAuthValida().ValidateToSend()); // SUT
    }

    [Test]
    public void DeveExigirSenhaEmSmtp()
    {
        // O proprietário precisa receber a correção antes de a conexão falhar na hora de enviar.
        EmailSetting setting = _helper.CriaConfiguracaoSmtpValida();
        // In classic SMTP the password is required, so an empty one must raise the typed
        // exception.
        setting.EmailPassword = string.Empty;

        Assert.Throws<EmailConfigurationException>(() => setting.ValidateToSend()); // SUT
    }

    [Test]
    public void NaoDeveExigirSenhaEmOAuth()
    {
        EmailSetting setting = _helper.CriaConfiguracaoOAuthValida();
        // The same empty password is allowed once the sign-in type is OAuth2.
        setting.EmailPassword = string.Empty;

        Assert.DoesNotThrow(() => setting.ValidateToSend()); // SUT: a conexão usa token
    }

    [Test]
    public void DeveExigirContaConectadaEmOAuth()
    {
        EmailSetting setting = _helper.CriaConfiguracaoOAuthValida();
        // Without a refresh token there is no connected account, so validation fails.
        setting.OAuthRefreshToken = string.Empty;

        Assert.Throws<EmailConfigurationException>(() => setting.ValidateToSend()); // SUT
    }

    [Test]
    public void DeveExigirClientIdEmOAuth()
    {
        EmailSetting setting = _helper.CriaConfiguracaoOAuthValida();
        setting.OAuthClientId = string.Empty;

        Assert.Throws<EmailConfigurationException>(() => setting.ValidateToSend()); // SUT
    }

    [Test]
    public void NaoDeveExigirClientSecretNaMicrosoft()
    {
        // Na Microsoft o client secret não é exigido.
        EmailSetting msft = _helper.CriaConfiguracaoOAuthValida();
        // Switching provider alone must make the empty secret acceptable.
        msft.OAuthProvider = (int)EmailOAuthProvider.Microsoft;
        msft.OAuthClientSecret = string.Empty;

        Assert.DoesNotThrow(() => msft.ValidateToSend()); // SUT
    }

    [Test]
    public void DeveExigirClientSecretNoGoogle()
    {
        // ...diferente do Google, que exige o secret.
        EmailSetting google = _helper.CriaConfiguracaoOAuthValida();
        google.OAuthClientSecret = string.Empty;

        Assert.Throws<EmailConfigurationException>(() => google.ValidateToSend()); // SUT
    }

    [Test]
    public void DeveExigirServidorEPorta()
    {
        EmailSetting semServidor = _helper.CriaConfiguracaoSmtpValida();
        semServidor.EmailSmtp = string.Empty;

        EmailSetting semPorta = _helper.CriaConfiguracaoSmtpValida();
        // Port 0 counts as not filled in.
        semPorta.EmailPort = 0;

        Assert.Multiple(() =>
        {
            Assert.Throws<EmailConfigurationException>(() => semServidor.ValidateToSend()); // SUT
            Assert.Throws<EmailConfigurationException>(() => semPorta.ValidateToSend());   // SUT
        });
    }

    [Test]
    public void DeveValidarAsCotacoesComAsMesmasRegras()
    {
        // As cotações sem senha em SMTP são barradas.
        var semSenha = _helper.CriaConfiguracaoCotacaoSmtpValida();
        semSenha.EmailPassword = string.Empty;

        Assert.Multiple(() =>
        {
            // An OAuth2 quotes setting must pass with no password, as the manager setting does.
            Assert.DoesNotThrow(() => _helper.CriaConfiguracaoCotacaoOAuthValida().ValidateToSend()); // SUT: em OAuth passam sem senha
            Assert.Throws<EmailConfigurationException>(() => semSenha.ValidateToSend()); // SUT
        });
    }

    [Test]
    public void DeveInformarOTamanhoDoDominioLongoNasCotacoes()
    {
        // Um domínio acima de 64 caracteres dá a mensagem de tamanho, não um erro de formatação.
        var cotacao = _helper.CriaConfiguracaoCotacaoSmtpValida();
        cotacao.Domain = new string('a', 65);

        var erro = Assert.Throws<System.Exception>(() => cotacao.Validate()); // SUT
        Assert.That(erro!.Message, Does.Contain("65"));
    }
}
