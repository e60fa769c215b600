/*
 * Pins the contract of LayoutDefinitionFormTypeEnum: each member's integer value, the number of
 * members, the Description text on each member, and that the enum's default is None. The
 * description test reads the attribute through reflection in ObterDescricao, so renaming a member
 * or changing its Description text breaks these tests.
 */
using System.ComponentModel;
using System.Reflection;
using ContractOne.Domain.LayoutDefinitions;
using NUnit.Framework;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;

namespace ContractOne.Tests.Domain.LayoutDefinitions;

[TestFixture]
public class LayoutDefinitionFormTypeTests
{
    /// <summary>
    /// Must equal the number of named members, five today (None through PurchaseInvoiceForm), so
    /// adding a member fails the count test until this constant and the TestCase lists are updated.
    /// </summary>
    private const int QUANTIDADE_DE_TIPOS_DE_FORMULARIO = 5;

    private static string? ObterDescricao(LayoutDefinitionFormTypeEnum formType)
    {
        // Looks up the enum field by its name; a value with no named member turns into a number
        // here, GetField returns null and the next call throws instead of returning null.
        var field = typeof(LayoutDefinitionFormTypeEnum).GetField(formType.ToString());
        var attribute = (DescriptionAttribute?)Attribute.GetCustomAttribute(field!, typeof(DescriptionAttribute));
        // Yields null when the member has no Description attribute, so the test then fails by
        // comparing null with the expected text.
        return attribute?.Description;
    }

    /// <summary>
    /// Each row casts the member to int, so for example ContractAdditiveCustomerForm must stay 3
    /// and reordering the enum fails here.
    /// </summary>
    [TestCase(LayoutDefinitionFormTypeEnum.None, 0)]
    [TestCase(LayoutDefinitionFormTypeEnum.ContractForm, 1)]
    [TestCase(LayoutDefinitionFormTypeEnum.ContractAdditiveSupplierForm, 2)]
    [TestCase(LayoutDefinitionFormTypeEnum.ContractAdditiveCustomerForm, 3)]
    [TestCase(LayoutDefinitionFormTypeEnum.PurchaseInvoiceForm, 4)]
    public void LayoutDefinitionFormTypeEnum_DeveManterValorNumerico_QuandoComparadoComOContratoDoBanco(LayoutDefinitionFormTypeEnum formType, int valorEsperado)
    {
        var valor = (int)formType;

        Assert.That(valor, Is.EqualTo(valorEsperado));
    }

    [Test]
    public void LayoutDefinitionFormTypeEnum_DevePossuirApenasOsTiposMapeados_QuandoTodosOsValoresForemListados()
    {
        // Enum.GetValues lists the declared members, which are counted against the constant above.
        var valoresDoEnum = Enum.GetValues(typeof(LayoutDefinitionFormTypeEnum))
            .Cast<LayoutDefinitionFormTypeEnum>()
            .ToList();

        Assert.That(valoresDoEnum, Has.Count.EqualTo(QUANTIDADE_DE_TIPOS_DE_FORMULARIO));
    }

    [TestCase(LayoutDefinitionFormTypeEnum.None, "Não Definido")]
    [TestCase(LayoutDefinitionFormTypeEnum.ContractForm, "Tela de Contrato")]
    [TestCase(LayoutDefinitionFormTypeEnum.ContractAdditiveSupplierForm, "Tela de Aditivo de Fornecedor")]
    [TestCase(LayoutDefinitionFormTypeEnum.ContractAdditiveCustomerForm, "Tela de Aditivo de Cliente")]
    [TestCase(LayoutDefinitionFormTypeEnum.PurchaseInvoiceForm, "Tela de Nota Fiscal de Entrada da Provisão")]
    public void LayoutDefinitionFormTypeEnum_DevePossuirDescricao_QuandoTipoForMapeado(LayoutDefinitionFormTypeEnum formType, string descricaoEsperada)
    {
        var descricao = ObterDescricao(formType);

        Assert.That(descricao, Is.EqualTo(descricaoEsperada));
    }

    [Test]
    public void LayoutDefinitionFormTypeEnum_DeveTerNoneComoValorPadrao_QuandoNaoForInformado()
    {
        // The default of any enum is zero, so this passes only while None is the member with value
        // 0.
        var formTypeDefault = default(LayoutDefinitionFormTypeEnum);

        Assert.That(formTypeDefault, Is.EqualTo(LayoutDefinitionFormTypeEnum.None));
    }
}
