using System;
using ContractOne.DI.DistributionInvestors.StoredProcedures;
using NUnit.Framework;
using Obberel.DI;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// The account-balance procedure the investor-distribution calculation calls exists once the program has
/// started (its migration creates it) and answers the account's debits less credits dated in the reference month.
/// </summary>
[TestFixture, NonParallelizable]
public class DistributionAccountBalanceJobTests
{
    [Test]
    public void The_account_balance_of_the_reference_month_is_read_from_the_procedure()
    {
        ProgramStart.Start(out _);
        // left uncompleted: the journal entries roll back
        using (TransManager.GetTrans())
        {
            foreach (var (transId, date, debit, credit) in new[] { (990101, "2026-11-10", 1000m, 0m), (990102, "2026-11-20", 0m, 300m), (990103, "2026-12-05", 500m, 0m) })
            {
                Connection.Instance.SqlServerExecute($@"INSERT INTO ""OJDT"" (""TransId"", ""RefDate"") VALUES ({transId}, '{date}')");
                Connection.Instance.SqlServerExecute($@"INSERT INTO ""JDT1"" (""TransId"", ""Line_ID"", ""Account"", ""Debit"", ""Credit"") VALUES ({transId}, 0, 'ZZ-DESKB', {debit}, {credit})");
            }

            // as DistributionCalculationService.GetDistriValueByAccountBalance asks for it
            var balance = new GetDistributionAccountBalance
            {
                Account = "ZZ-DESKB", ContractId = 1, ContractLineId = 1, ContractLineDistribValueId = 1,
                DataStar = new DateTime(2026, 11, 1), DataEnd = new DateTime(2026, 11, 30)
            };
            balance.Execute();

            Assert.That(Convert.ToDecimal(balance.Result.Rows[0][0]), Is.EqualTo(700m));
        }
    }
}
