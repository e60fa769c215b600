/*
 * Checks how SaveBillingHistContext constructors fill the file fields (extension, payload path,
 * file name): nulls become empty strings, supplied values are kept, and the two-argument overload
 * leaves them empty.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;

[TestFixture]
public class SaveBillingHistContextTests
{
    [Test]
    public void Construtor_DeveUsarTextoVazio_QuandoCamposDoArquivoForemNulos()
    {
        // Arrange
        // Act
        var sut = new SaveBillingHistContext(10, 20, null, null, null, "erro");
        // Asserts
        Assert.That(sut.BillingId, Is.EqualTo(10));
        Assert.That(sut.DocEntry, Is.EqualTo(20));
        // Nulls passed as the third to fifth arguments are expected back as empty strings, so
        // readers of these properties never see null.
        Assert.That(sut.Extension, Is.Empty);
        Assert.That(sut.PayloadPath, Is.Empty);
        Assert.That(sut.FileName, Is.Empty);
        // The error message is kept as given even when all the file fields were null.
        Assert.That(sut.MessageError, Is.EqualTo("erro"));
    }

    [Test]
    public void Construtor_DeveManterValoresInformados_QuandoCamposDoArquivoForemPreenchidos()
    {
        // Arrange
        // Act
        var sut = new SaveBillingHistContext(10, 20, "json", @"C:\payload", "nota.json", "erro");
        // Asserts
        Assert.That(sut.Extension, Is.EqualTo("json"));
        // Non-null values pass through unchanged, showing the empty-string substitution applies
        // only to null input.
        Assert.That(sut.PayloadPath, Is.EqualTo(@"C:\payload"));
        Assert.That(sut.FileName, Is.EqualTo("nota.json"));
    }

    /// <summary>
    /// The overload takes only the billing id and the message, with no DocEntry argument.
    /// </summary>
    [Test]
    public void Construtor_DeveIniciarCamposDoArquivoVazios_QuandoSomenteFaturamentoEMensagemForemInformados()
    {
        // Arrange
        // Act
        var sut = new SaveBillingHistContext(10, "erro");
        // Asserts
        Assert.That(sut.DocEntry, Is.Zero);
        Assert.That(sut.Extension, Is.Empty);
        Assert.That(sut.PayloadPath, Is.Empty);
        Assert.That(sut.FileName, Is.Empty);
    }
}
