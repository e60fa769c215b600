/*
 * Pins how FormatCnpjCpfHelper formats and unformats Brazilian CNPJ and CPF identifiers, using
 * fixed sample values kept in readonly fields. FormatCNPJ and FormatCPF apply masks to numeric
 * input, and NoFormatting strips them off again. FormatCNPJAlfanumerico is checked for
 * upper-casing, length and character rules, the allowFormattedInput flag, and passing null, empty
 * and blank input through unchanged. No test changes the fields, so the tests share no state and
 * need no order.
 */
using System;
using ContractOne.Common.Extentions;
using NUnit.Framework;

namespace ContractOne.Tests.Common.Extentions;

[TestFixture]
public class FormatCnpjCpfHelperTests
{
    /// <summary>
    /// Samples come in unformatted and formatted pairs so one value serves both formatting and
    /// NoFormatting checks; the 14-character CNPJ mask puts separators after positions 2, 5, 8 and
    /// 12.
    /// </summary>
    readonly string CnpjNumericoSemFormatacao = "99999999999999";
    readonly string CnpjNumericoFormatado = "99.999.999/9999-99";
    /// <summary>
    /// The CPF sample has 11 characters and uses the 3.3.3-2 mask.
    /// </summary>
    readonly string CpfSemFormatacao = "99999999999";
    readonly string CpfFormatado = "999.999.999-99";
    /// <summary>
    /// This sample mixes letters and digits in its first twelve characters and ends in two digits;
    /// each variant below breaks exactly one rule of FormatCNPJAlfanumerico: lower case, 12
    /// characters, 17 characters, or an '@'.
    /// </summary>
    readonly string CnpjAlfanumericoSemFormatacao = "7LVGN6SVE9U624";
    readonly string CnpjAlfanumericoMinusculo = "7lvgn6sve9u624";
    readonly string CnpjAlfanumericoFormatado = "7L.VGN.6SV/E9U6-24";
    readonly string CnpjAlfanumericoIncompleto = "7LVGN6SVE9U6";
    readonly string CnpjAlfanumericoExcedente = "7LVGN6SVE9U624999";
    readonly string CnpjAlfanumericoComCaracterInvalido = "7LVGN6SVE9U6@4";
    /// <summary>
    /// Three spaces, which FormatCNPJAlfanumerico is expected to return untouched rather than
    /// reject.
    /// </summary>
    readonly string EspacoEmBranco = "   ";

    [Test]
    public void DeveFormatarCNPJCorretamente()
    {
        var resultado = FormatCnpjCpfHelper.FormatCNPJ(CnpjNumericoSemFormatacao);
        Assert.That(resultado, Is.EqualTo(CnpjNumericoFormatado));
    }

    [Test]
    public void DeveGerarErroAoFormatarCNPJComLetras()
    {
        // FormatCNPJ accepts only digits and throws FormatException on letters, so alphanumeric
        // values have to go through FormatCNPJAlfanumerico.
        Assert.That(() => FormatCnpjCpfHelper.FormatCNPJ(CnpjAlfanumericoSemFormatacao),
            Throws.TypeOf<FormatException>());
    }

    [Test]
    public void DeveFormatarCPFCorretamente()
    {
        var resultado = FormatCnpjCpfHelper.FormatCPF(CpfSemFormatacao);
        Assert.That(resultado, Is.EqualTo(CpfFormatado));
    }

    [Test]
    public void DeveRetirarFormatacaoDeCNPJ()
    {
        // NoFormatting drops the dots, slash and hyphen, turning the 18-character masked form back
        // into 14 characters.
        var resultado = FormatCnpjCpfHelper.NoFormatting(CnpjNumericoFormatado);
        Assert.That(resultado, Is.EqualTo(CnpjNumericoSemFormatacao));
    }

    [Test]
    public void DeveRetirarFormatacaoDeCPF()
    {
        var resultado = FormatCnpjCpfHelper.NoFormatting(CpfFormatado);
        Assert.That(resultado, Is.EqualTo(CpfSemFormatacao));
    }

    [Test]
    public void DeveRetirarFormatacaoDeCNPJAlfanumerico()
    {
        // Letters survive NoFormatting; only the separators are removed.
        var resultado = FormatCnpjCpfHelper.NoFormatting(CnpjAlfanumericoFormatado);
        Assert.That(resultado, Is.EqualTo(CnpjAlfanumericoSemFormatacao));
    }

    [Test]
    public void DeveFormatarCNPJAlfanumericoSemFormatacao()
    {
        var resultado = FormatCnpjCpfHelper.FormatCNPJAlfanumerico(CnpjAlfanumericoSemFormatacao);
        Assert.That(resultado, Is.EqualTo(CnpjAlfanumericoFormatado));
    }

    [Test]
    public void DeveFormatarCNPJAlfanumericoConvertendoParaMaiusculo()
    {
        var resultado = FormatCnpjCpfHelper.FormatCNPJAlfanumerico(CnpjAlfanumericoMinusculo);
        Assert.That(resultado, Is.EqualTo(CnpjAlfanumericoFormatado));
    }

    [Test]
    public void DeveFormatarCNPJNumericoUsandoMascaraPadrao()
    {
        // Purely numeric input gets the same mask, so for digits FormatCNPJAlfanumerico matches
        // FormatCNPJ.
        var resultado = FormatCnpjCpfHelper.FormatCNPJAlfanumerico(CnpjNumericoSemFormatacao);
        Assert.That(resultado, Is.EqualTo(CnpjNumericoFormatado));
    }

    [Test]
    public void DeveGerarErroAoReceberCNPJFormatadoSemPermitirEntradaFormatada()
    {
        // Throws.TypeOf matches only the exact System.Exception type, so a derived type such as
        // FormatException would fail this and the later error tests. Masked input is rejected
        // while allowFormattedInput keeps its default.
        Assert.That(() => FormatCnpjCpfHelper.FormatCNPJAlfanumerico(CnpjAlfanumericoFormatado),
            Throws.TypeOf<Exception>());
    }

    [Test]
    public void DeveFormatarCNPJQuandoReceberFormatadoComAllowFormattedInputVerdadeiro()
    {
        // With the flag set, masked input is accepted and comes back in the same mask, so
        // formatting an already formatted value changes nothing.
        var resultado = FormatCnpjCpfHelper.FormatCNPJAlfanumerico(CnpjAlfanumericoFormatado, true);
        Assert.That(resultado, Is.EqualTo(CnpjAlfanumericoFormatado));
    }

    [Test]
    public void DeveFormatarCNPJSemFormatacaoQuandoAllowFormattedInputVerdadeiro()
    {
        var resultado = FormatCnpjCpfHelper.FormatCNPJAlfanumerico(CnpjAlfanumericoSemFormatacao, true);
        Assert.That(resultado, Is.EqualTo(CnpjAlfanumericoFormatado));
    }

    [Test]
    public void DeveGerarErroQuandoCNPJTiverMenosDe14Caracteres()
    {
        // Both 12 and 17 characters are rejected, so the length must be exactly 14.
        Assert.That(() => FormatCnpjCpfHelper.FormatCNPJAlfanumerico(CnpjAlfanumericoIncompleto),
            Throws.TypeOf<Exception>());
    }

    [Test]
    public void DeveGerarErroQuandoCNPJTiverMaisDe14Caracteres()
    {
        Assert.That(() => FormatCnpjCpfHelper.FormatCNPJAlfanumerico(CnpjAlfanumericoExcedente),
            Throws.TypeOf<Exception>());
    }

    [Test]
    public void DeveGerarErroQuandoCNPJContiverCaracterEspecialInvalido()
    {
        // An '@' in position 13 is enough to reject the value.
        Assert.That(() => FormatCnpjCpfHelper.FormatCNPJAlfanumerico(CnpjAlfanumericoComCaracterInvalido),
            Throws.TypeOf<Exception>());
    }

    [Test]
    public void DeveRetornarNuloOuVazioQuandoCNPJForNuloOuVazio()
    {
        // Null gives null, empty gives empty, and blank text comes back as is, so callers must
        // screen these values themselves.
        Assert.That(FormatCnpjCpfHelper.FormatCNPJAlfanumerico(null), Is.Null);
        Assert.That(FormatCnpjCpfHelper.FormatCNPJAlfanumerico(string.Empty), Is.Empty);
        Assert.That(FormatCnpjCpfHelper.FormatCNPJAlfanumerico(EspacoEmBranco), Is.EqualTo(EspacoEmBranco));
    }
}
