/*
 * Runs the scanner over the real repository and fails if any key used in code or expected by the
 * resource files lacks a translation. It finds the repository by walking up from the test output
 * directory. It merges resource-level gaps from LocalizationAudit.FindAllMissing with the
 * scanner's Missing failures, then reports scan errors, a completeness check and the merged list
 * together in one Assert.Fail message.
 */
namespace ContractOne.Tests.Common.Localizations
{
    using ContractOne;
    using ContractOne.LocalizationKeyChecker;
    using NUnit.Framework;
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    [TestFixture]
    public class TesteDeVarreduraDeTraducoes
    {
        [Test]
        public void Traducoes_DeveTraduzirTodasAsChaves_QuandoProjetoForVerificadoNosCincoIdiomas()
        {
            var projectRoot = FindRepositoryRoot();
            var result = LocalizationScanner.Scan(projectRoot);

            // Only failures of kind Missing are merged; other failure kinds from the scan do not
            // reach this test's message.
            var missing = LocalizationAudit.MergeMissing(
                LocalizationAudit.FindAllMissing(LocalizationScanner.ResourceDirectory(projectRoot)),
                result.Failures
                    .Where(f => f.Kind == TranslationVerifier.FailureKind.Missing)
                    .Select(f => (f.Culture, f.Key)));

            TestContext.Out.WriteLine(
                $"Chaves do código: {result.KeyCount}; idiomas: {result.CultureCount}; " +
                $"ausências distintas (código e recursos): {missing.Length}.");

            var messages = result.Errors.ToList();
            // Guards against a scan that passes only because it found nothing, such as one run
            // from a wrong root or with unreadable resources.
            if (result.KeyCount == 0 || result.LiteralCalls == 0 || result.CultureCount != 5)
                messages.Add("Varredura incompleta: é necessário encontrar chaves, chamadas .i18n e os cinco idiomas.");
            if (missing.Length > 0) messages.Add(LocalizationAudit.FormatMissing(missing) +
                                                 Environment.NewLine + Environment.NewLine + "Adicione as traduções nos arquivos de recurso correspondentes e execute o teste novamente.");
            if (messages.Count > 0) Assert.Fail(string.Join(Environment.NewLine + Environment.NewLine, messages));
        }

        private static string FindRepositoryRoot()
        {
            // Returns the first directory that contains the resource directory, starting with the
            // test directory itself; passing the filesystem root without a match throws.
            for (var directory = new DirectoryInfo(TestContext.CurrentContext.TestDirectory); directory != null; directory = directory.Parent)
            {
                if (Directory.Exists(LocalizationScanner.ResourceDirectory(directory.FullName))) return directory.FullName;
            }

            throw new DirectoryNotFoundException("Execute os testes a partir de um checkout do projeto: a varredura precisa dos arquivos .cs e .resx originais.");
        }
    }
}
