using ContractOne.DI.Settings.Emails;            // EmailAuthType, EmailOAuthProvider, EmailSetting
using ContractOne.DI.Settings.SettingEmail;      // configuração de e-mail usada nas cotações
namespace ContractOne.Tests.DI.Settings.Emails;

/// <summary>
/// Dados válidos para os testes da conta de envio.
/// </summary>
public class EmailAccountHelper
{
    /// <summary>
    /// These constants are also the expected values in the assertions, so changing one changes what
    /// the tests require.
    /// </summary>
    public const string Host              = "smtp.gmail.com";              // servidor de SMTP do Google
    public const string Origem            = "origem@empresa.com.br";       // e-mail informado no gestor de parâmetros
    public const string ContaConectada    = "sistemas@empresa.com.br";     // conta que consentiu o envio em nome da origem
    public const string ClientId          = "1234-abc.apps.googleusercontent.com";
    /// <summary>
    /// Test value only; validation checks that it is filled in, not that it is real.
    /// </summary>
    public const string ClientSecret      = "GOCSPX-segredo";
    public const string RefreshToken      = "1//refresh-token";

    /// <summary>Configuração SMTP do gestor de parâmetros, pronta para usar.</summary>
    public EmailSetting CriaConfiguracaoSmtpValida()
    {
        return new EmailSetting
        {
            EmailSmtp  = Host,
            EmailPort  = 587,
            EmailSsl   = true,
            Email      = Origem,
            EmailPassword = "senha",
            AuthType      = (int)EmailAuthType.Smtp    // senha de app ou SMTP do cliente
        };
    }

    /// <summary>Mesma conta, mas em OAuth2 com o Google.</summary>
    public EmailSetting CriaConfiguracaoOAuthValida()
    {
        // Starts from the SMTP setting, so host, port, SSL and source address stay the same and
        // only the sign-in fields change.
        EmailSetting sut = CriaConfiguracaoSmtpValida();
        // An empty password keeps validation from depending on it in OAuth2 mode.
        sut.EmailPassword  = string.Empty;              // sem senha de app: a conexão usa token
        sut.AuthType       = (int)EmailAuthType.OAuth2;           // Google/Microsoft
        sut.OAuthProvider  = (int)EmailOAuthProvider.Google; // Google
        sut.OAuthClientId  = ClientId;
        sut.OAuthClientSecret = ClientSecret;
        sut.OAuthRefreshToken = RefreshToken;
        // Differs from the source address so tests can tell the login apart from the From.
        sut.OAuthAccount   = ContaConectada;            // conta que consentiu — vence o From

        return sut;
    }

    /// <summary>Configuração SMTP das cotações, pronta para usar.</summary>
    public SettingEmail CriaConfiguracaoCotacaoSmtpValida()
    {
        return new SettingEmail
        {
            EmailSmtp     = Host,
            EmailPort     = 587,
            EmailSsl      = 1,    // o campo das cotações é numérico: 1 = on
            Email         = Origem,
            EmailPassword = "senha",
            AuthType      = (int)EmailAuthType.Smtp // senha de app ou SMTP do cliente
        };
    }

    /// <summary>Configuração das cotações em OAuth2.</summary>
    public SettingEmail CriaConfiguracaoCotacaoOAuthValida()
    {
        // Mirrors the manager OAuth setup on the quotes type so both paths are checked under the
        // same rules.
        SettingEmail cotacoes = CriaConfiguracaoCotacaoSmtpValida();
        cotacoes.EmailPassword = string.Empty; // sem senha de app: a conexão usa token
        cotacoes.AuthType = (int)EmailAuthType.OAuth2; // Google/Microsoft
        cotacoes.OAuthProvider = (int)EmailOAuthProvider.Google; // Google
        cotacoes.OAuthClientId = ClientId;
        cotacoes.OAuthClientSecret = ClientSecret;
        cotacoes.OAuthRefreshToken = RefreshToken;
        cotacoes.OAuthAccount = ContaConectada; // conta que consentiu — vence o From

        return cotacoes;
    }
}
