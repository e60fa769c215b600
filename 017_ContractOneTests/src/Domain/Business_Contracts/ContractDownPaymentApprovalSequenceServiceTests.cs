/*
 * Checks the refusal path of cancelling an advance's approval step: a step whose status is already
 * Canceled makes Cancel throw, and the message is the AdvanceAlreadyCancelled text filled with the
 * step's advance id.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Business_Contracts;
using ContractOne.Domain.Enums;
using Moq;

namespace ContractOne.Tests.Domain.Business_Contracts;

[TestFixture]
public class ContractDownPaymentApprovalSequenceServiceTests
{
    /// <summary>
    /// A step already cancelled is refused, naming its advance as already cancelled.
    /// </summary>
    [Test]
    public void Cancel_DeveRecusarComAdiantamentoJaCancelado_QuandoEtapaJaForCancelada()
    {
        // The repository mock has nothing set up, so the refusal can only come from the step's own
        // Canceled status.
        var sut = new ContractDownPaymentApprovalSequenceService(Mock.Of<IContractDownPaymentSequenceRepository>());
        var step = new ContractDownPaymentApprovalSequence { ContractDownPaymentId = 7, StatusEnum = ContractStatusEnum.Canceled };

        // NUnit's Assert.Throws matches the exact type, so a subclass of Exception thrown by
        // Cancel would fail this test.
        var ex = Assert.Throws<Exception>(() => sut.Cancel(step));

        // The advance id 7 is passed to the message as the string "7", so the expected text is
        // built the same way the service is expected to build it.
        Assert.That(ex!.Message, Is.EqualTo(MessageService.Message(MessageSystem.AdvanceAlreadyCancelled, "7")));
    }
}
