/*
 * Checks that DraftDocumentSbo keeps the DocEntry and ObjType values assigned to it and returns
 * them unchanged on read.
 */
using ContractOne.Domain.Sbo.ApprovalRequests;

namespace ContractOne.Tests.Domain.Sbo.ApprovalRequests;

[TestFixture]
public class DraftDocumentSboTests
{
    [Test]
    public void Propriedades_DeveArmazenarERecuperarValores_QuandoDefinidas()
    {
        // Arrange
        var sut = new DraftDocumentSbo();

        // Act
        sut.DocEntry = 777;
        sut.ObjType = "17";

        // Assert
        Assert.That(sut.DocEntry, Is.EqualTo(777));
        Assert.That(sut.ObjType, Is.EqualTo("17"));
    }
}
