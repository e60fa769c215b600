/*
 * Approving one flow of a measurement's approval sequence must leave the next sequence waiting
 * while another flow of the same sequence is still pending. The service is built by reflection,
 * with one Moq mock per constructor parameter. The measurement approval mock's Place is set to
 * Measurement, the same place every flow here uses.
 */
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
public class ApprovalFlowMeasurementServiceTests
{
    [Test]
    public void Approve_MantemASequenciaSeguinteEmEspera_QuandoOutroFluxoDaSequenciaAindaEstiverPendente()
    {
        var mocks = new Dictionary<Type, Mock>();
        var ctor = typeof(ApprovalFlowMeasurementService).GetConstructors().Single();
        var sut = (ApprovalFlowMeasurementService)ctor.Invoke(ctor.GetParameters().Select(p =>
        {
            var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(p.ParameterType));
            mocks[p.ParameterType] = mock;
            return mock.Object;
        }).ToArray());
        var flows = (Mock<IApprovalFlowRepository>)mocks[typeof(IApprovalFlowRepository)];
        var connection = (Mock<IConnectionControl>)mocks[typeof(IConnectionControl)];
        var place = ApprovalPlaceEnum.Measurement;
        // The sequence 2 flow starts as PengingSeq. Both repository setups return this same
        // object, so any status the service sets on it shows in the assert.
        var next = new ApprovalFlow { Id = 3, DocId = 9, SeqId = 2, PlaceEnum = place, StatusEnum = ApprovalFlowStatusEnum.PengingSeq };

        // Sequence 1 has two flows: the first is approved now, the second is still pending.
        flows.Setup(r => r.GetByParams(9, 0, place)).Returns(() => new List<ApprovalFlow>
        {
            new() { Id = 1, DocId = 9, SeqId = 1, PlaceEnum = place, StatusEnum = ApprovalFlowStatusEnum.Approve },
            new() { Id = 2, DocId = 9, SeqId = 1, PlaceEnum = place, StatusEnum = ApprovalFlowStatusEnum.Pending },
            next,
        });
        flows.Setup(r => r.GetByParams((int)place, 9, 0, ApprovalFlowStatusEnum.PengingSeq)).Returns(() => new List<ApprovalFlow> { next });
        flows.Setup(r => r.GetByFlowId(It.IsAny<ApprovalFlow>())).Returns(new ApprovalFlow { StatusEnum = ApprovalFlowStatusEnum.Pending });
        flows.Setup(r => r.GetPreviousSequencePending(It.IsAny<List<ApprovalFlow>>())).Returns(new List<ApprovalFlow>());
        ((Mock<IApprovalMeasurementService>)mocks[typeof(IApprovalMeasurementService)]).Setup(s => s.Place).Returns(place);
        ((Mock<IApprovalUserRepository>)mocks[typeof(IApprovalUserRepository)]).Setup(r => r.GetByParams(It.IsAny<int>(), "ana")).Returns(new ApprovalUser());
        connection.Setup(c => c.StartTrans(It.IsAny<string>())).Returns(connection.Object);

        // Only flow 1 is approved by this call; flow 2 stays Pending in every list the repository
        // returns.
        sut.Approve(new List<ApprovalFlow> { new() { Id = 1, DocId = 9, SeqId = 1, PlaceEnum = place } }, "ana", "ok");

        // The assert reads the shared next flow, so moving it on before sequence 1 is finished
        // fails the test.
        Assert.That(next.StatusEnum, Is.EqualTo(ApprovalFlowStatusEnum.PengingSeq));
    }
}
