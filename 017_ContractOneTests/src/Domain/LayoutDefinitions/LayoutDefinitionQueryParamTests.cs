/*
 * Checks LayoutDefinitionQueryParam as a plain data holder. One test covers the state of a fresh
 * instance: UserName null and both enum properties at None. The other checks that values set
 * through an object initializer read back unchanged.
 */
using ContractOne.Domain.LayoutDefinitions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.LayoutDefinitions;

[TestFixture]
public class LayoutDefinitionQueryParamTests
{
    [Test]
    public void LayoutDefinitionQueryParam_DeveIniciarComValoresPadrao_QuandoInstanciado()
    {
        var sut = new LayoutDefinitionQueryParam();

        // Assert.Multiple reports every failing property in one run instead of stopping at the
        // first.
        Assert.Multiple(() =>
        {
            Assert.That(sut.UserName, Is.Null);
            Assert.That(sut.FormType, Is.EqualTo(LayoutDefinitionFormTypeEnum.None));
            Assert.That(sut.ViewType, Is.EqualTo(LayoutDefinitionViewTypeEnum.None));
        });
    }

    [Test]
    public void LayoutDefinitionQueryParam_DevePreencherPropriedades_QuandoValoresForemAtribuidos()
    {
        // Uses a mix of non-default values, so a property that ignored its setter and kept None or
        // null would fail.
        var sut = new LayoutDefinitionQueryParam
        {
            UserName = "usuario.teste",
            FormType = LayoutDefinitionFormTypeEnum.ContractAdditiveCustomerForm,
            ViewType = LayoutDefinitionViewTypeEnum.ContractAdditiveLinesCustomerForm
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.UserName, Is.EqualTo("usuario.teste"));
            Assert.That(sut.FormType, Is.EqualTo(LayoutDefinitionFormTypeEnum.ContractAdditiveCustomerForm));
            Assert.That(sut.ViewType, Is.EqualTo(LayoutDefinitionViewTypeEnum.ContractAdditiveLinesCustomerForm));
        });
    }
}
