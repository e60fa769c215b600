/*
 * Checks the approval range entity with NUnit. A fresh instance leaves every asserted member at
 * its type default, with ContractTypeEnum at None. The copy constructor carries the asserted
 * fields over from a populated source. SetContractTypeNone resets both the enum and its integer
 * id, and the Sequences property hands back the list it was given. Each test builds its own
 * instance, so no state is shared between tests.
 */
using System.Collections.Generic;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Approvals;

[TestFixture]
public class ApprovalPatternRangeTests
{
    [Test]
    public void ConstrutorPadrao_DeveInicializarObjetoSemPropriedadesPreenchidas_QuandoInstanciado()
    {
        // Sequences is expected to be null rather than an empty list, so code reading a new range
        // must check for null before iterating.
        var sut = new ApprovalPatternRange();

        Assert.That(sut.Id, Is.Zero);
        Assert.That(sut.PatternId, Is.Zero);
        Assert.That(sut.AnyValue, Is.False);
        Assert.That(sut.InitialValue, Is.Zero);
        Assert.That(sut.EndValue, Is.Zero);
        Assert.That(sut.ApprovalRangeTypeId, Is.Zero);
        Assert.That(sut.ApprovalByQuery, Is.False);
        Assert.That(sut.Description, Is.Null);
        Assert.That(sut.Query, Is.Null);
        Assert.That(sut.WtmCode, Is.Zero);
        Assert.That(sut.ContractTypeId, Is.Zero);
        Assert.That(sut.ContractTypeEnum, Is.EqualTo(ContractTypeEnum.None));
        Assert.That(sut.Sequences, Is.Null);
    }

    [Test]
    public void ConstrutorDeCopia_DeveCopiarTodasAsPropriedadesCorretamente_QuandoObjetoOrigemForValido()
    {
        var source = new ApprovalPatternRange
        {
            PatternId = 5,
            AnyValue = true,
            InitialValue = 100.50m,
            EndValue = 1000.99m,
            ApprovalRangeTypeId = 2,
            ApprovalByQuery = true,
            Description = "Faixa Teste",
            Query = "SELECT 1",
            WtmCode = 10,
            ContractTypeEnum = ContractTypeEnum.Customer
        };

        // Id and Sequences are not asserted here, so this test holds whether or not the copy
        // constructor carries them over.
        var sut = new ApprovalPatternRange(source);

        Assert.That(sut.PatternId, Is.EqualTo(source.PatternId));
        Assert.That(sut.AnyValue, Is.EqualTo(source.AnyValue));
        Assert.That(sut.InitialValue, Is.EqualTo(source.InitialValue));
        Assert.That(sut.EndValue, Is.EqualTo(source.EndValue));
        Assert.That(sut.ApprovalRangeTypeId, Is.EqualTo(source.ApprovalRangeTypeId));
        Assert.That(sut.ApprovalByQuery, Is.EqualTo(source.ApprovalByQuery));
        Assert.That(sut.Description, Is.EqualTo(source.Description));
        Assert.That(sut.Query, Is.EqualTo(source.Query));
        Assert.That(sut.WtmCode, Is.EqualTo(source.WtmCode));
        // The source sets only ContractTypeEnum, so this compares whatever ContractTypeId the
        // source ended with against the copy, without fixing its value.
        Assert.That(sut.ContractTypeId, Is.EqualTo(source.ContractTypeId));
        Assert.That(sut.ContractTypeEnum, Is.EqualTo(source.ContractTypeEnum));
    }

    [Test]
    public void SetContractTypeNone_DeveDefinirTipoDeContratoComoNone_QuandoExecutado()
    {
        var sut = new ApprovalPatternRange
        {
            ContractTypeEnum = ContractTypeEnum.Customer
        };

        sut.SetContractTypeNone();

        Assert.That(sut.ContractTypeEnum, Is.EqualTo(ContractTypeEnum.None));
        // Both members are checked because the method must leave the integer id equal to the cast
        // of None, not just the enum.
        Assert.That(sut.ContractTypeId, Is.EqualTo((int)ContractTypeEnum.None));
    }

    [Test]
    public void GetSetSequences_DeveArmazenarERecuperarListaDeSequenciasComSucesso()
    {
        var sut = new ApprovalPatternRange();
        var sequences = new List<ApprovalPatternSeq> { new ApprovalPatternSeq { Id = 1, Name = "Sequencia 1" } };
        sut.Sequences = sequences;

        // NUnit compares lists item by item here, so this passes for the same list or for one
        // holding the same items in order.
        Assert.That(sut.Sequences, Is.EqualTo(sequences));
    }
}
