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
/// The beneficiary provision lists the instalments of the active provider contracts its contract list offers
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
            var contract = DatabaseJobsTests.NewContract(DatabaseJobsTests.AddClassification());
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
