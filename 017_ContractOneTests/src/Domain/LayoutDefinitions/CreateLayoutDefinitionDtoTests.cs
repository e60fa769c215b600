/*
 * Checks the layout-definition creation DTO in two states. Freshly constructed, the user name must
 * be null and both enum properties must hold None. After an object initializer sets all three
 * properties, each must read back the assigned value.
 */
using ContractOne.Domain.LayoutDefinitions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.LayoutDefinitions;

[TestFixture]
public class CreateLayoutDefinitionDtoTests
{
    [Test]
    public void CreateLayoutDefinitionDto_DeveIniciarComValoresPadrao_QuandoInstanciado()
    {
        var sut = new CreateLayoutDefinitionDto();

        // Assert.Multiple reports every failing property in one run instead of stopping at the
        // first.
        Assert.Multiple(() =>
        {
            Assert.That(sut.UserName, Is.Null);
            // A default-constructed enum holds zero, so this passes only while None is the zero
            // member or the DTO sets it explicitly.
            Assert.That(sut.FormType, Is.EqualTo(LayoutDefinitionFormTypeEnum.None));
            Assert.That(sut.ViewType, Is.EqualTo(LayoutDefinitionViewTypeEnum.None));
        });
    }

    [Test]
    public void CreateLayoutDefinitionDto_DevePreencherPropriedades_QuandoValoresForemAtribuidos()
    {
        var sut = new CreateLayoutDefinitionDto
        {
            UserName     = "manager",
            FormType     = LayoutDefinitionFormTypeEnum.ContractAdditiveSupplierForm,
            ViewType     = LayoutDefinitionViewTypeEnum.ContractAdditiveLinesSupplierForm
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.UserName, Is.EqualTo("manager"));
            Assert.That(sut.FormType, Is.EqualTo(LayoutDefinitionFormTypeEnum.ContractAdditiveSupplierForm));
            Assert.That(sut.ViewType, Is.EqualTo(LayoutDefinitionViewTypeEnum.ContractAdditiveLinesSupplierForm));
        });
    }
}
