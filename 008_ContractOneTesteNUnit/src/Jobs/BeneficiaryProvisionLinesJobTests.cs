using System;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DependencyInjection;
using ContractOne.Infra.Provisions;
using NUnit.Framework;
using Obberel.DI;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// Issue 33: the beneficiary provision lists the instalments of the active provider contracts its contract list offers
/// (its instalment query asked for approved customer contracts).
/// </summary>
[TestFixture, NonParallelizable]
public class BeneficiaryProvisionLinesJobTests
{
    [Test]
    public void The_instalments_of_an_active_provider_contract_are_listed_for_provision()
    {
        ProgramStart.Start(out _);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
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
            contract.DateStart = DateTime.Today.AddDays(1);
            contract.DateEnd = DateTime.Today.AddMonths(20);
            contract.DateConclusion = DateTime.Today.AddMonths(10);
            contract.GroupNum = 1;
            contract.CompanyId = 1;
            contract.Lines.Add(new ContractLine
            {
                ItemCode = "SRV001", ItemName = "Servico", Quantity = 2, PriceUnit = 10m, MeasureUnitId = "UN", UsageId = 12,
                MeasurementByEnum = MeasurementByEnum.ByValue, BillingTypeEnum = BillingTypeEnum.Installment,
                RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly, DueDateBase = DateTime.Today.AddMonths(1), InstallmentsTotal = 3
            });
            contract.Lines[0].RefreshInstallments();
            AppContractOneKernel.Resolve<IContractService>(this).Add(contract);
            // the contract approved, activated and its line released (other jobs), and the company the contract names
            Connection.Instance.SqlServerExecute($@"UPDATE ""{Contract.Definition.TableName}"" SET ""ContractStatusId"" = {(int)ContractStatusEnum.Active} WHERE ""Id"" = {contract.Id}");
            Connection.Instance.SqlServerExecute($@"UPDATE ""{ContractLine.Definition.TableName}"" SET ""Liberated"" = 1 WHERE ""ContractId"" = {contract.Id}");
            Connection.Instance.SqlServerExecute($@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyDb"", ""BusinessPlaceId"") SELECT 1, 'SBO_TEST_DEMO', 1 FROM DUMMY WHERE NOT EXISTS (SELECT 1 FROM ""IV_C1_CompanySource"" WHERE ""Id"" = 1)");

            var listed = new InstallmentProvisionRepository().GetInstallmentProvisions(new ProvisionFilter
            {
                CompanyDb = "SBO_TEST_DEMO", ContractId = contract.Id, DateType = Installment.FieldsName.DueDate
            });

            Assert.That(listed.Select(i => i.Sequence), Is.EqualTo(new[] { 1, 2, 3 }));
        }
    }
}
