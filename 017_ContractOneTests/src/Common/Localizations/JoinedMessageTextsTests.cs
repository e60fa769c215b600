using System.Globalization;
using ContractOne.Common.Localizations;

namespace ContractOne.Tests.Common.Localizations
{
    /// <summary>
    /// Messages the code builds by joining literals ("a" + "b") are looked up whole, so each joined text is a key of its
    /// own, joined here as its caller joins it (Distrato's Conclusão, Cotações' Correção, the contract, document import
    /// and guaranteed billing validations).
    /// </summary>
    [TestFixture]
    public class JoinedMessageTextsTests
    {
        [TestCase("Ao selecionar a opção de distrato total você " +
                  "irá automaticamente optar por distratar todo o saldo do contrato incluindo parcelas que " +
                  "eventualmente estejam em aberto")]
        [TestCase("Todas as linhas da cotação serão enviadas para correção." +
                  "Este processo é irreversível! Deseja continuar?")]
        [TestCase("Unidade de medida [{0}] não cadastrada para o item [{1}] - [{2}]. " +
                  "{3}" +
                  "Cadastre em Configurações => Unidades de Medida.")]
        [TestCase("Processo de produtos disponíveis permitido apenas " +
                  "para faturamento calculado e tipo de cálculo expressão.")]
        [TestCase("Deve existir ao menos um item parcelado com tipo de cálculo" +
                  " \"Valor Mínimo\" quando há item configurado" +
                  " como \"Garantido Mínimo (Valor Mínimo)\" " +
                  "no contrato.")]
        [TestCase("Tipo de receita não informado na definição de intervalo de valores e percentuais " +
                  "referente ao contrato [{0}]")]
        public void i18n_DeveRetornarOTextoJuntado_QuandoOCodigoJuntarLiterais(string texto)
        {
            foreach (var idioma in new[] { "pt-BR", "en-US", "es-ES", "es-419", "fr-FR" })
                Assert.That(texto.i18n(CultureInfo.GetCultureInfo(idioma)), Is.EqualTo(texto), idioma);
        }
    }
}
