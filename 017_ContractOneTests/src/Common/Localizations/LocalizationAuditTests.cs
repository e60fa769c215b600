/*
 * Exercises LocalizationAudit against throwaway resource files. Each test gets a fresh temporary
 * directory in which every culture file holds only Chave = "Texto {0}", so this baseline reports
 * nothing. A test then overwrites one culture's file through Write to create a single defect, and
 * TearDown deletes the directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NUnit.Framework;

namespace ContractOne.Tests.Common.Localizations;

[TestFixture]
public class LocalizationAuditTests
{
    private string directory = null!;

    [Test]
    public void MergeMissing_DeveReportarCadaChavePorIdiomaUmaVez_QuandoCodigoERecursoDetectaremMesmaAusencia()
    {
        // The same en-US key from both sources and a differently cased spelling from code all
        // collapse to one en-US pair, which leaves three.
        var resourceMissing = new[] { ("en-US", "Status Linha do Item"), ("fr-FR", "Status Linha do Item") };
        var codeMissing = new[]
        {
            ("en-US", "Status Linha do Item"), ("en-US", "STATUS LINHA DO ITEM"), ("es-ES", "Outra chave")
        };
        var result = LocalizationAudit.MergeMissing(resourceMissing, codeMissing);
        Assert.That(result, Has.Length.EqualTo(3));
        Assert.That(result.Count(item => item.Culture == "en-US"), Is.EqualTo(1));
        Assert.That(result, Does.Contain(("fr-FR", "Status Linha do Item")));
        Assert.That(result, Does.Contain(("es-ES", "Outra chave")));
    }

    [SetUp]
    public void CriarRecursosTemporarios()
    {
        // A GUID-named folder keeps tests from sharing files.
        directory = Path.Combine(Path.GetTempPath(), "ContractOne.Localizations." + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(directory);
        foreach (var culture in LocalizationAudit.Cultures)
            Write(culture, new XElement("data", new XAttribute("name", "Chave"),
                new XElement("value", "Texto {0}")));
    }

    [TearDown]
    public void RemoverRecursosTemporarios() => Directory.Delete(directory, true);

    /// <summary>
    /// Replaces the whole file for that culture; with no entries, that culture ends up with no keys
    /// at all.
    /// </summary>
    private void Write(string culture, params XElement[] entries)
    {
        new XDocument(new XElement("root", entries))
            .Save(Path.Combine(directory, culture == "neutro" ? "message.resx" : "message." + culture + ".resx"));
    }

    [TestCase("pt-BR", "en-US"), TestCase("en-US", "pt-BR"), TestCase("neutro", "fr-FR")]
    public void Find_DeveListarChaveAusente_QuandoChaveForAdicionadaEmApenasUmIdioma(string origem, string destino)
    {
        var root = directory;
        // Only the source culture gains Nova, so the destination must report exactly that key; the
        // neutro case covers the message.resx file name.
        Write(origem,
            new XElement("data", new XAttribute("name", "Chave"), new XElement("value", "Texto {0}")),
            new XElement("data", new XAttribute("name", "Nova"), new XElement("value", "Novo texto")));
        Assert.That(LocalizationAudit.Find(root, destino, "Ausentes"), Is.EqualTo(new[] { "Nova" }));
    }

    [Test]
    public void FindAllMissing_DeveRecarregarRecursos_QuandoChaveForRemovidaEntreVarreduras()
    {
        var root = directory;
        // Emptying two files after a first scan must change the second result, which would not
        // happen if resources were cached between scans.
        _ = LocalizationAudit.FindAllMissing(root);
        Write("en-US");
        Write("fr-FR");
        Assert.That(LocalizationAudit.FindAllMissing(root), Is.EquivalentTo(new[]
        {
            ("en-US", "Chave"), ("fr-FR", "Chave")
        }));
    }

    [TestCase(""), TestCase(" \t\n"), TestCase(null)]
    public void Find_DeveListarValorVazio_QuandoTraducaoNaoForPreenchida(string traducao)
    {
        var root = directory;
        // A null test value produces an empty value element, which takes the same path as an empty
        // string.
        Write("en-US", new XElement("data", new XAttribute("name", "Chave"), new XElement("value", traducao)));
        Assert.That(LocalizationAudit.Find(root, "en-US", "Vazios"), Is.EqualTo(new[] { "Chave" }));
    }

    /// <summary>
    /// Both an exact repeat and a case variant must produce a single line that names both
    /// spellings.
    /// </summary>
    [TestCase("Chave"), TestCase("CHAVE")]
    public void Find_DeveListarDuplicata_QuandoChavesConflitaremIgnorandoCapitalizacao(string chave)
    {
        var root = directory;
        Write("en-US",
            new XElement("data", new XAttribute("name", "Chave"), new XElement("value", "Texto")),
            new XElement("data", new XAttribute("name", chave), new XElement("value", "Outro")));
        var result = LocalizationAudit.Find(root, "en-US", "Duplicados");
        Assert.That(result, Has.Length.EqualTo(1));
        Assert.That(result.Single(), Does.Contain(chave).And.Contain("Chave"));
    }

    /// <summary>
    /// Against the pt-BR signature "0", these give "", "1", "0,1" and an invalid format, and each
    /// yields exactly one reported line.
    /// </summary>
    [TestCase("Texto"), TestCase("Texto {1}"), TestCase("Texto {0} {1}"), TestCase("Texto {0")]
    public void Find_DeveListarPlaceholderInconsistente_QuandoTraducaoAlterarFormato(string traducao)
    {
        var root = directory;
        Write("en-US", new XElement("data", new XAttribute("name", "Chave"), new XElement("value", traducao)));
        var result = LocalizationAudit.Find(root, "en-US", "Placeholders");
        Assert.That(result, Has.Length.EqualTo(1));
        Assert.That(result.Single(), Does.Contain("Chave").And.Contain("pt-BR:").And.Contain("en-US:"));
    }
}
