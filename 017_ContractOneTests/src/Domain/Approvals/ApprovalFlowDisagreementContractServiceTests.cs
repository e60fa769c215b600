/*
 * Disapproving two flows of one disagreement contract, on different document lines, must return
 * the line balance only once: AppendDisagreementContract must run a single time. The service is
 * built by reflection with one Moq mock per constructor parameter. The setups supply a pending
 * flow, an approval user, an empty setting, a disagreement with one line under contract 3, and no
 * stored line balances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Business.Approvals.ApprovalFlowServices;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Contracts;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;
using Setting = ContractOne.Domain.Settings.Setting;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Approvals;

[TestFixture]
public class ApprovalFlowDisagreementContractServiceTests
{
    [Test]
    public void Disaprove_DevolveOSaldoDaLinhaUmaVez_QuandoDoisFluxosDoMesmoDistratoForemReprovados()
    {
        var mocks = new Dictionary<Type, Mock>();
        var ctor = typeof(ApprovalFlowDisagreementContractService).GetConstructors().Single();
        var sut = (ApprovalFlowDisagreementContractService)ctor.Invoke(ctor.GetParameters().Select(p =>
        {
            var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(p.ParameterType));
            mocks[p.ParameterType] = mock;
            return mock.Object;
        }).ToArray());
        var flows = (Mock<IApprovalFlowRepository>)mocks[typeof(IApprovalFlowRepository)];
        var connection = (Mock<IConnectionControl>)mocks[typeof(IConnectionControl)];
        var balances = (Mock<IContractLineBalanceService>)mocks[typeof(IContractLineBalanceService)];

        // Every flow lookup returns a new Pending flow, so both flows pass as still open.
        flows.Setup(r => r.GetByFlowId(It.IsAny<ApprovalFlow>())).Returns(new ApprovalFlow { StatusEnum = ApprovalFlowStatusEnum.Pending });
        // An empty list for any parameter query means the repository reports no further flows for
        // the service to handle.
        flows.Setup(r => r.GetByParams(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<int>(), It.IsAny<ApprovalFlowStatusEnum>())).Returns(new List<ApprovalFlow>());
        ((Mock<IApprovalUserRepository>)mocks[typeof(IApprovalUserRepository)]).Setup(r => r.GetByParams(It.IsAny<int>(), "ana")).Returns(new ApprovalUser());
        ((Mock<ISettingRepository>)mocks[typeof(ISettingRepository)]).Setup(r => r.GetSetting()).Returns(new Setting());
        ((Mock<IDisagreementContractRepository>)mocks[typeof(IDisagreementContractRepository)]).Setup(r => r.GetListById(9))
            .Returns(() => new DisagreementContract { Id = 9, ContractId = 3, Lines = { new DisagreementContractLine() } });
        ((Mock<IContractService>)mocks[typeof(IContractService)]).Setup(s => s.GetByKey(3)).Returns(new Contract { Id = 3 });
        ((Mock<IContractLineBalanceRepository>)mocks[typeof(IContractLineBalanceRepository)]).Setup(r => r.GetContracLineBalances(3)).Returns(new List<ContractLineBalance>());
        connection.Setup(c => c.StartTrans(It.IsAny<string>())).Returns(connection.Object);

        sut.Disaprove(new List<ApprovalFlow>
        {
            new() { Id = 1, DocId = 9, DocLineId = 1, PlaceEnum = ApprovalPlaceEnum.DisagreementContract },
            new() { Id = 2, DocId = 9, DocLineId = 2, PlaceEnum = ApprovalPlaceEnum.DisagreementContract },
        }, "ana", "motivo");

        // Times.Once fails on a second append as well as on none.
        balances.Verify(s => s.AppendDisagreementContract(It.IsAny<DisagreementContractLine>()), Times.Once);
    }
}
