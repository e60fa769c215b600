/*
 * Checks the approval sequence entity the same way: the defaults on a new instance, the fields the
 * copy constructor carries over, and that Approvers returns the list it was set to.
 */
using System.Collections.Generic;
using ContractOne.Domain.Approvals;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Approvals;

[TestFixture]
public class ApprovalPatternSeqTests
{
    [Test]
    public void ConstrutorPadrao_DeveInicializarObjetoSemPropriedadesPreenchidas_QuandoInstanciado()
    {
        // Approvers starts as null, not empty, so callers must handle null before iterating the
        // approvers of a new sequence.
        var sut = new ApprovalPatternSeq();

        Assert.That(sut.Id, Is.Zero);
        Assert.That(sut.RangeId, Is.Zero);
        Assert.That(sut.SeqId, Is.Zero);
        Assert.That(sut.Name, Is.Null);
        Assert.That(sut.BackColor, Is.Zero);
        Assert.That(sut.ForeColor, Is.Zero);
        Assert.That(sut.ApproveLowerSequences, Is.False);
        Assert.That(sut.UseSignProvider, Is.False);
        Assert.That(sut.Approvers, Is.Null);
    }

    [Test]
    public void ConstrutorDeCopia_DeveCopiarTodasAsPropriedadesCorretamente_QuandoObjetoOrigemForValido()
    {
        var source = new ApprovalPatternSeq
        {
            RangeId = 15,
            SeqId = 1,
            Name = "Sequencia Teste",
            BackColor = 123456,
            ForeColor = 654321,
            ApproveLowerSequences = true,
            UseSignProvider = true
        };

        // Id and Approvers are left out of the assertions, so only the seven listed scalar fields
        // are pinned by this test.
        var sut = new ApprovalPatternSeq(source);

        Assert.That(sut.RangeId, Is.EqualTo(source.RangeId));
        Assert.That(sut.SeqId, Is.EqualTo(source.SeqId));
        Assert.That(sut.Name, Is.EqualTo(source.Name));
        Assert.That(sut.BackColor, Is.EqualTo(source.BackColor));
        Assert.That(sut.ForeColor, Is.EqualTo(source.ForeColor));
        Assert.That(sut.ApproveLowerSequences, Is.EqualTo(source.ApproveLowerSequences));
        Assert.That(sut.UseSignProvider, Is.EqualTo(source.UseSignProvider));
    }

    [Test]
    public void GetSetApprovers_DeveArmazenarERecuperarListaDeAprovadoresComSucesso()
    {
        var sut = new ApprovalPatternSeq();
        var approvers = new List<ApprovalPatternSeqUser> { new ApprovalPatternSeqUser { Id = 1, UserName = "Aprovador 1" } };
        sut.Approvers = approvers;

        // NUnit's collection equality matches items in order, so this does not prove that the
        // setter keeps the very same list instance.
        Assert.That(sut.Approvers, Is.EqualTo(approvers));
    }
}
