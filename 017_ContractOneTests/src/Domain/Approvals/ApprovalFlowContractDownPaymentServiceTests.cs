/*
 * Disapproving a down payment's approval flow must record the reason on the caller's pending
 * sequence. The service is built by reflection from its single public constructor. Each parameter
 * gets a fresh Moq mock, stored by type, so the test sets up only the repositories this path
 * reads; the other dependencies stay loose mocks that return defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Business.Approvals.ApprovalFlowServices;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Security.Settings;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Approvals;

[TestFixture]
public class ApprovalFlowContractDownPaymentServiceTests
{
    [Test]
    public void Disaprove_GuardaOMotivoNaSequencia_QuandoOUsuarioReprovaOAdiantamento()
    {
        var mocks = new Dictionary<Type, Mock>();
        var ctor = typeof(ApprovalFlowContractDownPaymentService).GetConstructors().Single();
        // Single throws if the service has more than one public constructor. The dictionary keeps
        // only the last mock made for a given parameter type.
        var sut = (ApprovalFlowContractDownPaymentService)ctor.Invoke(ctor.GetParameters().Select(p =>
        {
            var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(p.ParameterType));
            mocks[p.ParameterType] = mock;
            return mock.Object;
        }).ToArray());
        var users = (Mock<IApprovalUserRepository>)mocks[typeof(IApprovalUserRepository)];
        var sequences = (Mock<IContractDownPaymentSequenceRepository>)mocks[typeof(IContractDownPaymentSequenceRepository)];
        var downPayments = (Mock<IContractDownPaymentRepository>)mocks[typeof(IContractDownPaymentRepository)];
        var settings = (Mock<ISettingRepository>)mocks[typeof(ISettingRepository)];
        var connection = (Mock<IConnectionControl>)mocks[typeof(IConnectionControl)];
        // Sequence 11 is pending for the caller, and both pending queries for document 7 return
        // it, so the service finds it through either lookup.
        var pending = new ContractDownPaymentApprovalSequence { Id = 11, ApprovalSequenceId = 5, SeqId = 1, UserName = "ana" };

        users.Setup(r => r.GetApprovalUser(It.IsAny<ApprovalFlow>(), "ana")).Returns(new List<ApprovalUser>());
        settings.Setup(r => r.GetSetting()).Returns(new ContractOne.Domain.Settings.Setting());
        sequences.Setup(r => r.GetByDownPaymentUserIsPending(7, "ana")).Returns(new List<ContractDownPaymentApprovalSequence> { pending });
        sequences.Setup(r => r.GetByDownPaymentIsPending(7)).Returns(new List<ContractDownPaymentApprovalSequence> { pending });
        sequences.Setup(r => r.GetBySequenceId(11)).Returns(pending);
        downPayments.Setup(r => r.GetByKey(7)).Returns(new ContractDownPayment());
        // StartTrans returns the connection mock itself, so the service gets a non-null
        // transaction object.
        connection.Setup(c => c.StartTrans(It.IsAny<string>())).Returns(connection.Object);

        sut.Disaprove(new List<ApprovalFlow> { new() { Id = 7, DocId = 7, PlaceEnum = ApprovalPlaceEnum.DownPayment } }, "ana", "valor errado");

        // The check looks at the object passed to Update: sequence 11, Disapproved status and the
        // given reason.
        sequences.Verify(r => r.Update(It.Is<ContractDownPaymentApprovalSequence>(s =>
            s.Id == 11 && s.StatusId == (int)ContractStatusEnum.Disapproved && s.Reason == "valor errado")));
    }
}
