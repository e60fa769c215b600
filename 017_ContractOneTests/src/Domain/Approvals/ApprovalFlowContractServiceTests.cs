using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Business.Approvals.ApprovalFlowServices;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Services.Approvals.Documents;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Approvals;

[TestFixture]
public class ApprovalFlowContractServiceTests
{
    [Test]
    public void Approve_FechaALinha_QuandoOSegundoFluxoDaSequenciaForOUltimoAprovado()
    {
        var mocks = new Dictionary<Type, Mock>();
        var ctor = typeof(ApprovalFlowContractService).GetConstructors().Single();
        var sut = (ApprovalFlowContractService)ctor.Invoke(ctor.GetParameters().Select(p =>
        {
            var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(p.ParameterType));
            mocks[p.ParameterType] = mock;
            return mock.Object;
        }).ToArray());
        var flows = (Mock<IApprovalFlowRepository>)mocks[typeof(IApprovalFlowRepository)];
        var connection = (Mock<IConnectionControl>)mocks[typeof(IConnectionControl)];
        var contractApproval = (Mock<IApprovalContractService>)mocks[typeof(IApprovalContractService)];

        // Sequence 1 has two flows: the first already approved, the second approved now.
        flows.Setup(r => r.GetByParams(9, 0, ApprovalPlaceEnum.Contract)).Returns(() => new List<ApprovalFlow>
        {
            new() { Id = 1, DocId = 9, SeqId = 1, PlaceEnum = ApprovalPlaceEnum.Contract, StatusEnum = ApprovalFlowStatusEnum.Approve },
            new() { Id = 2, DocId = 9, SeqId = 1, PlaceEnum = ApprovalPlaceEnum.Contract, StatusEnum = ApprovalFlowStatusEnum.Pending },
        });
        // GetByFlowId returns a fresh Pending flow for any request, so the flow being approved
        // always reads as still open.
        flows.Setup(r => r.GetByFlowId(It.IsAny<ApprovalFlow>())).Returns(new ApprovalFlow { StatusEnum = ApprovalFlowStatusEnum.Pending });
        // With no earlier sequence pending, nothing ahead of sequence 1 holds the approval back.
        flows.Setup(r => r.GetPreviousSequencePending(It.IsAny<List<ApprovalFlow>>())).Returns(new List<ApprovalFlow>());
        ((Mock<IApprovalUserRepository>)mocks[typeof(IApprovalUserRepository)]).Setup(r => r.GetByParams(It.IsAny<int>(), "ana")).Returns(new ApprovalUser());
        connection.Setup(c => c.StartTrans(It.IsAny<string>())).Returns(connection.Object);

        // The flow passed in carries only ids and place; its status is read through the
        // repository.
        sut.Approve(new List<ApprovalFlow> { new() { Id = 2, DocId = 9, SeqId = 1, PlaceEnum = ApprovalPlaceEnum.Contract } }, "ana", "ok");

        // Times.Once fails both when the line is left open and when it is closed more than once.
        contractApproval.Verify(s => s.SetLineToApproved(9, 0, It.IsAny<decimal>(), "ana", "ok", It.IsAny<ContractOne.Domain.Contracts.Contract>(), It.IsAny<ContractOne.Domain.Settings.Setting>()), Times.Once);
    }
}
