/*
 * Tests LocalizationScanner.Scan against a throwaway project tree on disk. SetUp creates a unique
 * temporary root with a src/ContractOne.Common/Localizations folder. That folder gets one message
 * resx per entry of LocalizationAudit.Cultures, each defining only the key Existente. Each test
 * then writes a src/Exemplo.cs, sometimes breaks or extends a resx, scans the root and checks the
 * result, and TearDown deletes the whole tree. The cases cover which calls are counted, that only
 * keys used in code are checked, that a broken resource stops only its own culture, and Unicode
 * spellings of the i18n identifier.
 */
namespace ContractOne.Tests.Common.Localizations
{
    using ContractOne;
    using ContractOne.LocalizationKeyChecker;
    using NUnit.Framework;
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    [TestFixture]
    public class LocalizationScannerTests
    {
        /// <summary>
        /// Temporary project root, made unique per test by a Guid in "N" format so that separate
        /// runs do not share files.
        /// </summary>
        private string root;
        /// <summary>
        /// Resource folder under the root; Scan is expected to find the resx files at this relative
        /// path.
        /// </summary>
        private string resources;

        [SetUp]
        public void CriarProjetoTemporario()
        {
            this.root = Path.Combine(Path.GetTempPath(), "ContractOne.Scanner." + Guid.NewGuid().ToString("N"));
            this.resources = Path.Combine(this.root, "src", "ContractOne.Common", "Localizations");
            Directory.CreateDirectory(this.resources);

            foreach (var culture in LocalizationAudit.Cultures)
            {
                new XDocument(
                        new XElement("root",
                            new XElement("data",
                                new XAttribute("name", "Existente"),
                                new XElement("value", "Tradução"))))
                    .Save(Path.Combine(this.resources, culture == "neutro" ? "message.resx" : $"message.{culture}.resx"));
            }
        }

        [TearDown]
        public void RemoverProjetoTemporario()
            => Directory.Delete(this.root, true);

        [Test]
        public void Scan_DeveListarTodosOsIdiomas_QuandoNovaChamadaLiteralNaoTiverTraducao()
        {
            var projectRoot = this.root;

            File.WriteAllText(Path.Combine(this.root, "src", "Exemplo.cs"),
                "// \"Ignorada\".i18n();\nclass Exemplo { void Executar() { (\"Nova\").i18n(); \"Existente\".i18n(); } }");

            var result = LocalizationScanner.Scan(projectRoot);

            Assert.That(result.Errors, Is.Empty);
            Assert.That(result.LiteralCalls, Is.EqualTo(2));
            // Only Nova lacks translations, so each of the five verified cultures yields one
            // failure; Existente is present in every resx.
            Assert.That(result.Failures, Has.Length.EqualTo(5));
            Assert.That(result.Failures.Select(f => f.Key), Is.All.EqualTo("Nova"));
            Assert.That(result.Failures.Select(f => f.Culture), Is.EquivalentTo(new[] { "pt-BR", "en-US", "es-ES", "es-419", "fr-FR" }));
            Assert.That(result.Report, Does.Contain("src/Exemplo.cs:2"));
        }

        [Test]
        public void Scan_DeveVerificarSomenteChavesDoCodigo_QuandoExistiremChavesExclusivasDosRecursos()
        {
            var projectRoot = this.root;
            var ptBrFile = Path.Combine(this.resources, "message.pt-BR.resx");
            var ptBr = XDocument.Load(ptBrFile);

            // Adds a key that exists only in the pt-BR resource, to show that keys found only in
            // resources are not reported.
            ptBr.Root!.Add(new XElement("data",
                new XAttribute("name", "SomenteNoRecurso"),
                new XElement("value", "Texto")));
            ptBr.Save(ptBrFile);
            // Overwrites the neutral resx with unclosed XML. Errors staying empty and CultureCount
            // staying at 5 show that the neutral file is not among the verified cultures.
            File.WriteAllText(Path.Combine(this.resources, "message.resx"), "<root>");
            File.WriteAllText(Path.Combine(this.root, "src", "Exemplo.cs"), """
                class Exemplo { void Executar() { "Existente".i18n(); } }
                """);

            var result = LocalizationScanner.Scan(projectRoot);

            Assert.That(result.KeyCount, Is.EqualTo(1));
            Assert.That(result.CultureCount, Is.EqualTo(5));
            Assert.That(result.Errors, Is.Empty);
            Assert.That(result.Failures, Is.Empty);
        }

        [Test]
        public void Scan_DeveContinuarNosDemaisIdiomas_QuandoRecursoForInvalido()
        {
            var projectRoot = this.root;

            // Unclosed XML in the en-US resx should yield one error naming en-US. The other four
            // cultures are still verified and each reports Nova as missing.
            File.WriteAllText(Path.Combine(this.resources, "message.en-US.resx"), "<root>");
            File.WriteAllText(Path.Combine(this.root, "src", "Exemplo.cs"), """
                class Exemplo { void Executar() { "Nova".i18n(); } }
                """);

            var result = LocalizationScanner.Scan(projectRoot);

            Assert.That(result.Errors, Has.Length.EqualTo(1));
            Assert.That(result.Errors[0], Does.Contain("en-US"));
            Assert.That(result.CultureCount, Is.EqualTo(4));
            Assert.That(result.Failures, Has.Length.EqualTo(4));
            Assert.That(result.Report, Does.Contain("NÃO VERIFICADO"));
        }

        /// <summary>
        /// The two verbatim strings write short and long C# Unicode escape text into the source
        /// file, and the third embeds an invisible format character between i and 18n; each
        /// spelling is expected to be found as the same call.
        /// </summary>
        [TestCase(@"\u006918n")]
        [TestCase(@"\U0000006918n")]
        [TestCase("i\u200C18n")]
        public void Scan_DeveEncontrarChamada_QuandoIdentificadorContiverUnicode(string identificador)
        {
            var projectRoot = this.root;
            // Doubled braces produce literal braces in the interpolated source text.
            File.WriteAllText(Path.Combine(this.root, "src", "Exemplo.cs"),
                $"class Exemplo {{ void Executar() {{ \"Nova\".{identificador}(); }} }}");

            var result = LocalizationScanner.Scan(projectRoot);

            Assert.That(result.LiteralCalls, Is.EqualTo(1));
            Assert.That(result.Failures, Has.Length.EqualTo(5));
            Assert.That(result.Failures.Select(f => f.Key), Is.All.EqualTo("Nova"));
        }
    }
}
