/*
 * Checks that the beneficiary distribution repository, asked about a provider contract's first
 * line under the Withdraw provision type, returns one row per unit the contract holds, each with
 * that unit's owner. Everything is built inside one transaction that is never completed, so the
 * classification, contract, undertaking and unit rows all roll back. Rows the services do not add
 * are written as raw SQL through Execute. SetProductsUnavailable runs before the query, in the
 * approval's place.
 */
using System.Data;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using ContractOne.DependencyInjection;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// Provisão Para Beneficiários splits a provider contract's line by the owners of the units it holds once the
/// approval has marked them, under product status control, unavailable (the split asked for available units).
/// </summary>
[TestFixture, NonParallelizable]
public class BeneficiaryProvisionSplitJobTests
{
    [Test]
    public void The_units_an_approved_contract_holds_are_split_by_owner()
    {
        // Every test here runs the program's start before it opens the transaction or resolves any
        // service.
        ProgramStart.Start(out _);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
        {
            var classification = DatabaseJobsTests.AddClassification();
            // The classification is switched to Withdraw and saved before the contract is built on
            // it, and the filter below asks for the same type.
            classification.ClassificationProvisionTypeEnum = ClassificationProvisionTypeEnum.Withdraw;
            classification.Update();
            var contract = DatabaseJobsTests.NewContract(classification);
            AppContractOneKernel.Resolve<IContractService>(this).Add(contract);
            // an undertaking under product status control, two units with an owner and a beneficiary each, held by the contract
            Execute(@"INSERT INTO ""IV_C1_Undertaking"" (""Id"", ""Code"", ""Name"", ""Status"", ""ProductStatusControl"") VALUES ({0}, 'U43T', 'Empreendimento 43', 1, 1)", Undertaking);
            // The link row reuses the undertaking's id as its own Id, so {0} appears twice. It
            // gives the contract a 100 percent share of the undertaking.
            Execute(@"INSERT INTO ""IV_C1_ContractUndertaking"" (""Id"", ""ContractId"", ""UndertakingId"", ""UndertakingCode"", ""DistributionPrct"") VALUES ({0}, {1}, {0}, 'U43T', 100)", Undertaking, contract.Id);
            // There are two units, with ids 943201 and 943202, and each is coded by its owner's
            // card code, so the expected pairs are (F0001, F0001) and (F0002, F0002).
            foreach (var (id, owner) in new[] { (Undertaking, "F0001"), (Undertaking + 1, "F0002") })
            {
                Execute(@"INSERT INTO ""IV_C1_UndertakingProduct"" (""Id"", ""UndertakingId"", ""Code"", ""Name"", ""Postable"", ""Status"", ""Weight"") VALUES ({0}, {1}, {2}, 'Unidade', 1, 1, 50)", id, Undertaking, owner);
                // The period, owner, beneficiary and contract-product rows all reuse the unit's
                // id, so product, period, owner and beneficiary link through equal ids.
                Execute(@"INSERT INTO ""IV_C1_UndertakingProductPeriod"" (""Id"", ""ProductId"", ""Status"") VALUES ({0}, {0}, 1)", id);
                Execute(@"INSERT INTO ""IV_C1_UndertakingProductOwner"" (""Id"", ""UndertakingProductPeriodId"", ""CardCode"", ""PercentageParticipationProduct"", ""PercentageParticipationRent"") VALUES ({0}, {0}, {1}, 100, 100)", id, owner);
                Execute(@"INSERT INTO ""IV_C1_UndertakingProductBeneficiary"" (""Id"", ""UndertakingProductOwnerId"", ""CardCode"", ""PercentageParticipationRent"") VALUES ({0}, {0}, {1}, 100)", id, owner);
                // The unit is tied to the contract through the undertaking link, whose id equals
                // the undertaking's, with the owner's code as ProductUnitCode.
                Execute(@"INSERT INTO ""IV_C1_ContractProduct"" (""Id"", ""ContractUndertakingId"", ""UndertakingId"", ""ContractId"", ""ProductUnitId"", ""ProductUnitCode"") VALUES ({0}, {1}, {1}, {2}, {0}, {3})", id, Undertaking, contract.Id, owner);
            }
            // Company source 1 is inserted only when no row with Id 1 exists, so an existing row
            // is kept. The filter names the same company database.
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyDb"", ""BusinessPlaceId"") SELECT 1, {0}, 1 FROM DUMMY WHERE NOT EXISTS (SELECT 1 FROM ""IV_C1_CompanySource"" WHERE ""Id"" = 1)", "SBO_TEST_DEMO");
            // the approval's step (ApprovalContractService.SetLineToApproved / SetDocToApproved)
            DBContractOne.GetByKey<Contract>(contract.Id).SetProductsUnavailable();

            // The filter uses the contract's first line, the only line NewContract creates.
            var split = AppContractOneKernel.Resolve<IBeneficiaryProvisionDistributionRepository>(this).GetDistributions(new BeneficiaryProvisionDistributionFilter
            {
                ContractId = contract.Id, ContractLineId = contract.Lines[0].Id, CompanyDb = "SBO_TEST_DEMO",
                ClassificationProvisionTypeEnum = ClassificationProvisionTypeEnum.Withdraw
            });

            // each unit's code is its owner's
            Assert.That(split.Select(d => (d.ProductCode, d.OwnerCode)).OrderBy(d => d.ProductCode), Is.EqualTo(new[] { ("F0001", "F0001"), ("F0002", "F0002") }));
        }
    }

    /// <summary>
    /// This is the base id for the undertaking and its units. The units take this value and the
    /// next one.
    /// </summary>
    private const int Undertaking = 943201;

    /// <summary>Runs the statement with {n} standing for the n-th value, passed as a parameter.</summary>
    private static void Execute(string sql, params object[] values) => Connection.Instance.SqlServerExecute(
        string.Format(sql, values.Select((v, i) => (object)SqlDialectFactory.Generator.ParameterMarker(i)).ToArray()),
        values.Select((v, i) => new TableAdapterField("p" + i, null, v is string ? DbType.String : DbType.Int32)
        { Value = v, ParameterName = SqlDialectFactory.Generator.ParameterName(i) }).ToList());
}
