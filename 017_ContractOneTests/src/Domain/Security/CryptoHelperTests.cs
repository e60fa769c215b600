/*
 * Tests pin the behaviour of CryptoHelper's three static members: EncryptString, DecryptString and
 * IsItBase64. EncryptString must give fixed, repeatable Base64 output that decodes to a multiple
 * of 16 bytes, and DecryptString must turn that output back into the original text. DecryptString
 * must return an empty string for null, empty and whitespace-only input. Non-Base64 input, a wrong
 * decoded length or a corrupted payload must all raise PasswordIsNotBase64Exception with one fixed
 * message. The known-answer table for encryption is the decryption table reversed, so any change
 * to how CryptoHelper encrypts must update both tables together.
 */
using System;
using ContractOne.Domain;
using ContractOne.Domain.Security.Exeptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Security;

[TestFixture]
public class CryptoHelperTests
{
    #region EncryptString

    /// <summary>
    /// Known-answer pairs. A 12-character input gives 24 Base64 characters (16 bytes), and the
    /// 20-character input gives 44 characters with one padding sign (32 bytes).
    /// </summary>
    [TestCase("Rm9vYmFyMTIz", "8HkJeeY2YAsoNVW5Ybtzhw==")]
    [TestCase("VGVzdF9wYXNzd29yZA==", "vTOn6ymMXup9XGsWw8zAihoc3XKwdYRPFUdfmFrYDlY=")]
    [TestCase("m8^wTn0VxXrL", "XOP2MME45cqtuSUKnIJS5g==")]
    [TestCase("UqL@7dH9oK$w", "vC644MM4WJ9JtSHEUDdOSw==")]
    [TestCase("P9vBx6CzN%fJ", "RfuSLVmnD6Np7qsDAtHZtg==")]
    [TestCase("Zp4Qw@5aF3Ht", "JZvW+p5r1h6YLqTCC6m1Qw==")]
    [TestCase("A2^sJ9oXjM3B", "l1kIiGt5Uco8x3ugQn6Rnw==")]
    public void EncryptString_DeveRetornarTextoCriptografadoEsperado_QuandoTextoForInformado(
        string textoPlano, string valorEsperado)
    {
        var texto = textoPlano;

        var result = CryptoHelper.EncryptString(texto);

        Assert.That(result, Is.EqualTo(valorEsperado), "result");
    }

    /// <summary>
    /// null! gets a null past the nullable warning. Null and empty must both give an empty string,
    /// not throw.
    /// </summary>
    [TestCase(null!)]
    [TestCase("")]
    public void EncryptString_DeveRetornarStringVazia_QuandoTextoForNuloOuVazio(string textoPlano)
    {
        var texto = textoPlano;

        var result = CryptoHelper.EncryptString(texto);

        Assert.That(result, Is.EqualTo(string.Empty), "result");
    }

    /// <summary>
    /// The fixed tables above only work if output is deterministic, so two calls on the same text
    /// must match.
    /// </summary>
    [Test]
    public void EncryptString_DeveRetornarMesmoValor_QuandoMesmoTextoForCriptografadoDuasVezes()
    {
        const string texto = "senha-deterministica";

        var primeiroResult = CryptoHelper.EncryptString(texto);
        var segundoResult = CryptoHelper.EncryptString(texto);

        Assert.That(segundoResult, Is.EqualTo(primeiroResult), "result");
    }

    /// <summary>
    /// The inputs cover one character, exactly 16 ASCII characters, accented text and non-Latin
    /// script with an emoji, so multi-byte text is exercised too.
    /// </summary>
    [TestCase("a")]
    [TestCase("1234567890abcdef")]
    [TestCase("Senha com espaços, acentuação (ção) e símbolos !@#$%¨&*()")]
    [TestCase("汉字 ✓ emoji 🔒")]
    public void EncryptString_DeveRetornarBase64Valido_QuandoTextoForInformado(string textoPlano)
    {
        var sut = textoPlano;

        var result = CryptoHelper.EncryptString(sut);

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.EqualTo(sut), "result");
            Assert.That(CryptoHelper.IsItBase64(result), Is.True, "CryptoHelper.IsItBase64(result)");
            // Only divisibility is checked. Decoded lengths of 16 or 32 bytes pass, and 17 would
            // fail.
            Assert.That(Convert.FromBase64String(result).Length % 16, Is.EqualTo(0),
                "Convert.FromBase64String(result).Length % 16");
        });
    }

    /// <summary>
    /// Round trip through both methods, over the same inputs as the Base64-shape test.
    /// </summary>
    [TestCase("a")]
    [TestCase("1234567890abcdef")]
    [TestCase("Senha com espaços, acentuação (ção) e símbolos !@#$%¨&*()")]
    [TestCase("汉字 ✓ emoji 🔒")]
    public void EncryptString_DevePermitirDescriptografarParaOTextoOriginal_QuandoTextoForInformado(string textoPlano)
    {
        var texto = textoPlano;

        var encryptedText = CryptoHelper.EncryptString(texto);
        var result = CryptoHelper.DecryptString(encryptedText);

        Assert.That(result, Is.EqualTo(texto), "result");
    }

    [Test]
    public void EncryptString_DevePermitirDescriptografarParaOTextoOriginal_QuandoTextoForLongo()
    {
        // Ten thousand characters span many 16-byte blocks, which the short table cases never
        // reach.
        var texto = new string('x', 10_000);

        var encryptedText = CryptoHelper.EncryptString(texto);
        var result = CryptoHelper.DecryptString(encryptedText);

        Assert.That(result, Is.EqualTo(texto), "result");
    }

    #endregion

    #region DecryptString

    /// <summary>
    /// The same pairs as the EncryptString table, with input and expected output swapped.
    /// </summary>
    [TestCase("8HkJeeY2YAsoNVW5Ybtzhw==", "Rm9vYmFyMTIz")]
    [TestCase("vTOn6ymMXup9XGsWw8zAihoc3XKwdYRPFUdfmFrYDlY=", "VGVzdF9wYXNzd29yZA==")]
    [TestCase("XOP2MME45cqtuSUKnIJS5g==", "m8^wTn0VxXrL")]
    [TestCase("vC644MM4WJ9JtSHEUDdOSw==", "UqL@7dH9oK$w")]
    [TestCase("RfuSLVmnD6Np7qsDAtHZtg==", "P9vBx6CzN%fJ")]
    [TestCase("JZvW+p5r1h6YLqTCC6m1Qw==", "Zp4Qw@5aF3Ht")]
    [TestCase("l1kIiGt5Uco8x3ugQn6Rnw==", "A2^sJ9oXjM3B")]
    public void DecryptString_DeveRetornarTextoOriginal_QuandoTextoCriptografadoForValido(string textoCriptografado,
        string valorEsperado)
    {
        var texto = textoCriptografado;

        var result = CryptoHelper.DecryptString(texto);

        Assert.That(result, Is.EqualTo(valorEsperado), "result");
    }

    [TestCase(null!)]
    [TestCase("")]
    public void DecryptString_DeveRetornarStringVazia_QuandoTextoForNuloOuVazio(string textoCriptografado)
    {
        var texto = textoCriptografado;

        var result = CryptoHelper.DecryptString(texto);

        Assert.That(result, Is.EqualTo(string.Empty), "result");
    }

    /// <summary>
    /// Each input has a character outside the Base64 alphabet, or a length that is not a multiple
    /// of 4 ("abc"), or padding only ("===="). All must raise the fixed message.
    /// </summary>
    [TestCase("m8^wTn0VxXrL")]
    [TestCase("UqL@7dH9oK$w")]
    [TestCase("P9vBx6CzN%fJ")]
    [TestCase("Zp4Qw@5aF3Ht")]
    [TestCase("A2^sJ9oXjM3B")]
    [TestCase("abc")]
    [TestCase("====")]
    public void DecryptString_DeveLancarPasswordIsNotBase64Exception_QuandoTextoNaoForBase64(string textoCriptografado)
    {
        var sut = textoCriptografado;

        var result = Assert.Throws<PasswordIsNotBase64Exception>(() => CryptoHelper.DecryptString(sut));

        Assert.That(result.Message, Is.EqualTo("A senha não esta criptografada"), "result.Message");
    }

    /// <summary>
    /// Whitespace-only input returns empty, the same as null and empty. IsItBase64 rejects padded
    /// whitespace such as "QUJD ".
    /// </summary>
    [TestCase(" ")]
    [TestCase("   ")]
    [TestCase("\r\n\t")]
    public void DecryptString_DeveRetornarStringVazia_QuandoTextoPossuirApenasEspacosEmBranco(string textoCriptografado)
    {
        var texto = textoCriptografado;

        var result = CryptoHelper.DecryptString(texto);

        Assert.That(result, Is.EqualTo(string.Empty), "result");
    }

    /// <summary>
    /// These strings are valid Base64, and IsItBase64 accepts two of them, but they decode to 9, 13
    /// and 1 bytes. None of these is a multiple of 16, so decryption must refuse them.
    /// </summary>
    [TestCase("Rm9vYmFyMTIz")]
    [TestCase("VGVzdF9wYXNzd29yZA==")]
    [TestCase("AQ==")]
    public void DecryptString_DeveLancarPasswordIsNotBase64Exception_QuandoBase64NaoTiverTamanhoDeBlocoValido(
        string textoCriptografado)
    {
        var sut = textoCriptografado;

        var result = Assert.Throws<PasswordIsNotBase64Exception>(() => CryptoHelper.DecryptString(sut));

        Assert.That(result.Message, Is.EqualTo("A senha não esta criptografada"), "result.Message");
    }

    [Test]
    public void DecryptString_DeveLancarPasswordIsNotBase64Exception_QuandoPayloadCriptografadoEstiverCorrompido()
    {
        // Encrypts a known value and then damages it while keeping its length and Base64 form
        // valid.
        var encryptedBytes = Convert.FromBase64String(CryptoHelper.EncryptString("Rm9vYmFyMTIz"));
        // XOR with 0xFF inverts all eight bits of the final ciphertext byte.
        encryptedBytes[^1] ^= 0xFF;
        var sut = Convert.ToBase64String(encryptedBytes);

        var result = Assert.Throws<PasswordIsNotBase64Exception>(() => CryptoHelper.DecryptString(sut));

        Assert.That(result.Message, Is.EqualTo("A senha não esta criptografada"), "result.Message");
    }

    [Test]
    public void DecryptString_DeveLancarPasswordIsNotBase64ExceptionSemInnerException_QuandoOcorrerErroInterno()
    {
        // This 14-character string contains '-', which is outside the Base64 alphabet. The test
        // pins that the thrown exception carries no chained inner exception.
        const string sut = "texto-invalido";

        var result = Assert.Throws<PasswordIsNotBase64Exception>(() => CryptoHelper.DecryptString(sut));

        Assert.That(result.InnerException, Is.Null, "result.InnerException");
    }

    #endregion

    #region IsItBase64

    /// <summary>
    /// Empty counts as valid, and the 1-, 2- and 3-byte padded forms are accepted, as are the '+'
    /// and '/' alphabet characters.
    /// </summary>
    [TestCase("")]
    [TestCase("QQ==")]
    [TestCase("QUI=")]
    [TestCase("QUJD")]
    [TestCase("Rm9vYmFyMTIz")]
    [TestCase("VGVzdF9wYXNzd29yZA==")]
    [TestCase("JZvW+p5r1h6YLqTCC6m1Qw==")]
    [TestCase("ab/+")]
    public void IsItBase64_DeveRetornarVerdadeiro_QuandoTextoForBase64Valido(string texto)
    {
        var sut = texto;

        var result = CryptoHelper.IsItBase64(sut);

        Assert.That(result, Is.True, "result");
    }

    /// <summary>
    /// The rejects include padding of the wrong length or in the middle, whitespace anywhere, the
    /// URL-safe '-' and '_', and non-ASCII letters.
    /// </summary>
    [TestCase("m8^wTn0VxXrL")]
    [TestCase("abc")]
    [TestCase("abcde")]
    [TestCase("QQ=")]
    [TestCase("Q===")]
    [TestCase("====")]
    [TestCase("QQ==QUJD")]
    [TestCase("QUJD ")]
    [TestCase(" QUJD")]
    [TestCase("QU JD")]
    [TestCase("ab-_")]
    [TestCase("çãõá")]
    public void IsItBase64_DeveRetornarFalso_QuandoTextoNaoForBase64Valido(string texto)
    {
        var sut = texto;

        var result = CryptoHelper.IsItBase64(sut);

        Assert.That(result, Is.False, "result");
    }

    [Test]
    public void IsItBase64_DeveRetornarVerdadeiro_QuandoTextoForResultadoDeEncryptString()
    {
        var sut = CryptoHelper.EncryptString("P9vBx6CzN%fJ");

        var result = CryptoHelper.IsItBase64(sut);

        Assert.That(result, Is.True, "result");
    }

    /// <summary>
    /// Unlike EncryptString and DecryptString, which return empty on null, IsItBase64 must throw
    /// ArgumentNullException.
    /// </summary>
    [Test]
    public void IsItBase64_DeveLancarArgumentNullException_QuandoTextoForNulo()
    {
        string? sut = null;

        var result = Assert.Throws<ArgumentNullException>(() => CryptoHelper.IsItBase64(sut!));

        Assert.That(result, Is.Not.Null, "result");
    }

    #endregion
}
