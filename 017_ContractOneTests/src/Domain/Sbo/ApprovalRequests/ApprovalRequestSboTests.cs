/*
 * Tests for ApprovalRequestSbo, mainly its IsPending rule: a request counts as pending only when
 * both Status and ProcesStat equal the uppercase "W".
 */
using ContractOne.Domain.Sbo.ApprovalRequests;

namespace ContractOne.Tests.Domain.Sbo.ApprovalRequests;

[TestFixture]
public class ApprovalRequestSboTests
{
    [Test]
    public void IsPending_DeveRetornarTrue_QuandoStatusEProcesStatForemPendentes() 
    {
        // Arrange
        var sut = new ApprovalRequestSbo { Status = "W", ProcesStat = "W" };
            
        // Act
        var result = sut.IsPending();

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// Each case breaks the rule on at least one side, with another code, null, empty, or lowercase
    /// "w". Together they show that the comparison is case sensitive and that one matching field
    /// alone is not enough.
    /// </summary>
    [TestCase("W", "Y")]
    [TestCase("W", "N")]
    [TestCase("W", "C")]
    [TestCase("W", null)]
    [TestCase("Y", "W")]
    [TestCase("N", "W")]
    [TestCase("C", "W")]
    [TestCase(null, "W")]
    [TestCase("Y", "Y")]
    [TestCase(null, null)]
    [TestCase("w", "w")]
    [TestCase("", "")]
    public void IsPending_DeveRetornarFalse_QuandoStatusOuProcesStatNaoForemPendentes(string? status, string? procesStat) 
    {
        // Arrange
        var sut = new ApprovalRequestSbo { Status = status, ProcesStat = procesStat };

        // Act
        var result = sut.IsPending();

        // Assert
        Assert.That(result, Is.False);
    }

    /// <summary>
    /// A plain round trip of the five properties, with values chosen so that no two of them are
    /// alike.
    /// </summary>
    [Test]
    public void Propriedades_DeveArmazenarERecuperarValores_QuandoDefinidas() 
    {
        // Arrange
        var sut = new ApprovalRequestSbo();

        // Act
        sut.WddCode = 42;
        sut.Status = "Y";
        sut.ProcesStat = "N";
        sut.DraftEntry = 777;
        sut.DraftType = "17";

        // Assert
        Assert.That(sut.WddCode, Is.EqualTo(42));
        Assert.That(sut.Status, Is.EqualTo("Y"));
        Assert.That(sut.ProcesStat, Is.EqualTo("N"));
        Assert.That(sut.DraftEntry, Is.EqualTo(777));
        Assert.That(sut.DraftType, Is.EqualTo("17"));
    }
}
