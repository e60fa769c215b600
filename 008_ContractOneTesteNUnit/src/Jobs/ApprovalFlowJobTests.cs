using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DependencyInjection;
using NUnit.Framework;
using Obberel.DI;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// The approval flow of the add-on and the web API, on the company database.
/// </summary>
[TestFixture, NonParallelizable]
public class ApprovalFlowJobTests
{
    /// <summary>A contract sent back to approval restarts at its lowest step with every flow of that step pending (only
    /// the first became pending, so the step's other approvers waited for ever and the contract never finished).</summary>
    [Test]
    public void A_contract_sent_back_to_approval_makes_every_flow_of_its_lowest_step_pending()
    {
        ProgramStart.Start(out _);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
        {
            var contract = MeasurementGeneratorLookupJobTests.NewByValueContract();
            AppContractOneKernel.Resolve<IContractService>(this).Add(contract);
            foreach (var seqId in new[] { 1, 1, 2 })
            {
                var flow = DBContractOne.CreateObject<ApprovalFlow>();
                flow.PlaceEnum = ApprovalPlaceEnum.Contract;
                flow.DocId = contract.Id;
                flow.DocLineId = 0;
                flow.SeqId = seqId;
                flow.StatusEnum = ApprovalFlowStatusEnum.CorrectionRequest;
                flow.Add();
            }

            var service = new ApprovalService(ApprovalPlaceEnum.Contract);
            service.ReSendToApproval(contract.Id, 0, "manager");

            Assert.That(service.GettAllFlowBys(contract.Id, 0).OrderBy(f => f.SeqId).Select(f => f.StatusEnum), Is.EqualTo(new[]
                { ApprovalFlowStatusEnum.Pending, ApprovalFlowStatusEnum.Pending, ApprovalFlowStatusEnum.PengingSeq }));
        }
    }

    /// <summary>A contract's next step waits while another flow of the approved flow's step is pending (the first
    /// approval of the step opened it).</summary>
    [Test]
    public void A_step_approved_by_one_of_its_two_flows_keeps_the_next_step_waiting()
    {
        ProgramStart.Start(out _);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
        {
            var contract = MeasurementGeneratorLookupJobTests.NewByValueContract();
            AppContractOneKernel.Resolve<IContractService>(this).Add(contract);
            var flows = new[] { 1, 1, 2 }.Select(seqId =>
            {
                var flow = DBContractOne.CreateObject<ApprovalFlow>();
                flow.PlaceEnum = ApprovalPlaceEnum.Contract;
                flow.DocId = contract.Id;
                flow.DocLineId = 0;
                flow.SeqId = seqId;
                flow.StatusEnum = seqId == 1 ? ApprovalFlowStatusEnum.Pending : ApprovalFlowStatusEnum.PengingSeq;
                flow.Add();
                return flow;
            }).ToList();

            var service = new ApprovalService(ApprovalPlaceEnum.Contract);
            service.Approve(new List<ApprovalFlow> { flows[0] }, "manager", "ok", false);

            Assert.That(service.GettAllFlowBys(contract.Id, 0).Single(f => f.SeqId == 2).StatusEnum, Is.EqualTo(ApprovalFlowStatusEnum.PengingSeq));
        }
    }

    /// <summary>A level is removed while a measurement waits on another level (the check counted pending measurements
    /// of every level).</summary>
    [Test]
    public void A_level_is_removed_while_a_measurement_waits_on_another_level()
    {
        ProgramStart.Start(out _);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
        {
            foreach (var sql in new[]
            {
                $@"INSERT INTO ""IV_C1_ApprovalSequence"" (""Id"", ""SeqId"", ""PlaceId"", ""Name"") VALUES (990301, 1, {(int)ApprovalPlaceEnum.Measurement}, 'Jobs')",
                $@"INSERT INTO ""IV_C1_Measurement"" (""Id"", ""ContractId"", ""StatusId"", ""DateAdd"", ""DiscPrcnt"") VALUES (990301, 990301, {(int)MeasurementStatusEnum.PendingApproved}, CURRENT_TIMESTAMP, 0)",
                @"INSERT INTO ""IV_C1_MeasurementApproval"" (""Id"", ""MeasurementId"", ""ApprovalSequenceId"") VALUES (990301, 990301, 990301)",
            })
                Connection.Instance.SqlServerExecute(sql);

            Assert.Throws<Exception>(() => ApprovalSequence.ValidRemoveMeasurementApproval(new ApprovalSequence { Id = 990301 }));
            Assert.DoesNotThrow(() => ApprovalSequence.ValidRemoveMeasurementApproval(new ApprovalSequence { Id = 990302 }));
        }
    }

    /// <summary>A place taken off a saved substitute and put back is saved again (the removed place stayed in the list,
    /// so putting it back neither restored nor added it).</summary>
    [Test]
    public void A_place_taken_off_a_substitute_and_put_back_is_saved()
    {
        ProgramStart.Start(out _);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
        {
            var substitute = DBContractOne.CreateObject<ApprovalSubstitute>();
            substitute.UserApprovalCode = "manager";
            substitute.UserSubstituteCode = "buyer";
            substitute.DateStart = substitute.DateEnd = DateTime.Today;
            var contract = new List<ApprovalPlace> { new ApprovalPlace { ID = ApprovalPlaceEnum.Contract } };
            substitute.AddOrRemoveAppSubstitutePlace(contract);
            substitute.Add();
            substitute.AddOrRemoveAppSubstitutePlace(new List<ApprovalPlace>());
            substitute.Update();

            substitute.AddOrRemoveAppSubstitutePlace(contract);
            substitute.Update();

            Assert.That(DBContractOne.GetAll<ApprovalSubstitutePlace>(new KeyValuePair<string, object>(
                ApprovalSubstitutePlace.FieldsName.ApprovalSubstituteId, substitute.Id)).Select(p => p.PlaceEnum), Is.EqualTo(new[] { ApprovalPlaceEnum.Contract }));
        }
    }
}
