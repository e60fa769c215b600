/*
 * Pins down the numeric contract of HistSourceEnum. Each named source must keep its integer value,
 * the default must be None, and the underlying type must be int. No two names may share a value,
 * and the name set must be exactly the eleven listed. Range checks must accept the ends 0 and 10
 * and reject values just outside them and the int extremes. Because values are checked by cast,
 * renumbering or inserting a member in the middle fails here.
 */
using System;
using System.Linq;
using ContractOne.Domain.Historics;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Historics;

[TestFixture]
public class HistSourceEnumTests
{
    /// <summary>
    /// Each case pairs a member with its expected integer, so any renumbering shows up. For
    /// example, inserting a member before Contract would make Contract 5 and fail the case
    /// expecting 4.
    /// </summary>
    [Test]
    [TestCase(HistSourceEnum.None, 0)]
    [TestCase(HistSourceEnum.RequestPurchase, 1)]
    [TestCase(HistSourceEnum.Approval, 2)]
    [TestCase(HistSourceEnum.Quotation, 3)]
    [TestCase(HistSourceEnum.Contract, 4)]
    [TestCase(HistSourceEnum.UserFieldD, 5)]
    [TestCase(HistSourceEnum.Classification, 6)]
    [TestCase(HistSourceEnum.MeasurementAdjustment, 7)]
    [TestCase(HistSourceEnum.Undertaking, 8)]
    [TestCase(HistSourceEnum.MeasurementImport, 9)]
    [TestCase(HistSourceEnum.MeasurementRelease, 10)]
    public void HistSourceEnum_DeveManterOValorNumerico_QuandoAOrigemForConvertidaParaInteiro(HistSourceEnum origem, int valorEsperado)
    {
        var result = (int)origem;

        Assert.That(result, Is.EqualTo(valorEsperado));
    }

    [Test]
    public void HistSourceEnum_DeveRetornarNone_QuandoAOrigemNaoForInformada()
    {
        // The default of an enum is its zero value, so this passes only while None is the member
        // numbered 0.
        const HistSourceEnum result = default;

        Assert.That(result, Is.EqualTo(HistSourceEnum.None));
    }

    [Test]
    public void HistSourceEnum_DevePossuirInteiroComoTipoBase_QuandoOTipoForInspecionado()
    {
        var tipo = typeof(HistSourceEnum);

        var result = Enum.GetUnderlyingType(tipo);

        Assert.That(result, Is.EqualTo(typeof(int)));
    }

    [Test]
    public void HistSourceEnum_NaoDevePossuirValoresDuplicados_QuandoTodasAsOrigensForemListadas()
    {
        // GetValues yields one entry per declared name, so two names sharing a value would
        // collapse under Distinct and make the counts differ.
        var sut = Enum.GetValues(typeof(HistSourceEnum))
            .Cast<HistSourceEnum>()
            .ToList();

        var result = sut.Select(origem => (int)origem).Distinct().Count();

        Assert.That(result, Is.EqualTo(sut.Count));
    }

    [Test]
    public void HistSourceEnum_DeveConterApenasAsOrigensEsperadas_QuandoTodasAsOrigensForemListadas()
    {
        var tipo = typeof(HistSourceEnum);

        var result = Enum.GetNames(tipo);

        // EquivalentTo ignores order but requires the same items, so adding, removing or renaming
        // any member fails.
        Assert.That(result, Is.EquivalentTo(new[]
        {
            nameof(HistSourceEnum.None),
            nameof(HistSourceEnum.RequestPurchase),
            nameof(HistSourceEnum.Approval),
            nameof(HistSourceEnum.Quotation),
            nameof(HistSourceEnum.Contract),
            nameof(HistSourceEnum.UserFieldD),
            nameof(HistSourceEnum.Classification),
            nameof(HistSourceEnum.MeasurementAdjustment),
            nameof(HistSourceEnum.Undertaking),
            nameof(HistSourceEnum.MeasurementImport),
            nameof(HistSourceEnum.MeasurementRelease)
        }));
    }

    [Test]
    [TestCase(0)]
    [TestCase(10)]
    public void HistSourceEnum_DeveReconhecerOValorComoDefinido_QuandoOValorForUmaBordaDoEnum(int valor)
    {
        // 0 and 10 are the lowest and highest declared values, so both ends must count as defined.
        var result = Enum.IsDefined(typeof(HistSourceEnum), valor);

        Assert.That(result, Is.True);
    }

    [Test]
    [TestCase(-1)]
    [TestCase(11)]
    [TestCase(int.MaxValue)]
    [TestCase(int.MinValue)]
    public void HistSourceEnum_NaoDeveReconhecerOValorComoDefinido_QuandoOValorEstiverForaDoEnum(int valor)
    {
        // IsDefined compares against the declared values. -1 and 11 sit one step outside the
        // range, and the int extremes test the far limits.
        var result = Enum.IsDefined(typeof(HistSourceEnum), valor);

        Assert.That(result, Is.False);
    }
}
