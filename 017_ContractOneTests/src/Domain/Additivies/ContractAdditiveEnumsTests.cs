using ContractOne.Common.Extentions;
using ContractOne.Domain.Additivies;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Additivies;

[TestFixture]
public class ContractAdditiveEnumsTests
{
    /// <summary>
    /// The numbers are fixed because they may be stored or exchanged as integers; reordering or
    /// inserting a member shifts every later value and breaks these cases.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveTypeEnum.Undefined, 0)]
    [TestCase(ContractAdditiveTypeEnum.AdditiveDateConclusion, 1)]
    [TestCase(ContractAdditiveTypeEnum.ReadjusmentService, 2)]
    [TestCase(ContractAdditiveTypeEnum.Service, 3)]
    [TestCase(ContractAdditiveTypeEnum.AddistiveReactivation, 4)]
    [TestCase(ContractAdditiveTypeEnum.AdjustmentsMultiples, 5)]
    [TestCase(ContractAdditiveTypeEnum.ChangePartnerCard, 6)]
    public void
        ContractAdditiveTypeEnum_DeveManterOValorNumerico_QuandoOTipoDeAditivoForConvertido(
            ContractAdditiveTypeEnum tipo,
            int valorEsperado)
    {
        // The cast exposes the underlying integer without any lookup, so it fails only if the
        // member's numeric value changes.
        var result = (int)tipo;

        Assert.That(result, Is.EqualTo(valorEsperado));
    }

    /// <summary>
    /// Labels come from the members' descriptions and are compared exactly, including accents and
    /// case, so any wording change must be made here too.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveTypeEnum.Undefined, "Não Definido")]
    [TestCase(ContractAdditiveTypeEnum.AdditiveDateConclusion, "Data de Conclusão")]
    [TestCase(ContractAdditiveTypeEnum.ReadjusmentService, "Reajuste de Serviço")]
    [TestCase(ContractAdditiveTypeEnum.Service, "Serviço")]
    [TestCase(ContractAdditiveTypeEnum.AddistiveReactivation, "Aditivo de Reativação")]
    [TestCase(ContractAdditiveTypeEnum.AdjustmentsMultiples, "Múltiplos Ajustes")]
    [TestCase(ContractAdditiveTypeEnum.ChangePartnerCard,
        "Alteração de Parceiro de Negócio")]
    public void
        ContractAdditiveTypeEnum_DeveRetornarADescricaoCadastrada_QuandoOTipoDeAditivoForInformado(
            ContractAdditiveTypeEnum tipo,
            string descricaoEsperada)
    {
        var result = tipo.GetEnumDescription();

        Assert.That(result, Is.EqualTo(descricaoEsperada));
    }

    /// <summary>
    /// Undefined stays at 0 so that an unset process, which defaults to zero, reads as undefined.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveProcessEnum.Undefined, 0)]
    [TestCase(ContractAdditiveProcessEnum.ContractAdjustment, 1)]
    [TestCase(ContractAdditiveProcessEnum.AdditiveDifference, 2)]
    [TestCase(ContractAdditiveProcessEnum.ReadjustMultipleValues, 3)]
    public void
        ContractAdditiveProcessEnum_DeveManterOValorNumerico_QuandoOProcessoForConvertido(
            ContractAdditiveProcessEnum processo,
            int valorEsperado)
    {
        var result = (int)processo;

        Assert.That(result, Is.EqualTo(valorEsperado));
    }

    /// <summary>
    /// The expected text checks the description attached to each member, not the member name.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveProcessEnum.Undefined, "Não Definido")]
    [TestCase(ContractAdditiveProcessEnum.ContractAdjustment,
        "Reajuste de Contrato")]
    [TestCase(ContractAdditiveProcessEnum.AdditiveDifference,
        "Aditivo de Diferença")]
    [TestCase(ContractAdditiveProcessEnum.ReadjustMultipleValues,
        "Reajuste de Distribuição de Valores")]
    public void
        ContractAdditiveProcessEnum_DeveRetornarADescricaoCadastrada_QuandoOProcessoForInformado(
            ContractAdditiveProcessEnum processo,
            string descricaoEsperada)
    {
        var result = processo.GetEnumDescription();

        Assert.That(result, Is.EqualTo(descricaoEsperada));
    }

    /// <summary>
    /// Only two readjust types exist; a new member needs its own value and description cases added
    /// here.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveReadjustTypeEnum.Undefined, 0)]
    [TestCase(ContractAdditiveReadjustTypeEnum.FixedPrice, 1)]
    public void
        ContractAdditiveReadjustTypeEnum_DeveManterOValorNumerico_QuandoOTipoDeReajusteForConvertido(
            ContractAdditiveReadjustTypeEnum tipo,
            int valorEsperado)
    {
        var result = (int)tipo;

        Assert.That(result, Is.EqualTo(valorEsperado));
    }

    [Test]
    [TestCase(ContractAdditiveReadjustTypeEnum.Undefined, "Não Definido")]
    [TestCase(ContractAdditiveReadjustTypeEnum.FixedPrice, "Preço Garantido")]
    public void
        ContractAdditiveReadjustTypeEnum_DeveRetornarADescricaoCadastrada_QuandoOTipoDeReajusteForInformado(
            ContractAdditiveReadjustTypeEnum tipo,
            string descricaoEsperada)
    {
        var result = tipo.GetEnumDescription();

        Assert.That(result, Is.EqualTo(descricaoEsperada));
    }
}
