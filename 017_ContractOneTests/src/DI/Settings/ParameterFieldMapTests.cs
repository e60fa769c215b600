using System;
using System.Reflection;
using ContractOne.DI.Settings;
using NUnit.Framework;
namespace ContractOne.Tests.DI.Settings;

/// <summary>
/// Garante que cada parâmetro do gestor de parâmetros seja mapeado com o nome, o tipo e a
/// descrição certos.
///
/// Os identificadores gravados no banco não coincidem com o nome da propriedade; o mapeamento
/// é feito por <see cref="ParameterFieldMap"/>.
/// </summary>
[TestFixture]
public class ParameterFieldMapTests
{
    /// <summary>
    /// The stored identifier and the property name differ for these two settings, so a lookup by
    /// property name would miss them.
    /// </summary>
    [Test]
    public void GetProperties_DeveMapearIdentificadorDoBancoParaPropriedadeComNomeDiferente()
    {
        var properties = ParameterFieldMap.GetProperties(); // Dictionary<identificadorDoBanco, PropertyInfo>

        Assert.Multiple(() =>
        {
            Assert.That(properties[Setting.FieldsName.IsMandatoryDimensionContract].Name, Is.EqualTo(nameof(Setting.IsMandatoryDimensionContract)));
            Assert.That(properties[Setting.FieldsName.HideCostCenter].Name,               Is.EqualTo(nameof(Setting.HideCostCenter)));
        });
    }

    /// <summary>
    /// A bool is expected even though the setting's name suggests a currency; the map reads the
    /// declared property type, not a stored value.
    /// </summary>
    [Test]
    public void GetTypes_DeveUsarTipoDeclaradoSemDependerDeInstanciaOuValorAtual()
    {
        var types = ParameterFieldMap.GetTypes(); // Dictionary<identificadorDoBanco, Type>

        Assert.That(types[Setting.FieldsName.BillingSystemCurrency], Is.EqualTo(typeof(bool)));
    }

    [Test]
    public void GetDescriptions_DeveUsarIdentificadorDoBancoComoChave()
    {
        // Descriptions are keyed by the stored identifier, the same key used by the properties and
        // types maps.
        var descriptions = ParameterFieldMap.GetDescriptions(); // Dictionary<identificadorDoBanco, descrição humana>

        Assert.That(descriptions[Setting.FieldsName.IsMandatoryDimensionContract], Is.EqualTo(Setting.FieldsDescription.IsMandatoryDimensionContract));
    }
}
