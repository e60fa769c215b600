/*
 * Pins down the contract of ReadjustmentValueTypeEnum with NUnit tests: exactly two members, None
 * = 0 and PriceList = 1, an int underlying type, and None as the default value. It also checks the
 * GetEnumDescription extension against the Description texts held in the two constants, and its
 * fallback to the numeric text for a value that is not defined. Reflection over the enum fields
 * confirms that every member carries a non-empty, unique DescriptionAttribute, so a new member
 * without one fails here. The remaining tests cover standard Enum parsing, IsDefined and ToString
 * on the same two members.
 */
using System.ComponentModel;
using System.Reflection;
using ContractOne.Common.Extentions;
using ContractOne.Domain.Contracts.Readjustments;
using NUnit.Framework;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;

namespace ContractOne.Tests.Domain.Contracts.Readjustments;

[TestFixture]
public class ReadjustmentValueTypeTests
{
    /// <summary>
    /// Expected Description texts; they must match the attributes on the enum members exactly,
    /// accents included.
    /// </summary>
    private const string DescricaoNone = "Não Definido";
    private const string DescricaoPriceList = "Lista de Preço";

    [Test]
    public void ReadjustmentValueTypeEnum_DeveConterSomenteOsMembrosEsperados_QuandoOsNomesForemConsultados()
    {
        // EquivalentTo ignores order, so reordering members still passes, but adding, renaming or
        // removing one fails.
        string[] nomesEsperados = ["None", "PriceList"];

        var result = Enum.GetNames<ReadjustmentValueTypeEnum>();

        Assert.That(result, Is.EquivalentTo(nomesEsperados));
    }

    [Test]
    public void None_DeveRetornarZero_QuandoConvertidoParaInteiro()
    {
        const int valorEsperado = 0;

        var result = (int)ReadjustmentValueTypeEnum.None;

        Assert.That(result, Is.EqualTo(valorEsperado));
    }

    [Test]
    public void PriceList_DeveRetornarUm_QuandoConvertidoParaInteiro()
    {
        const int valorEsperado = 1;

        var result = (int)ReadjustmentValueTypeEnum.PriceList;

        Assert.That(result, Is.EqualTo(valorEsperado));
    }

    /// <summary>
    /// Casting back from int is the inverse of the two tests above, so a renumbered member breaks
    /// both directions.
    /// </summary>
    [TestCase(0, ReadjustmentValueTypeEnum.None)]
    [TestCase(1, ReadjustmentValueTypeEnum.PriceList)]
    public void ReadjustmentValueTypeEnum_DeveRetornarMembroCorrespondente_QuandoInteiroForConvertido(
        int valor,
        ReadjustmentValueTypeEnum esperado)
    {
        var result = (ReadjustmentValueTypeEnum)valor;

        Assert.That(result, Is.EqualTo(esperado));
    }

    [Test]
    public void ReadjustmentValueTypeEnum_DeveRetornarNone_QuandoNaoForInicializado()
    {
        var esperado = ReadjustmentValueTypeEnum.None;

        // new on an enum yields the zero value, so this holds only while None stays 0.
        var result = new ReadjustmentValueTypeEnum();

        Assert.That(result, Is.EqualTo(esperado));
    }

    [Test]
    public void GetUnderlyingType_DeveRetornarInt32_QuandoTipoBaseForConsultado()
    {
        var tipoEnum = typeof(ReadjustmentValueTypeEnum);

        var result = Enum.GetUnderlyingType(tipoEnum);

        Assert.That(result, Is.EqualTo(typeof(int)));
    }

    [Test]
    public void GetEnumDescription_DeveRetornarNaoDefinido_QuandoValorForNone()
    {
        var valor = ReadjustmentValueTypeEnum.None;

        var result = valor.GetEnumDescription();

        Assert.That(result, Is.EqualTo(DescricaoNone));
    }

    [Test]
    public void GetEnumDescription_DeveRetornarListaDePreco_QuandoValorForPriceList()
    {
        var valor = ReadjustmentValueTypeEnum.PriceList;

        var result = valor.GetEnumDescription();

        Assert.That(result, Is.EqualTo(DescricaoPriceList));
    }

    [Test]
    public void GetEnumDescription_DeveRetornarValorNumerico_QuandoValorNaoPertencerAoEnum()
    {
        // 99 lies outside the defined values; the cast still succeeds because C# enum casts do not
        // validate.
        const int valorInexistente = 99;
        var valor = (ReadjustmentValueTypeEnum)valorInexistente;

        var result = valor.GetEnumDescription();

        // For an undefined value the extension is expected to return the number as text, here
        // "99".
        Assert.That(result, Is.EqualTo(valorInexistente.ToString()));
    }

    [Test]
    public void Description_DeveEstarPreenchida_QuandoTodosOsMembrosForemInspecionados()
    {
        var valores = Enum.GetValues<ReadjustmentValueTypeEnum>();

        // GetField finds the static field by the member name, and the attribute read is
        // System.ComponentModel's, aliased above because NUnit has its own DescriptionAttribute; a
        // null from either lookup lands in the array and fails the first assertion.
        var result = valores
            .Select(valor => typeof(ReadjustmentValueTypeEnum).GetField(valor.ToString())?.GetCustomAttribute<DescriptionAttribute>())
            .ToArray();

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.All.Not.Null);
            // Checks the text itself, not only that the attribute exists; an empty string fails
            // here.
            Assert.That(result.Select(atributo => atributo.Description), Is.All.Not.Empty);
        });
    }

    [Test]
    public void Description_DeveSerUnica_QuandoTodosOsMembrosForemInspecionados()
    {
        var valores = Enum.GetValues<ReadjustmentValueTypeEnum>();

        var result = valores.Select(valor => valor.GetEnumDescription()).ToArray();

        // Distinct collapses duplicates, so two members with the same description shorten the
        // array and fail the length check.
        Assert.That(result.Distinct().ToArray(), Has.Length.EqualTo(result.Length));
    }

    [TestCase(0)]
    [TestCase(1)]
    public void IsDefined_DeveRetornarVerdadeiro_QuandoValorPertencerAoEnum(int valor)
    {
        var result = Enum.IsDefined(typeof(ReadjustmentValueTypeEnum), valor);

        Assert.That(result, Is.True);
    }

    /// <summary>
    /// -1 and 2 sit just outside the defined range 0..1; 99 is the same undefined value used in the
    /// description fallback test.
    /// </summary>
    [TestCase(-1)]
    [TestCase(2)]
    [TestCase(99)]
    public void IsDefined_DeveRetornarFalso_QuandoValorNaoPertencerAoEnum(int valor)
    {
        var result = Enum.IsDefined(typeof(ReadjustmentValueTypeEnum), valor);

        Assert.That(result, Is.False);
    }

    [TestCase("None", ReadjustmentValueTypeEnum.None)]
    [TestCase("PriceList", ReadjustmentValueTypeEnum.PriceList)]
    public void TryParse_DeveRetornarMembroCorrespondente_QuandoNomeForValido(
        string nome,
        ReadjustmentValueTypeEnum esperado)
    {
        // This TryParse overload is case-sensitive, so only the exact member names are expected to
        // parse.
        var result = Enum.TryParse<ReadjustmentValueTypeEnum>(nome, out var valorConvertido);

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.True);
            Assert.That(valorConvertido, Is.EqualTo(esperado));
        });
    }

    [Test]
    public void TryParse_DeveRetornarFalso_QuandoNomeNaoPertencerAoEnum()
    {
        const string nomeInexistente = "TipoInexistente";

        var result = Enum.TryParse<ReadjustmentValueTypeEnum>(nomeInexistente, out var valorConvertido);

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.False);
            // On failure TryParse sets the out value to default, which is None only because None
            // is 0.
            Assert.That(valorConvertido, Is.EqualTo(ReadjustmentValueTypeEnum.None));
        });
    }

    [TestCase(ReadjustmentValueTypeEnum.None, "None")]
    [TestCase(ReadjustmentValueTypeEnum.PriceList, "PriceList")]
    public void ToString_DeveRetornarNomeDoMembro_QuandoValorForValido(
        ReadjustmentValueTypeEnum valor,
        string esperado)
    {
        var result = valor.ToString();

        Assert.That(result, Is.EqualTo(esperado));
    }
}
