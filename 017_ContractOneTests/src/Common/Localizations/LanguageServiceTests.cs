/*
 * Tests the `i18n(CultureInfo)` overload and `LanguageService.AssemblyMessage` with CurrentCulture
 * pt-BR and CurrentUICulture en-US. Because the two differ, the tests can tell which one drives
 * each behavior. Translation follows the culture passed in, and a null culture expects the UI
 * culture's English. Error text for a missing key follows CurrentCulture. TearDown restores both
 * thread cultures.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Tests.Common.Localizations
{
    [TestFixture]
    [NonParallelizable]
    public class LanguageServiceTests
    {
        private System.Globalization.CultureInfo originalCulture;
        private System.Globalization.CultureInfo originalUICulture;


        [SetUp]
        public void PrepararCulturas()
        {
            originalCulture = System.Globalization.CultureInfo.CurrentCulture;
            originalUICulture = System.Globalization.CultureInfo.CurrentUICulture;

            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("pt-BR");
            // The en-US UI culture is what makes the null-culture test expect "Contract".
            System.Globalization.CultureInfo.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
        }

        [TearDown]
        public void RestaurarCulturas()
        {
            System.Globalization.CultureInfo.CurrentCulture = originalCulture;
            System.Globalization.CultureInfo.CurrentUICulture = originalUICulture;
        }


        [TestCase(null)]
        [TestCase("")]
        [TestCase(" \t\r\n")]
        public void i18n_DeveRetornarRespostaVazia_QuandoTextoForNuloOuEmBranco(string texto)
        {
            var sut = texto;

            var result = sut.i18n(System.Globalization.CultureInfo.GetCultureInfo("pt-BR"));

            Assert.That(result, Is.Empty);
        }

        /// <summary>
        /// Both Spanish cultures expect "Contrato", the same text as the Portuguese key, while
        /// fr-FR expects "Contrat".
        /// </summary>
        [TestCase("pt-BR", "Contrato")]
        [TestCase("en-US", "Contract")]
        [TestCase("es-ES", "Contrato")]
        [TestCase("es-419", "Contrato")]
        [TestCase("fr-FR", "Contrat")]
        public void i18n_DeveRetornarTraducao_QuandoChaveExistir(string idioma, string esperado)
        {

            var result = "Contrato".i18n(System.Globalization.CultureInfo.GetCultureInfo(idioma));

            Assert.That(result, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Key lookup must ignore letter case: each spelling maps to the en-US value "Contract".
        /// </summary>
        [TestCase("CONTRATO")]
        [TestCase("contrato")]
        [TestCase("CoNtRaTo")]
        public void i18n_DeveIgnorarCapitalizacao_QuandoChaveExistir(string chave)
        {
            var sut = chave;

            var result = sut.i18n(System.Globalization.CultureInfo.GetCultureInfo("en-US"));

            Assert.That(result, Is.EqualTo("Contract"));
        }


        /// <summary>
        /// The error language follows CurrentCulture, not the requested es-ES, and fr-FR expects
        /// the English text. For en-US the outer message reads "&lt;text&gt; [key] \nError:
        /// &lt;text&gt; [key]", and the inner exception's message is just "&lt;text&gt; [key]".
        /// </summary>
        [TestCase("pt-BR", "Não foi definida mensagem no arquivo de recurso para o caminho", "Erro:")]
        [TestCase("en-US", "Message text is not set for resource file language for path", "Error:")]
        [TestCase("fr-FR", "Message text is not set for resource file language for path", "Error:")]
        public void i18n_DeveLancarExcecaoNaCulturaAtual_QuandoChaveNaoExistir(string idioma, string mensagem, string erro)
        {
            const string sut = "__chave_inexistente_134539__";
            // Overrides the SetUp culture per case; TearDown still restores the saved original.
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(idioma);

            var result = Assert.Throws<Exception>(() => "__chave_inexistente_134539__".i18n(System.Globalization.CultureInfo.GetCultureInfo("es-ES")));

            Assert.That(result.Message, Is.EqualTo($"{mensagem} [{sut}] \n{erro} {mensagem} [{sut}]"));
            Assert.That(result.InnerException, Is.Not.Null);
            Assert.That(result.InnerException.Message, Is.EqualTo($"{mensagem} [{sut}]"));
        }

        [Test]
        public void i18n_DeveUsarCulturaDaInterface_QuandoCulturaForNula()
        {

            var result = "Contrato".i18n((System.Globalization.CultureInfo)null);

            Assert.That(result, Is.EqualTo("Contract"));
        }

        [Test]
        public void i18n_DeveRetornarValorVazio_QuandoRecursoEstiverVazio()
        {
            // With the same empty-translation scope, this overload returns an empty string,
            // whereas the extension in LanguageExtensionTests returns the key.
            using (new EmptyTranslationScope())
            {

                var result = "&Atualizar".i18n(System.Globalization.CultureInfo.InvariantCulture);

                Assert.That(result, Is.Empty);
            }
        }

        [Test]
        public void i18n_DeveRetornarPortugues_QuandoCulturaNaoTiverRecursoEspecifico()
        {

            // de-DE has no specific resource, so the Portuguese value is expected. It differs from
            // the key by an added colon and final period, which shows a resource lookup rather
            // than an echo of the key.
            var result = "Não é possível salvar as alterações número de série {0} já vinculado a um contrato".i18n(System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

            Assert.That(result, Is.EqualTo("Não é possível salvar as alterações: número de série {0} já vinculado a um contrato."));
        }

        [Test]
        public void AssemblyMessage_DeveRetornarAssemblyDosRecursos_QuandoConsultado()
        {
            var assemblyEsperado = typeof(LanguageExtension).Assembly;

            var result = LanguageService.AssemblyMessage;

            Assert.That(result, Is.SameAs(assemblyEsperado));
            // A second read must return the same instance, so repeated access yields one
            // consistent assembly.
            Assert.That(LanguageService.AssemblyMessage, Is.SameAs(result));
        }
    }
}
