/*
 * Checks the three ways each exception in the ContractBilling exceptions namespace can be built:
 * from domain values such as ids and item codes, from a caller-supplied message, and from a
 * message plus an inner exception. Each test creates one instance and asserts one property, so the
 * fixture has no setup or shared state and its tests can run in any order. Domain-value
 * constructors only have to yield a non-empty Message. The message constructors must pass their
 * text through unchanged, and the two-argument ones must keep the exact inner exception object.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.Exceptions;

/// <summary>
/// Testa as exceções de negócio do módulo ContractBilling.
/// Verifica que mensagens são formadas corretamente e que InnerException é propagada.
/// </summary>
[TestFixture]
public class ContractBillingExceptionsTests
{
    // ══════════════════════════════════════════════════════════════════════
    // ApportionmentDoesntFoundToContractException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void ApportionmentDoesntFoundToContract_DeveTerMensagemComParametrosDeDominio()
    {
        // The three arguments are an item code, an item name and a number. The assertion below
        // reads none of them back, so the wording of the message, and whether ITEM01, Item Teste
        // or 42 appear in it, can change without this test failing.
        var ex = new ApportionmentDoesntFoundToContractException("ITEM01", "Item Teste", 42);
        // NUnit's Empty constraint on a string means zero length, so a message made only of spaces
        // would still pass. The Not.Null part makes a null Message fail as well.
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void ApportionmentDoesntFoundToContract_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "mensagem customizada";
        // The single-string overload is expected to hand the text to the base exception untouched,
        // which the next assertion checks.
        var ex = new ApportionmentDoesntFoundToContractException(mensagem);
        // Is.EqualTo on strings compares exactly and case-sensitively, so a class that adds a
        // prefix, a suffix or formatting to the custom message would fail here.
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void ApportionmentDoesntFoundToContract_DeveAceitarMensagemEInnerException()
    {
        // An InvalidOperationException is used here while the other sections use a plain
        // Exception, which shows the inner argument accepts any Exception subtype.
        var inner = new InvalidOperationException("causa");
        var ex = new ApportionmentDoesntFoundToContractException("mensagem", inner);
        // Exception does not override Equals, so this comparison is by reference. The test passes
        // only if the constructor keeps the very object it was given, not a wrapper or a copy.
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // ApportionmentNotFoundException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void ApportionmentNotFound_DeveTerMensagemComIdDoContrato()
    {
        // Only the contract number 99 is supplied. The test shows that a message is produced from
        // it, but not that 99 appears in it.
        var ex = new ApportionmentNotFoundException(99);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void ApportionmentNotFound_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "rateio nao encontrado";
        var ex = new ApportionmentNotFoundException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void ApportionmentNotFound_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new ApportionmentNotFoundException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // GroupedBillingNotAllowedForDistinctBranchesException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void GroupedBillingDistinctBranches_DeveTerMensagemComIdDoContrato()
    {
        // The branch variant is built from a single contract number, 10, just like the first
        // domain constructor of the partner variant further down.
        var ex = new GroupedBillingNotAllowedForDistinctBranchesException(10);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void GroupedBillingDistinctBranches_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "filiais distintas";
        var ex = new GroupedBillingNotAllowedForDistinctBranchesException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void GroupedBillingDistinctBranches_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new GroupedBillingNotAllowedForDistinctBranchesException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // GroupedBillingNotAllowedForDistinctPartnersException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void GroupedBillingDistinctPartners_DeveTerMensagemComIdDoContrato()
    {
        // This class has two domain constructors: one from a contract number, tested here, and one
        // from grouped apportionments, tested next. Both are held only to a non-empty message.
        var ex = new GroupedBillingNotAllowedForDistinctPartnersException(10);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void GroupedBillingDistinctPartners_DeveTerMensagemComListaDeRateios()
    {
        // The two apportionments differ only in ItemCode and ItemName. Neither initializer sets
        // CardCode, so each item's key in the grouping below is whatever that property defaults
        // to.
        var a1 = new ContractOne.Domain.Contracts.ContractLines.Apportionments.Apportionment { ItemCode = "ITEM01", ItemName = "Item 1" };
        var a2 = new ContractOne.Domain.Contracts.ContractLines.Apportionments.Apportionment { ItemCode = "ITEM02", ItemName = "Item 2" };
        // ToList runs the grouping at once, so the groups exist before the exception is built. The
        // key type of each group is the declared type of CardCode.
        var grupos = new List<ContractOne.Domain.Contracts.ContractLines.Apportionments.Apportionment> { a1, a2 }
            .GroupBy(a => a.CardCode).ToList();
        // Cast retypes the sequence to IGrouping<string, Apportionment> lazily. If the groups' key
        // type were not string, the failure would show up only when something enumerates the
        // sequence, not on this line.
        var ex = new GroupedBillingNotAllowedForDistinctPartnersException(grupos.AsEnumerable().Cast<IGrouping<string, ContractOne.Domain.Contracts.ContractLines.Apportionments.Apportionment>>());
        // Passing means the message built from the groups is non-empty. The test does not check
        // how many groups or items the message lists, or which ones.
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void GroupedBillingDistinctPartners_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "parceiros distintos";
        // A string argument selects this overload rather than the contract-number one or the
        // grouped-apportionment one, so the text must come back exactly as given.
        var ex = new GroupedBillingNotAllowedForDistinctPartnersException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void GroupedBillingDistinctPartners_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new GroupedBillingNotAllowedForDistinctPartnersException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // GroupedPostingLineSumZeroException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void GroupedPostingLineSumZero_DeveTerMensagemPadrao()
    {
        // The parameterless constructor supplies a default text. System.Exception already returns
        // a non-empty generic message when none is given, so this assertion cannot tell a
        // class-specific default from the base one.
        var ex = new GroupedPostingLineSumZeroException();
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void GroupedPostingLineSumZero_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "soma zero";
        var ex = new GroupedPostingLineSumZeroException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void GroupedPostingLineSumZero_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new GroupedPostingLineSumZeroException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // InstallmentNotClosedException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void InstallmentNotClosed_DeveTerMensagemComIdDaParcela()
    {
        // Built from the installment number 77 alone. As with the other id-based constructors, the
        // number is not looked for in the message.
        var ex = new InstallmentNotClosedException(77);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void InstallmentNotClosed_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "parcela nao fechada";
        var ex = new InstallmentNotClosedException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void InstallmentNotClosed_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new InstallmentNotClosedException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementAlreadyApprovedException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementAlreadyApproved_DeveTerMensagemComIdsDaMedicaoEContrato()
    {
        // Two numbers, 5 and 20, stand for the measurement and contract ids named in the test.
        // Only non-emptiness is asserted, so swapping them would not fail the test.
        var ex = new MeasurementAlreadyApprovedException(5, 20);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementAlreadyApproved_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "medicao nao aprovada";
        var ex = new MeasurementAlreadyApprovedException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementAlreadyApproved_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementAlreadyApprovedException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementAlreadyBillingException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementAlreadyBilling_DeveTerMensagemComIdsDaMedicaoEContrato()
    {
        // This uses the same two-number shape as the already-approved case, with 3 and 15. Its
        // message is checked only for presence, not for either number.
        var ex = new MeasurementAlreadyBillingException(3, 15);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementAlreadyBilling_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "medicao ja liberada";
        var ex = new MeasurementAlreadyBillingException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementAlreadyBilling_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementAlreadyBillingException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementApportionmentNotFoundInBillingLineException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementApportionmentNotFoundInBillingLine_DeveTerMensagemComIdsDeLinhaEFaturamento()
    {
        // Takes a line number and a billing number, 1 and 50 here according to the test name. Only
        // the presence of a message is asserted.
        var ex = new MeasurementApportionmentNotFoundInBillingLineException(1, 50);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementApportionmentNotFoundInBillingLine_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "rateio nao encontrado na linha";
        var ex = new MeasurementApportionmentNotFoundInBillingLineException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementApportionmentNotFoundInBillingLine_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementApportionmentNotFoundInBillingLineException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementApportionmentNotReleasedForBillingException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementApportionmentNotReleasedForBilling_DeveTerMensagemSingularComIdsDoContratoERateio()
    {
        // The singular overload takes a contract number and one apportionment id, 10 and 3.
        var ex = new MeasurementApportionmentNotReleasedForBillingException(10, 3);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementApportionmentNotReleasedForBilling_DeveTerMensagemPluralComListaDeIds()
    {
        // The plural overload takes the same contract number plus an int array. Both overloads are
        // checked only for a non-empty message, so neither the singular or plural wording in the
        // test names nor the listing of 3, 4 and 5 is verified.
        var ex = new MeasurementApportionmentNotReleasedForBillingException(10, new[] { 3, 4, 5 });
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementApportionmentNotReleasedForBilling_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "rateio nao liberado";
        var ex = new MeasurementApportionmentNotReleasedForBillingException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementApportionmentNotReleasedForBilling_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementApportionmentNotReleasedForBillingException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementCanceledBillingException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementCanceledBilling_DeveTerMensagemComIdDoContrato()
    {
        // Built from contract number 7 only. The custom-message and inner-exception tests below
        // follow the same pattern as the other sections.
        var ex = new MeasurementCanceledBillingException(7);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementCanceledBilling_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "medicao cancelada";
        var ex = new MeasurementCanceledBillingException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementCanceledBilling_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementCanceledBillingException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementDueDateToAllowNotDefinedException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementDueDateToAllowNotDefined_DeveTerMensagemComIdsDaMedicaoEContrato()
    {
        // Another two-number constructor, given 2 and 8. The test name says measurement first and
        // contract second, but the assertion does not check that order.
        var ex = new MeasurementDueDateToAllowNotDefinedException(2, 8);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementDueDateToAllowNotDefined_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "data de vencimento nao definida";
        var ex = new MeasurementDueDateToAllowNotDefinedException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementDueDateToAllowNotDefined_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementDueDateToAllowNotDefinedException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementLineNotAssignedToApportionmentLineException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementLineNotAssignedToApportionmentLine_DeveTerMensagemPadrao()
    {
        // A parameterless constructor, like the sum-zero case. The base-exception default would
        // satisfy this assertion too.
        var ex = new MeasurementLineNotAssignedToApportionmentLineException();
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementLineNotAssignedToApportionmentLine_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "linha nao atribuida";
        var ex = new MeasurementLineNotAssignedToApportionmentLineException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementLineNotAssignedToApportionmentLine_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementLineNotAssignedToApportionmentLineException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementLineNotFoundOnApportionmentLineException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementLineNotFoundOnApportionmentLine_DeveTerMensagemComIdsDeLinhas()
    {
        // Both arguments are line numbers, 10 and 20. The message content is not inspected beyond
        // being non-empty.
        var ex = new MeasurementLineNotFoundOnApportionmentLineException(10, 20);
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementLineNotFoundOnApportionmentLine_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "linha da medicao nao encontrada";
        var ex = new MeasurementLineNotFoundOnApportionmentLineException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementLineNotFoundOnApportionmentLine_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementLineNotFoundOnApportionmentLineException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementLineObjNotFoundOnMsrAppException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementLineObjNotFoundOnMsrApp_DeveTerMensagemPadrao()
    {
        // This class and the next one have similar names, and each has its own parameterless
        // constructor. Each test checks only its own class, so their default texts may differ or
        // match.
        var ex = new MeasurementLineObjNotFoundOnMsrAppException();
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementLineObjNotFoundOnMsrApp_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "codigo da linha nao informado";
        var ex = new MeasurementLineObjNotFoundOnMsrAppException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementLineObjNotFoundOnMsrApp_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementLineObjNotFoundOnMsrAppException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementLineObjNotFoundOnMsrAppLineException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementLineObjNotFoundOnMsrAppLine_DeveTerMensagemPadrao()
    {
        // This is the line-level counterpart of the class above. Its custom-message test below
        // uses a different text, and that text must come back unchanged.
        var ex = new MeasurementLineObjNotFoundOnMsrAppLineException();
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementLineObjNotFoundOnMsrAppLine_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "codigo da linha nao informado para agrupado";
        var ex = new MeasurementLineObjNotFoundOnMsrAppLineException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementLineObjNotFoundOnMsrAppLine_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementLineObjNotFoundOnMsrAppLineException("mensagem", inner);
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }

    // ══════════════════════════════════════════════════════════════════════
    // MeasurementNotAssignedToApportionmentException
    // ══════════════════════════════════════════════════════════════════════

    [Test]
    public void MeasurementNotAssignedToApportionment_DeveTerMensagemPadrao()
    {
        // This is the last parameterless-default case. As in the others, any non-empty message
        // passes.
        var ex = new MeasurementNotAssignedToApportionmentException();
        Assert.That(ex.Message, Is.Not.Null.And.Not.Empty);
    }

    [Test]
    public void MeasurementNotAssignedToApportionment_DeveAceitarMensagemCustomizada()
    {
        const string mensagem = "medicao nao atribuida";
        var ex = new MeasurementNotAssignedToApportionmentException(mensagem);
        Assert.That(ex.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void MeasurementNotAssignedToApportionment_DeveAceitarMensagemEInnerException()
    {
        var inner = new Exception("causa");
        var ex = new MeasurementNotAssignedToApportionmentException("mensagem", inner);
        // Together with the other inner-exception tests, this requires every class in this fixture
        // to expose a (string, Exception) constructor that stores the given cause by reference.
        Assert.That(ex.InnerException, Is.EqualTo(inner));
    }
}
