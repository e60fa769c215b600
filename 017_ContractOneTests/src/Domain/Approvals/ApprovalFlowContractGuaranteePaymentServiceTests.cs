/*
 * Two paths through the guarantee payment approval service, each built by reflection from its
 * single public constructor with a fresh Moq mock per parameter, stored by type for setup. Approve
 * covers a caller acting through an approval code that maps to the sequence's owner and must leave
 * the payment Approved. Disaprove must store the reason on the pending sequence with Disapproved
 * status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Business.Approvals.ApprovalFlowServices;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts.ContractGuaranteePayments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Security.Settings;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Approvals;

[TestFixture]
public class ApprovalFlowContractGuaranteePaymentServiceTests
{
    [Test]
    public void Approve_AprovaOPagamento_QuandoOUsuarioAprovaPeloCodigoDeAprovacaoDoPagamentoDeGarantia()
    {
        var mocks = new Dictionary<Type, Mock>();
        var ctor = typeof(ApprovalFlowContractGuaranteePaymentService).GetConstructors().Single();
        var sut = (ApprovalFlowContractGuaranteePaymentService)ctor.Invoke(ctor.GetParameters().Select(p =>
        {
            // Each mock is made by closing Mock<> over the parameter type; mocks left without
            // setups return defaults.
            var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(p.ParameterType));
            mocks[p.ParameterType] = mock;
            return mock.Object;
        }).ToArray());
        var users = (Mock<IApprovalUserRepository>)mocks[typeof(IApprovalUserRepository)];
        var sequences = (Mock<IContractGuaranteePaymentSequenceRepository>)mocks[typeof(IContractGuaranteePaymentSequenceRepository)];
        var payments = (Mock<IContractGuaranteePaymentRepository>)mocks[typeof(IContractGuaranteePaymentRepository)];
        var connection = (Mock<IConnectionControl>)mocks[typeof(IConnectionControl)];
        // The pending sequence belongs to a user other than the one who calls Approve, and only
        // the approval code lookup links the two.
        var pending = new ContractGuaranteePaymentApprovalSequence { Id = 11, ApprovalSequenceId = 5, SeqId = 1, UserName = "chefe" };
        var payment = new ContractGuaranteePayment();

        // "ana" acts for "chefe" through her guarantee-payment approval code.
        users.Setup(r => r.GetApprovalUser(It.IsAny<ApprovalFlow>(), "ana")).Returns(new List<ApprovalUser>());
        // This maps the caller's guarantee payment approval code to the sequence owner, which the
        // test relies on to let the caller act on that user's sequence.
        users.Setup(r => r.GetUserApprovalCode(ApprovalPlaceEnum.GuaranteePayment, "ana")).Returns("chefe");
        // Both pending queries return this one sequence, so it is the only pending step left for
        // payment 7.
        sequences.Setup(r => r.GetByGuaranteePaymentUserIsPending(7)).Returns(new List<ContractGuaranteePaymentApprovalSequence> { pending });
        sequences.Setup(r => r.GetGuaranteePaymentSequencePendings(7)).Returns(new List<ContractGuaranteePaymentApprovalSequence> { pending });
        sequences.Setup(r => r.GetBySequenceId(11)).Returns(pending);
        // The same payment object is returned on every lookup, so the status the service sets on
        // it can be read after the call.
        payments.Setup(r => r.GetByKey(7)).Returns(payment);
        connection.Setup(c => c.StartTrans(It.IsAny<string>())).Returns(connection.Object);

        sut.Approve(new List<ApprovalFlow> { new() { Id = 7, DocId = 7, PlaceEnum = ApprovalPlaceEnum.GuaranteePayment } }, "ana", "ok");

        Assert.That(payment.StatusId, Is.EqualTo((int)ContractStatusEnum.Approved));
    }

    [Test]
    public void Disaprove_GuardaOMotivoNaSequencia_QuandoOUsuarioReprovaOPagamento()
    {
        var mocks = new Dictionary<Type, Mock>();
        var ctor = typeof(ApprovalFlowContractGuaranteePaymentService).GetConstructors().Single();
        var sut = (ApprovalFlowContractGuaranteePaymentService)ctor.Invoke(ctor.GetParameters().Select(p =>
        {
            var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(p.ParameterType));
            mocks[p.ParameterType] = mock;
            return mock.Object;
        }).ToArray());
        var users = (Mock<IApprovalUserRepository>)mocks[typeof(IApprovalUserRepository)];
        var sequences = (Mock<IContractGuaranteePaymentSequenceRepository>)mocks[typeof(IContractGuaranteePaymentSequenceRepository)];
        var payments = (Mock<IContractGuaranteePaymentRepository>)mocks[typeof(IContractGuaranteePaymentRepository)];
        var settings = (Mock<ISettingRepository>)mocks[typeof(ISettingRepository)];
        var connection = (Mock<IConnectionControl>)mocks[typeof(IConnectionControl)];
        // Here the sequence owner is the caller, so no approval code lookup is set up.
        var pending = new ContractGuaranteePaymentApprovalSequence { Id = 11, ApprovalSequenceId = 5, SeqId = 1, UserName = "ana" };

        users.Setup(r => r.GetApprovalUser(It.IsAny<ApprovalFlow>(), "ana")).Returns(new List<ApprovalUser>());
        // GetSetting returns an empty Setting, which gives the disapprove path a setting object
        // rather than a default.
        settings.Setup(r => r.GetSetting()).Returns(new ContractOne.Domain.Settings.Setting());
        sequences.Setup(r => r.GetByGuaranteePaymentUserIsPending(7)).Returns(new List<ContractGuaranteePaymentApprovalSequence> { pending });
        sequences.Setup(r => r.GetBySequenceId(11)).Returns(pending);
        payments.Setup(r => r.GetByKey(7)).Returns(new ContractGuaranteePayment());
        connection.Setup(c => c.StartTrans(It.IsAny<string>())).Returns(connection.Object);

        sut.Disaprove(new List<ApprovalFlow> { new() { Id = 7, DocId = 7, PlaceEnum = ApprovalPlaceEnum.GuaranteePayment } }, "ana", "valor errado");

        // The check looks at the object passed to Update, not the local one: sequence 11,
        // Disapproved status and the given reason.
        sequences.Verify(r => r.Update(It.Is<ContractGuaranteePaymentApprovalSequence>(s =>
            s.Id == 11 && s.StatusId == (int)ContractStatusEnum.Disapproved && s.Reason == "valor errado")));
    }
}
