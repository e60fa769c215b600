using System;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DependencyInjection;
using ContractOne.Infra.Measurements;
using NUnit.Framework;
using Obberel.DI;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// The measurement generator's look-up of a contract's line and its generation step agree on a line billed by
/// measurement and measured by value (the look-up asked for lines measured by quantity, which generation refuses).
/// </summary>
[TestFixture, NonParallelizable]
public class MeasurementGeneratorLookupJobTests
{
    [Test]
    public void The_generator_looks_up_the_line_measured_by_value_that_generation_accepts()
    {
        ProgramStart.Start(out _);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
        {
            var contract = NewByValueContract();
            AppContractOneKernel.Resolve<IContractService>(this).Add(contract);

            var found = new MeasurementImportRepository().GetContractLineViewModel(contract.Id, "SRV001");

            Assert.That(found?.ContractLineId, Is.EqualTo(contract.Lines[0].Id));
            var generation = AppContractOneKernel.Resolve<IMeasurementImportService>(this);
            var row = new MeasurementImportXmlViewModel { ContractId = contract.Id, ContractLineId = found.ContractLineId, Value = 150m };
            Assert.DoesNotThrow(() => generation.ValidContractAndLines(contract, DBContractOne.GetByKey<ContractLine>(found.ContractLineId), row));
        }
    }

    /// <summary>A provider contract (not yet added) of one SRV001 line billed by measurement and measured by value.</summary>
    internal static Contract NewByValueContract()
    {
        var classification = DBContractOne.CreateObject<Classification>();
        classification.Name = "Jobs";
        classification.TypeEnum = ClassificationTypeEnum.Buy;
        classification.Add();
        var contract = DBContractOne.CreateObject<Contract>();
        contract.CardCode = "F0001";
        contract.CardName = "Fornecedor";
        contract.ContractTypeEnum = ContractTypeEnum.Provider;
        contract.ClassificationId = classification.Id;
        contract.AlternateNumber = "JOBS-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        contract.Currency = "R$";
        contract.DateStart = DateTime.Today;
        contract.DateEnd = DateTime.Today.AddMonths(12);
        contract.DateConclusion = DateTime.Today.AddMonths(12);
        contract.GroupNum = 1;
        contract.CompanyId = 1;
        contract.Lines.Add(new ContractLine
        {
            ItemCode = "SRV001", ItemName = "Servico", Quantity = 10, PriceUnit = 100m, MeasureUnitId = "UN", UsageId = 12,
            MeasurementByEnum = MeasurementByEnum.ByValue, BillingTypeEnum = BillingTypeEnum.Measurement,
            RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence, DueDateBase = DateTime.Today
        });
        return contract;
    }
}
