/*
 * Tests the `i18n` string extensions and `LanguageExtension.GetCultureInfo`, with `Verify` set to
 * en-US and the thread culture set to pt-BR. Under those settings a Portuguese key such as
 * "Contrato" is expected to come back in English. Both `Verify`'s culture and
 * `LanguageExtension.CultureInfo` are static state read through the type, and the tests change
 * them. SetUp therefore records all three culture values before changing anything, and TearDown
 * puts them back. The fixture is non-parallel so that no two tests share these values mid-run.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.UI;

namespace ContractOne.Tests.Common.Localizations
{
    [TestFixture]
    [NonParallelizable]
    public class LanguageExtensionTests
    {
        /// <summary>
        /// Originals held between SetUp and TearDown so that culture changes made here, including
        /// the fr-FR assignment below, do not leak into later tests.
        /// </summary>
        private System.Globalization.CultureInfo originalCulture;
        private System.Globalization.CultureInfo originalThreadCulture;
        private System.Globalization.CultureInfo originalExtensionCulture;


        [SetUp]
        public void PrepararCultura()
        {
            originalCulture = Verify.CultureInfo;
            originalThreadCulture = System.Globalization.CultureInfo.CurrentCulture;
            originalExtensionCulture = LanguageExtension.CultureInfo;

            // `Verify` gets en-US while the thread culture is pt-BR, so the expected English
            // outputs below depend on these two settings differing.
            Verify.SetCultureInfo(System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("pt-BR");
        }

        [TearDown]
        public void RestaurarCultura()
        {
            Verify.SetCultureInfo(originalCulture);
            System.Globalization.CultureInfo.CurrentCulture = originalThreadCulture;
            LanguageExtension.CultureInfo = originalExtensionCulture;
        }


        /// <summary>
        /// Whitespace-only input counts as blank, and both overloads, including the one given
        /// argument 42, must yield an empty result rather than throw.
        /// </summary>
        [TestCase(null)]
        [TestCase("")]
        [TestCase(" \t\r\n")]
        public void i18n_DeveRetornarRespostaVazia_QuandoTextoForNuloOuEmBranco(string texto)
        {
            var sut = texto;

            var result = new[]
            {
                sut.i18n(),
                sut.i18n(42)
            };

            Assert.That(result, Is.All.Empty);
        }

        [Test]
        public void i18n_DeveRetornarTraducao_QuandoNaoHouverParametros()
        {

            var result = "Contrato".i18n();

            Assert.That(result, Is.EqualTo("Contract"));
        }

        [TestCase(true)]
        [TestCase(false)]
        public void i18n_DeveManterFormato_QuandoParametrosForemNulosOuVazios(bool parametrosNulos)
        {
            // Null and empty parameter arrays both leave the literal "{0}" in the translated text,
            // so no formatting step is applied when there is nothing to format.
            object[] parametros = parametrosNulos ? null : Array.Empty<object>();

            var result = "Baseado no Contrato [{0}]".i18n(parametros);

            Assert.That(result, Is.EqualTo("Based on Contract [{0}]"));
        }

        [Test]
        public void i18n_DeveFormatarTraducao_QuandoHouverParametros()
        {

            // The argument is substituted into the translated template, giving "Based on Contract
            // [123]".
            var result = "Baseado no Contrato [{0}]".i18n(123);

            Assert.That(result, Is.EqualTo("Based on Contract [123]"));
        }

        [Test]
        public void i18n_DeveRetornarProprioTexto_QuandoTraducaoEstiverVazia()
        {
            const string sut = "&Atualizar";
            // Inside `EmptyTranslationScope` with InvariantCulture, all three overloads return the
            // key "&Atualizar" unchanged. The service-level `i18n` in LanguageServiceTests returns
            // empty for the same case.
            using (new EmptyTranslationScope())
            {
                Verify.SetCultureInfo(System.Globalization.CultureInfo.InvariantCulture);
                var result = new[]
                {
                    sut.i18n(),
                    sut.i18n(Array.Empty<object>()),
                    sut.i18n(42)
                };

                Assert.That(result, Is.All.EqualTo(sut));
            }
        }

        [Test]
        public void i18n_DevePropagarExcecao_QuandoChaveNaoExistir()
        {
            const string sut = "__chave_inexistente_134539__";
            // An unknown key throws a plain Exception whose message contains the key. The call
            // with an argument yields an identical message, so the lookup fails before any
            // formatting happens.
            var result = Assert.Throws<Exception>(() => "__chave_inexistente_134539__".i18n());
            var resultComParametros = Assert.Throws<Exception>(() => "__chave_inexistente_134539__".i18n((object)42));

            Assert.That(result.Message, Does.Contain(sut));
            Assert.That(resultComParametros.Message, Is.EqualTo(result.Message));
        }

        [Test]
        public void i18n_DeveLancarFormatException_QuandoFaltarParametro()
        {

            // The template has three placeholders but only one argument, so `FormatException` from
            // string formatting must reach the caller.
            var result = () => "Baseado na Medição [{0}] do Contrato [{1}]. {2}".i18n(123);

            Assert.That(result, Throws.TypeOf<FormatException>());
        }


        /// <summary>
        /// Builds one case per `BoLanguages` value. Values outside the switch expect pt-BR, and
        /// `int.MinValue` and `int.MaxValue` are added as out-of-range inputs that also expect
        /// pt-BR. For example, ln_French yields the pair (its int value, "fr-FR").
        /// </summary>
        private static IEnumerable<TestCaseData> Idiomas
        {
            get
            {
                foreach (BoLanguages idioma in Enum.GetValues(typeof(BoLanguages)))
                {
                    string culture;
                    switch (idioma)
                    {
                        case BoLanguages.ln_English: culture = "en-US"; break;
                        case BoLanguages.ln_French: culture = "fr-FR"; break;
                        case BoLanguages.ln_Spanish: culture = "es-ES"; break;
                        case BoLanguages.ln_Spanish_La: culture = "es-419"; break;
                        default: culture = "pt-BR"; break;
                    }
                    // Display names use the enum member and culture so a failing case is
                    // identifiable by name rather than by raw integer.
                    yield return new TestCaseData((int)idioma, culture).SetArgDisplayNames(idioma.ToString(), culture);
                }

                yield return new TestCaseData(int.MinValue, "pt-BR");
                yield return new TestCaseData(int.MaxValue, "pt-BR");
            }
        }

        [TestCaseSource(nameof(Idiomas))]
        public void GetCultureInfo_DeveRetornarCulturaEsperada_QuandoIdiomaForInformado(int idioma, string esperado)
        {
            var result = LanguageExtension.GetCultureInfo(idioma);

            Assert.That(result.Name, Is.EqualTo(esperado));
        }

        [Test]
        public void CultureInfo_DevePreservarValor_QuandoAtribuido()
        {
            var cultureEsperada = System.Globalization.CultureInfo.GetCultureInfo("fr-FR");

            // The getter must hand back the very instance assigned (`SameAs`), not an equal
            // culture.
            LanguageExtension.CultureInfo = cultureEsperada;
            var result = LanguageExtension.CultureInfo;

            Assert.That(result, Is.SameAs(cultureEsperada));
        }
    }
}
