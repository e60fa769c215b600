/*
 * Tests InvoiceLineFacHelper's line-building rules. Descriptions are shortened only when longer
 * than 100 characters, and quantities below one are raised to one. The project comes from the
 * fourth argument only when the availability flag is true and that string is non-empty; otherwise
 * the contract line's PrjCode is used. Each test builds its own helper and document line, so no
 * state is shared.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;

[TestFixture]
public class InvoiceLineFacHelperTests
{
    #region [ Methods ]
    /// <summary>
    /// A 120-character description comes back 99 characters long; with the 100-character test
    /// below, this fixes where the cutoff starts.
    /// </summary>
    [Test]
    public void GetItemDescription_DeveLimitarTamanhoParaNoventaENoveCaracteres_QuandoDescricaoExcederCem()
    {
        // Arrange
        string descricao = new('A', 120);
        var sut = new InvoiceLineFacHelper();
        // Act
        string resultado = sut.GetItemDescription(descricao);
        // Asserts
        Assert.That(resultado.Length, Is.EqualTo(99));
    }

    /// <summary>
    /// With the flag false, the fourth argument "PRJ-MSR" is ignored and the contract line's
    /// PrjCode is copied to the document line.
    /// </summary>
    [Test]
    public void SetProjectFromProductUnit_DeveUsarProjetoDaLinhaContrato_QuandoProdutoNaoEstiverDisponivel()
    {
        // Arrange
        IMarketingDocumentLine documentLine = new MarketingDocumentLine();
        ContractLine contractLine = new()
        {
            PrjCode = "PRJ-CTR"
        };
        var sut = new InvoiceLineFacHelper();
        // Act
        sut.SetProjectFromProductUnit(documentLine, contractLine, false, "PRJ-MSR");
        // Asserts
        Assert.That(documentLine.ProjectCode, Is.EqualTo("PRJ-CTR"));
    }

    /// <summary>
    /// At exactly 100 characters the description is returned equal to the input, so shortening
    /// starts only above 100.
    /// </summary>
    [Test]
    public void GetItemDescription_DeveRetornarDescricaoOriginal_QuandoDescricaoTiverCemCaracteres()
    {
        // Arrange
        string descricao = new('A', 100);
        var sut = new InvoiceLineFacHelper();
        // Act
        string resultado = sut.GetItemDescription(descricao);
        // Asserts
        Assert.That(resultado, Is.EqualTo(descricao));
    }

    /// <summary>
    /// The fourth argument wins only when the flag is true and the string is non-empty, here
    /// "PRJ-MSR".
    /// </summary>
    [Test]
    public void SetProjectFromProductUnit_DeveUsarProjetoDaMedicao_QuandoProdutoEstiverDisponivelEProjetoInformado()
    {
        // Arrange
        IMarketingDocumentLine documentLine = new MarketingDocumentLine();
        ContractLine contractLine = new()
        {
            PrjCode = "PRJ-CTR"
        };
        var sut = new InvoiceLineFacHelper();
        // Act
        sut.SetProjectFromProductUnit(documentLine, contractLine, true, "PRJ-MSR");
        // Asserts
        Assert.That(documentLine.ProjectCode, Is.EqualTo("PRJ-MSR"));
    }

    /// <summary>
    /// An empty fourth argument falls back to the contract line's PrjCode even when the flag is
    /// true.
    /// </summary>
    [Test]
    public void SetProjectFromProductUnit_DeveUsarProjetoDaLinhaContrato_QuandoProdutoDisponivelSemProjetoDaMedicao()
    {
        // Arrange
        IMarketingDocumentLine documentLine = new MarketingDocumentLine();
        ContractLine contractLine = new()
        {
            PrjCode = "PRJ-CTR"
        };
        var sut = new InvoiceLineFacHelper();
        // Act
        sut.SetProjectFromProductUnit(documentLine, contractLine, true, string.Empty);
        // Asserts
        Assert.That(documentLine.ProjectCode, Is.EqualTo("PRJ-CTR"));
    }

    /// <summary>
    /// A quantity of 3.5 is returned as is, so fractions at or above one are not rounded.
    /// </summary>
    [Test]
    public void GetQuantity_DeveRetornarQuantidadeOriginal_QuandoQuantidadeForMaiorOuIgualAUm()
    {
        // Arrange
        var sut = new InvoiceLineFacHelper();
        // Act
        decimal resultado = sut.GetQuantity(3.5m);
        // Asserts
        Assert.That(resultado, Is.EqualTo(3.5m));
    }

    /// <summary>
    /// A quantity of 0.5 is expected to become 1, so a line never carries less than one unit in
    /// this case.
    /// </summary>
    [Test]
    public void GetQuantity_DeveRetornarUm_QuandoQuantidadeForFracionada()
    {
        // Arrange
        var sut = new InvoiceLineFacHelper();
        // Act
        decimal resultado = sut.GetQuantity(0.5m);
        // Asserts
        Assert.That(resultado, Is.EqualTo(1m));
    }
    #endregion
}
