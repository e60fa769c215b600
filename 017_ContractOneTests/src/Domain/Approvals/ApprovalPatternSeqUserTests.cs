/*
 * Checks the sequence user entity: a new instance has zero ids and a null UserName, and the copy
 * constructor carries SequenceId and UserName over from its source.
 */
using ContractOne.Domain.Approvals;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Approvals;

[TestFixture]
public class ApprovalPatternSeqUserTests
{
    [Test]
    public void ConstrutorPadrao_DeveInicializarObjetoSemPropriedadesPreenchidas_QuandoInstanciado()
    {
        var sut = new ApprovalPatternSeqUser();

        Assert.That(sut.Id, Is.Zero);
        Assert.That(sut.SequenceId, Is.Zero);
        Assert.That(sut.UserName, Is.Null);
    }

    [Test]
    public void ConstrutorDeCopia_DeveCopiarTodasAsPropriedadesCorretamente_QuandoObjetoOrigemForValido()
    {
        var source = new ApprovalPatternSeqUser
        {
            SequenceId = 25,
            UserName = "AprovadorTeste"
        };

        // Id is not asserted, so the test does not pin whether the copy keeps the source's id.
        var sut = new ApprovalPatternSeqUser(source);

        Assert.That(sut.SequenceId, Is.EqualTo(source.SequenceId));
        Assert.That(sut.UserName, Is.EqualTo(source.UserName));
    }
}
