using ContractOne.DI.Settings.Emails.OAuth; // OAuthErrorDescription, o mapeamento erro→descrição
using NUnit.Framework;                      // framework de testes (NUnit)
namespace ContractOne.Tests.DI.Settings.Emails;

/// <summary>
/// Garante que cada erro chega ao proprietário com o código do provedor e a instrução de
/// correção, sem os escapes nem os dados de rastreio que o provedor acrescenta.
/// </summary>
[TestFixture]
public class OAuthErrorDescriptionTests
{
    /// <summary>
    /// Raw provider message with percent-u escapes and trace data added after the final sentence;
    /// the tests check what is kept and what is dropped.
    /// </summary>
    private const string TenantEmBranco =
        "AADSTS50194: Application '00000000-0000-0000-0000-000000000000'(ContractPlus E-mail " +
        "(Homologa%u00e7%u00e3o)) is not configured as a multi-tenant application. Usage of the " +
        "/common endpoint is not supported for such applications created after '10/15/2018'. Use a " +
        "tenant-specific endpoint or configure the application to be multi-tenant. Trace ID: " +
        "cf7d89eb-d920-44de-90ef-87631dec3800 Correlation ID: 72f57645-0931-4a5e-bc77-5d0d6b2f0c41 " +
        "Timestamp: 2026-10-01 18:42:11Z";

    /// <summary>
    /// Here the trace is on its own line after a CRLF instead of joined to the sentence.
    /// </summary>
    private const string RastreioEmOutraLinha =
        "invalid_grant: the refresh token is invalid.\r\nTrace ID: 0f5e2a1b-1111-2222-3333-444455556666";

    [Test]
    public void DeveTrazerOCodigoDoProvedor()
    {
        // O código permite colar na busca e achar a página que explica a causa.
        Assert.That(OAuthErrorDescription.Describe("invalid_request", TenantEmBranco), Does.Contain("AADSTS50194")); // SUT
    }

    [Test]
    public void DeveTrazerAInstrucaoDeCorrecao()
    {
        Assert.That(OAuthErrorDescription.Describe("invalid_request", TenantEmBranco), Does.Contain("tenant-specific endpoint")); // SUT
    }

    [Test]
    public void DeveDesfazerOsEscapesDaMicrosoft()
    {
        // The percent-u escapes must come back as the accented letters.
        string message = OAuthErrorDescription.Describe("invalid_request", TenantEmBranco); // SUT

        Assert.That(message, Does.Contain("Homologação"));
        Assert.That(message, Does.Not.Contain("%u00e7"));
    }

    [Test]
    public void DeveDescartarORastreioEmendadoNaMesmaLinha()
    {
        // O 'Trace ID:' vem emendado na última frase do código.
        string message = OAuthErrorDescription.Describe("invalid_request", TenantEmBranco); // SUT

        Assert.That(message, Does.Not.Contain("Trace ID"));
        Assert.That(message, Does.Not.Contain("Correlation ID"));
        Assert.That(message, Does.Not.Contain("Timestamp"));
        // Cutting at 'Trace ID:' must keep the last sentence whole, ending with its period.
        Assert.That(message, Does.EndWith("multi-tenant."));         // a causa fica por inteiro
    }

    [Test]
    public void DeveDescartarORastreioEmOutraLinha()
    {
        Assert.That(OAuthErrorDescription.Describe("invalid_grant", RastreioEmOutraLinha), Does.Not.Contain("Trace ID")); // SUT
    }

    [Test]
    public void DeveOrientarAPreencherOTenantQuandoOEntraRecusaPorLocatario()
    {
        // AADSTS50194 pede o endpoint do tenant: a orientação aponta para o 'Tenant ID'.
        string detail = OAuthErrorDescription.Describe("invalid_request", TenantEmBranco); // SUT

        // Guidance takes the text already returned by Describe, so the provider code must still be
        // in it.
        Assert.That(OAuthErrorDescription.GetGuidance(detail), Does.Contain("Tenant ID")); // SUT
    }

    /// <summary>
    /// Codes with no known fix, and an empty detail, must give an empty string, not null.
    /// </summary>
    [TestCase("access_denied", TestName = "recusa do usuário")]
    [TestCase("invalid_grant - the refresh token is invalid.", TestName = "token revogado")]
    [TestCase("", TestName = "sem detalhe")]
    public void NaoDeveOrientarQuandoOCodigoNaoEConhecido(string detail)
    {
        // Repetir o texto-base em erro sem instrução seria ruído.
        Assert.That(OAuthErrorDescription.GetGuidance(detail), Is.Empty); // SUT
    }

    /// <summary>
    /// Null, empty and blank descriptions all return just the error code.
    /// </summary>
    [TestCase(null,     TestName = "sem descrição")]
    [TestCase("",       TestName = "descrição vazia")]
    [TestCase("   ",    TestName = "descrição em branco")]
    public void DeveDevolverSoOErroQuandoNaoHaDescricao(string? description)
    {
        Assert.That(OAuthErrorDescription.Describe("access_denied", description), Is.EqualTo("access_denied")); // SUT
    }
}
