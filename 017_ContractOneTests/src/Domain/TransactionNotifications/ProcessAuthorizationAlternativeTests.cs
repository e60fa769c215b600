/*
 * Fixes when IsValidCodeAuthorization accepts a code: only when the text parses as a 32-bit signed
 * integer other than zero. Each test sets only CodeAuthorization, calls the check once and asserts
 * the boolean, so the cases differ only in their input string.
 */
using ContractOne.Domain.TransactionNotifications;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.TransactionNotifications;

[TestFixture]
public class ProcessAuthorizationAlternativeTests
{
    [TestCase(null)]
    [TestCase("")]
    public void IsValidCodeAuthorization_DeveRetornarFalso_QuandoCodigoForNuloOuVazio(string? codeAuthorization)
    {
        // The null-forgiving operator lets null reach the property, so the check itself must cope
        // with null.
        var sut = new ProcessAuthorizationAlternative { CodeAuthorization = codeAuthorization! };

        var result = sut.IsValidCodeAuthorization();

        Assert.That(result, Is.False);
    }

    /// <summary>
    /// Whitespace alone, decimals, a comma separator, an exponent and a hex prefix must all be
    /// refused.
    /// </summary>
    [TestCase("abc")]
    [TestCase("12abc")]
    [TestCase(" ")]
    [TestCase("\t\r\n")]
    [TestCase("1.5")]
    [TestCase("1,5")]
    [TestCase("1e3")]
    [TestCase("0x10")]
    public void IsValidCodeAuthorization_DeveRetornarFalso_QuandoCodigoNaoForInteiro(string codeAuthorization)
    {
        var sut = new ProcessAuthorizationAlternative { CodeAuthorization = codeAuthorization };

        var result = sut.IsValidCodeAuthorization();

        Assert.That(result, Is.False);
    }

    /// <summary>
    /// One past int.MaxValue and one below int.MinValue: overflow must give false, not an
    /// exception.
    /// </summary>
    [TestCase("2147483648")]
    [TestCase("-2147483649")]
    public void IsValidCodeAuthorization_DeveRetornarFalso_QuandoCodigoExcederLimitesDeInteiro(string codeAuthorization)
    {
        var sut = new ProcessAuthorizationAlternative { CodeAuthorization = codeAuthorization };

        var result = sut.IsValidCodeAuthorization();

        Assert.That(result, Is.False);
    }

    /// <summary>
    /// Each spelling parses to 0, so the zero test must run on the parsed number, not on the text.
    /// </summary>
    [TestCase("0")]
    [TestCase("000")]
    [TestCase("+0")]
    [TestCase("-0")]
    [TestCase(" 0 ")]
    public void IsValidCodeAuthorization_DeveRetornarFalso_QuandoCodigoRepresentarZero(string codeAuthorization)
    {
        var sut = new ProcessAuthorizationAlternative { CodeAuthorization = codeAuthorization };

        var result = sut.IsValidCodeAuthorization();

        Assert.That(result, Is.False);
    }

    /// <summary>
    /// Both Int32 bounds are accepted, which with the overflow cases fixes the range exactly.
    /// </summary>
    [TestCase("1")]
    [TestCase("100")]
    [TestCase("-1")]
    [TestCase("+1")]
    [TestCase("001")]
    [TestCase(" 42 ")]
    [TestCase("2147483647")]
    [TestCase("-2147483648")]
    public void IsValidCodeAuthorization_DeveRetornarVerdadeiro_QuandoCodigoForInteiroDiferenteDeZero(string codeAuthorization)
    {
        var sut = new ProcessAuthorizationAlternative { CodeAuthorization = codeAuthorization };

        var result = sut.IsValidCodeAuthorization();

        Assert.That(result, Is.True);
    }
}
