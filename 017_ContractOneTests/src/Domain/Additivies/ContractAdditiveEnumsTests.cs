/*
 * Fixes both the numeric value and the description text of each member of three additive enums:
 * ContractAdditiveTypeEnum, ContractAdditiveProcessEnum and ContractAdditiveReadjustTypeEnum. Each
 * enum has two parameterized tests, one that casts a member to int and one that calls the
 * GetEnumDescription extension, with one TestCase per member. Changing a member's number or text
 * makes the matching case fail. A member added without a new TestCase is not checked.
 */
using ContractOne.Common.Extentions;
using ContractOne.Domain.Additivies;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Additivies;

[TestFixture]
public class ContractAdditiveEnumsTests
{
    /// <summary>
    /// The expected numbers run 0 to 6 with no gaps, so, for example, casting BusinessPartnerChange
    /// must give 6.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveTypeEnum.None, 0)]
    [TestCase(ContractAdditiveTypeEnum.DateConclusion, 1)]
    [TestCase(ContractAdditiveTypeEnum.Readjust, 2)]
    [TestCase(ContractAdditiveTypeEnum.Service, 3)]
    [TestCase(ContractAdditiveTypeEnum.ReactivationAdditive, 4)]
    [TestCase(ContractAdditiveTypeEnum.MultipleAdjustments, 5)]
    [TestCase(ContractAdditiveTypeEnum.BusinessPartnerChange, 6)]
    public void
        ContractAdditiveTypeEnum_DeveManterOValorNumerico_QuandoOTipoDeAditivoForConvertido(
            ContractAdditiveTypeEnum tipo,
            int valorEsperado)
    {
        // The cast reads the member's underlying number, so the check holds whatever name the
        // member is given.
        var result = (int)tipo;

        Assert.That(result, Is.EqualTo(valorEsperado));
    }

    /// <summary>
    /// Is.EqualTo compares the strings exactly, so a change in accents, case or spacing in a
    /// description fails its case.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveTypeEnum.None, "Não Definido")]
    [TestCase(ContractAdditiveTypeEnum.DateConclusion, "Data de Conclusão")]
    [TestCase(ContractAdditiveTypeEnum.Readjust, "Reajuste de Serviço")]
    [TestCase(ContractAdditiveTypeEnum.Service, "Serviço")]
    [TestCase(ContractAdditiveTypeEnum.ReactivationAdditive, "Aditivo de Reativação")]
    [TestCase(ContractAdditiveTypeEnum.MultipleAdjustments, "Múltiplos Ajustes")]
    [TestCase(ContractAdditiveTypeEnum.BusinessPartnerChange,
        "Alteração de Parceiro de Negócio")]
    public void
        ContractAdditiveTypeEnum_DeveRetornarADescricaoCadastrada_QuandoOTipoDeAditivoForInformado(
            ContractAdditiveTypeEnum tipo,
            string descricaoEsperada)
    {
        // The test sees only the string this extension returns for the member, not how it looks
        // the text up.
        var result = tipo.GetEnumDescription();

        Assert.That(result, Is.EqualTo(descricaoEsperada));
    }

    /// <summary>
    /// None stays at 0 so that an unset process, which defaults to zero, reads as undefined.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveProcessEnum.None, 0)]
    [TestCase(ContractAdditiveProcessEnum.ContractReadjustment, 1)]
    [TestCase(ContractAdditiveProcessEnum.AdditiveDifference, 2)]
    [TestCase(ContractAdditiveProcessEnum.DistributionValueReadjustment, 3)]
    public void
        ContractAdditiveProcessEnum_DeveManterOValorNumerico_QuandoOProcessoForConvertido(
            ContractAdditiveProcessEnum processo,
            int valorEsperado)
    {
        var result = (int)processo;

        Assert.That(result, Is.EqualTo(valorEsperado));
    }

    /// <summary>
    /// The expected text for None matches the text in the type enum, so both must change together
    /// for these cases to keep passing.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveProcessEnum.None, "Não Definido")]
    [TestCase(ContractAdditiveProcessEnum.ContractReadjustment,
        "Reajuste de Contrato")]
    [TestCase(ContractAdditiveProcessEnum.AdditiveDifference,
        "Aditivo de Diferença")]
    [TestCase(ContractAdditiveProcessEnum.DistributionValueReadjustment,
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
    /// This enum has only the two members listed, None at 0 and PriceGuarantee at 1, so a third
    /// member would go untested.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveReadjustTypeEnum.None, 0)]
    [TestCase(ContractAdditiveReadjustTypeEnum.PriceGuarantee, 1)]
    public void
        ContractAdditiveReadjustTypeEnum_DeveManterOValorNumerico_QuandoOTipoDeReajusteForConvertido(
            ContractAdditiveReadjustTypeEnum tipo,
            int valorEsperado)
    {
        var result = (int)tipo;

        Assert.That(result, Is.EqualTo(valorEsperado));
    }

    /// <summary>
    /// None again expects the same undefined text as in the other two enums, so a change to it in
    /// one enum breaks only that enum's case.
    /// </summary>
    [Test]
    [TestCase(ContractAdditiveReadjustTypeEnum.None, "Não Definido")]
    [TestCase(ContractAdditiveReadjustTypeEnum.PriceGuarantee, "Preço Garantido")]
    public void
        ContractAdditiveReadjustTypeEnum_DeveRetornarADescricaoCadastrada_QuandoOTipoDeReajusteForInformado(
            ContractAdditiveReadjustTypeEnum tipo,
            string descricaoEsperada)
    {
        var result = tipo.GetEnumDescription();

        Assert.That(result, Is.EqualTo(descricaoEsperada));
    }
}
