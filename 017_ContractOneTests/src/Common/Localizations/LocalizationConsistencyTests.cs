/*
 * Runs the audit against the real resource files in the Localizations folder under the test
 * directory, and pins down the signature rules. The data source crosses every culture with every
 * entry in Rules, giving eighteen cases, and each case fails with the offending lines in its
 * message.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NUnit.Framework;

namespace ContractOne.Tests.Common.Localizations;

[TestFixture]
public class LocalizationConsistencyTests
{
    private static IEnumerable<TestCaseData> IdiomasERegras =>
        from culture in LocalizationAudit.Cultures
        from rule in LocalizationAudit.Rules
        select new TestCaseData(culture, rule);

    [TestCaseSource(nameof(IdiomasERegras))]
    public void Recursos_DeveConterTraducoesConsistentes_QuandoIdiomaForSuportado(string idioma, string regra)
    {
        var diretorio = Path.Combine(TestContext.CurrentContext.TestDirectory, "Localizations");
        var encontrados = LocalizationAudit.Find(diretorio, idioma, regra);

        Assert.That(encontrados.Length, Is.Zero,
            $"{idioma} / {regra}: inconsistências:\n{string.Join("\n", encontrados)}");
    }

    /// <summary>
    /// "{{{0}}}" mixes an escaped brace with a real item and still yields index 0, and repeated or
    /// formatted items count once.
    /// </summary>
    [TestCase("{0} {1}", "0,1"), TestCase("{1} {0} {1}", "0,1"), TestCase("{0,10:N2}", "0")]
    [TestCase("{{0}}", ""), TestCase("{{{0}}}", "0"), TestCase("Texto sem parâmetros", "")]
    public void Placeholders_DeveIdentificarIndices_QuandoFormatoForValido(string texto, string esperado)
    {
        string valor = texto;
        var assinatura = LocalizationAudit.Signature(valor);
        Assert.That(assinatura, Is.EqualTo(esperado));
    }

    /// <summary>
    /// "{nome}" fails because composite format items must start with a numeric index.
    /// </summary>
    [TestCase("{0"), TestCase("{nome}"), TestCase("texto }")]
    public void Placeholders_DeveIdentificarErro_QuandoFormatoForInvalido(string texto)
    {
        string valor = texto;
        var assinatura = LocalizationAudit.Signature(valor);
        Assert.That(assinatura, Does.StartWith("INVÁLIDO:"));
    }

    /// <summary>
    /// The first two references hold no numeric item, so named tokens in the translation are
    /// treated as literal text. In the third, {0} begins with a digit, so it is never escaped and
    /// still counts.
    /// </summary>
    [TestCase("Use {Nome do Campo}: {ContratoNumero}", "Use {Field Name}: {ContratoNumero}", "")]
    [TestCase("Use {{Nome}}", "Use {{Name}}", "")]
    [TestCase("Texto literal", "Translation {0}", "0")]
    public void TranslationSignature_DeveDistinguirTokensLiteraisDeIndices_QuandoMensagemDescreverTemplate(
        string referencia, string traducao, string esperado)
    {
        var assinatura = LocalizationAudit.TranslationSignature(traducao, referencia);
        Assert.That(assinatura, Is.EqualTo(esperado));
    }

    /// <summary>
    /// With a numeric reference, named tokens are not escaped and fail parsing, and an unclosed
    /// token fails either way.
    /// </summary>
    [TestCase("Texto {0}", "Text {nome}")]
    [TestCase("Texto {0}", "Text {0")]
    [TestCase("Use {Nome}", "Use {Name")]
    public void TranslationSignature_DeveRejeitarFormatoInvalido_QuandoParametroEstiverIncorreto(
        string referencia, string traducao)
    {
        var assinatura = LocalizationAudit.TranslationSignature(traducao, referencia);
        Assert.That(assinatura, Does.StartWith("INVÁLIDO:"));
    }
}
