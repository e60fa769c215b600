using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Business_Approvals.ApprovalFlowServices;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Approvals.Documents;
using Moq;

namespace ContractOne.Tests.Domain.Business_Approvals.ApprovalFlowServices;

[TestFixture]
public class ApprovalFlowContractModificationServiceTests
{
    /// <summary>
    /// The pending check reads the level joined with the flow's own id: an already approved flow
    /// whose level does not approve lower sequences is refused, whatever the level of the flow
    /// whose id equals the document id.
    /// </summary>
    [Test]
    public void Disaprove_DeveRecusarFluxoJaAprovado_QuandoSeuNivelNaoAprovaSequenciasInferiores()
    {
        var flow = new ApprovalFlow { Id = 10, DocId = 20, StatusEnum = ApprovalFlowStatusEnum.Approve };
        var flowRepository = new Mock<IApprovalFlowRepository>();
        flowRepository.Setup(r => r.GetByFlowId(flow)).Returns(flow);
        var levelRepository = new Mock<IApprovalLevelRepository>();
        levelRepository.Setup(r => r.GetJoinedWithFlow(10)).Returns(new ApprovalLevel { ApproveLowerSequences = false });
        levelRepository.Setup(r => r.GetJoinedWithFlow(20)).Returns(new ApprovalLevel { ApproveLowerSequences = true });
        var sut = new ApprovalFlowContractModificationService(Mock.Of<IApprovalUserRepository>(), flowRepository.Object,
            levelRepository.Object, Mock.Of<IConnectionControl>(), Mock.Of<ISettingRepository>(),
            Mock.Of<IApprovalContractModificationService>(), Mock.Of<IApprovalDocumentService>());

        var ex = Assert.Throws<Exception>(() => sut.Disaprove(new List<ApprovalFlow> { flow }, "manager", "ok"));

        Assert.That(ex!.Message, Is.EqualTo(MessageService.Message(MessageSystem.NoPendingFlux, "20")));
    }
}
