using System;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements.MeasurementAdjustments;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DependencyInjection;
using ContractOne.Infra.Measurements;
using NUnit.Framework;
using Obberel.DI;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// The measurement adjustment lists the approved supplier measurements of active contracts, the only ones
/// the adjustment accepts (it listed measurements of approved, not yet active, contracts).
/// </summary>
[TestFixture, NonParallelizable]
public class MeasurementAdjustmentListJobTests
{
    [Test]
    public void An_approved_measurement_of_an_active_contract_billed_for_another_total_is_listed()
    {
        ProgramStart.Start(out _);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
        {
            var contract = MeasurementGeneratorLookupJobTests.NewByValueContract();
            AppContractOneKernel.Resolve<IContractService>(this).Add(contract);
            var lineId = contract.Lines[0].Id;
            // the contract activated, its measurement of 150 approved with its purchase order (closed) and the ERP's
            // purchase invoice of that order for 140 (other jobs)
            foreach (var sql in new[]
            {
                $@"UPDATE ""{Contract.Definition.TableName}"" SET ""ContractStatusId"" = {(int)ContractStatusEnum.Active} WHERE ""Id"" = {contract.Id}",
                $@"INSERT INTO ""IV_C1_Measurement"" (""Id"", ""ContractId"", ""StatusId"", ""PurchaseOrderId"", ""DateAdd"", ""DiscPrcnt"") VALUES (990201, {contract.Id}, 4, 990201, CURRENT_TIMESTAMP, 0)",
                $@"INSERT INTO ""IV_C1_MeasurementLine"" (""Id"", ""MeasurementId"", ""ContractLineId"", ""BillingType"", ""MeasurementTotal"") VALUES (990201, 990201, {lineId}, {(int)BillingTypeEnum.Measurement}, 150)",
                @"INSERT INTO ""OPOR"" (""DocEntry"", ""DocStatus"", ""CANCELED"", ""CardCode"", ""DiscPrcnt"") VALUES (990201, 'C', 'N', 'F0001', 0)",
                $@"INSERT INTO ""POR1"" (""DocEntry"", ""LineNum"", ""TargetType"", ""U_ContractLineId"") VALUES (990201, 0, 18, {lineId})",
                @"INSERT INTO ""OPCH"" (""DocEntry"", ""DocStatus"", ""CANCELED"", ""CardCode"", ""DiscPrcnt"") VALUES (990202, 'O', 'N', 'F0001', 0)",
                @"INSERT INTO ""PCH1"" (""DocEntry"", ""LineNum"", ""BaseEntry"", ""BaseType"", ""BaseLine"", ""Quantity"", ""PriceBefDi"") VALUES (990202, 0, 990201, 22, 0, 1, 140)",
            })
                Connection.Instance.SqlServerExecute(sql);

            var listed = new MeasurementAdjustmentRepository().GetMeasurementsToAdjustment("SBO_TEST_DEMO",
                new MeasurementAdjustmentFilter(DateTime.Today.AddDays(-1), DateTime.Today), false);

            Assert.That(listed.Select(m => m.MeasurementId), Does.Contain(990201));
        }
    }
}
