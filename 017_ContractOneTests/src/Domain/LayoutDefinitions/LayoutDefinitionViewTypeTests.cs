/*
 * Guards LayoutDefinitionViewTypeEnum as a stable contract: each member's integer value, the total
 * member count, the text of each DescriptionAttribute, and None as the default value. Descriptions
 * are read through reflection by ObterDescricao, so a renamed, renumbered, added or undescribed
 * member fails one of these tests.
 */
using System.ComponentModel;
using ContractOne.Domain.LayoutDefinitions;
using NUnit.Framework;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;

namespace ContractOne.Tests.Domain.LayoutDefinitions;

[TestFixture]
public class LayoutDefinitionViewTypeTests
{
    #region Constantes de Teste

    /// <summary>
    /// Must match the number of TestCase rows in the value and description tests; adding a member
    /// fails the count check until those rows are extended.
    /// </summary>
    private const int QUANTIDADE_DE_TIPOS_DE_VISUALIZACAO = 5;

    #endregion

    #region Métodos Auxiliares

    /// <summary>
    /// Finds the public field whose name matches the member's ToString, then reads its
    /// DescriptionAttribute, returning null when the attribute is absent, which the description
    /// test reports as a mismatch. Callers pass only named members, so the field lookup finds a
    /// match.
    /// </summary>
    private static string? ObterDescricao(LayoutDefinitionViewTypeEnum viewType)
    {
        // idioms:ignore C#049
        var field = typeof(LayoutDefinitionViewTypeEnum)
            .GetField(viewType.ToString());

        // idioms:ignore C#049
        var descriptionAttribute = (DescriptionAttribute?)Attribute.GetCustomAttribute(field!, typeof(DescriptionAttribute));

        return descriptionAttribute?.Description;
    }

    #endregion

    #region Valores numéricos do LayoutDefinitionViewTypeEnum

    [TestCase(LayoutDefinitionViewTypeEnum.None, 0)]
    [TestCase(LayoutDefinitionViewTypeEnum.ContractFormLines, 1)]
    [TestCase(LayoutDefinitionViewTypeEnum.ContractAdditiveLinesSupplierForm, 2)]
    [TestCase(LayoutDefinitionViewTypeEnum.ContractAdditiveLinesCustomerForm, 3)]
    [TestCase(LayoutDefinitionViewTypeEnum.PurchaseInvoiceFormViewItem, 4)]
    public void LayoutDefinitionViewTypeEnum_DeveManterValorNumerico_QuandoComparadoComOContratoDoBanco(
        LayoutDefinitionViewTypeEnum viewType,
        int valorEsperado)
    {
        // Arrange, Act
        // idioms:ignore C#049
        var valorNumerico = (int)viewType;

        // Assert
        Assert.That(valorNumerico, Is.EqualTo(valorEsperado));
    }

    /// <summary>
    /// Enum.GetValues lists one entry per named member, so this catches members added without
    /// matching cases above.
    /// </summary>
    [Test]
    public void LayoutDefinitionViewTypeEnum_DevePossuirApenasOsTiposMapeados_QuandoTodosOsValoresForemListados()
    {
        // Arrange, Act
        var todosOsValores = Enum.GetValues(typeof(LayoutDefinitionViewTypeEnum))
            .Cast<LayoutDefinitionViewTypeEnum>()
            .ToList();

        // Assert
        Assert.That(todosOsValores, Has.Count.EqualTo(QUANTIDADE_DE_TIPOS_DE_VISUALIZACAO));
    }

    #endregion

    #region Descrição de cada tipo de visualização

    [TestCase(LayoutDefinitionViewTypeEnum.None, "Não Definido")]
    [TestCase(LayoutDefinitionViewTypeEnum.ContractFormLines, "View linhas da tela de contrato'")]
    [TestCase(LayoutDefinitionViewTypeEnum.ContractAdditiveLinesSupplierForm, "View linhas da tela de aditivo de fornecedor")]
    [TestCase(LayoutDefinitionViewTypeEnum.ContractAdditiveLinesCustomerForm, "View linhas da tela de aditivo de cliente")]
    [TestCase(LayoutDefinitionViewTypeEnum.PurchaseInvoiceFormViewItem, "View de itens da Nota Fiscal de Entrada da Provisão")]
    public void LayoutDefinitionViewTypeEnum_DevePossuirDescricao_QuandoTipoForMapeado(
        LayoutDefinitionViewTypeEnum viewType,
        string descricaoEsperada)
    {
        // Arrange, Act, Assert
        string? descricaoAtual = ObterDescricao(viewType);

        Assert.That(descricaoAtual, Is.EqualTo(descricaoEsperada));
    }

    #endregion

    #region Valor padrão

    /// <summary>
    /// An enum's default is the value 0, so this holds only while None stays at 0.
    /// </summary>
    [Test]
    public void LayoutDefinitionViewTypeEnum_DeveTerNoneComoValorPadrao_QuandoNaoForInformado()
    {
        // Arrange
        LayoutDefinitionViewTypeEnum valorPadrao = default; // idioms:ignore C#050
        
        // Assert
        Assert.That(valorPadrao, Is.EqualTo(LayoutDefinitionViewTypeEnum.None));
    }

    #endregion
}
