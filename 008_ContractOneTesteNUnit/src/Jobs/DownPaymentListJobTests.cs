using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DependencyInjection;
using NUnit.Framework;
using Obberel.DI;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// A measurement's down payments of its partner list a down payment issued in local currency with its paid sum (the
/// foreign-currency paid sum was taken, zero, while its total was the local one).
/// </summary>
[TestFixture, NonParallelizable]
public class DownPaymentListJobTests
{
    [Test]
    public void A_local_currency_down_payment_is_listed_with_its_paid_sum()
    {
        ProgramStart.Start(out _);
        // left uncompleted: everything rolls back
        using (TransManager.GetTrans())
        {
            var contract = MeasurementGeneratorLookupJobTests.NewByValueContract();
            AppContractOneKernel.Resolve<IContractService>(this).Add(contract);
            // the company the contract names, and the partner's down payment as the ERP holds it once paid: closed, nothing drawn
            Connection.Instance.SqlServerExecute($@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyDb"", ""BusinessPlaceId"") SELECT 1, 'SBO_TEST_DEMO', 1 FROM DUMMY WHERE NOT EXISTS (SELECT 1 FROM ""IV_C1_CompanySource"" WHERE ""Id"" = 1)");
            Connection.Instance.SqlServerExecute(@"INSERT INTO ""ODPO"" (""DocEntry"", ""DocNum"", ""CardCode"", ""DocStatus"", ""DocCur"", ""DocTotal"", ""DocTotalFC"", ""PaidSum"", ""PaidSumFc"", ""DpmAppl"", ""BPLId"") VALUES (990721, 990721, 'F0001', 'C', 'R$', 150, 0, 150, 0, 0, 1)");
            var measurement = DBContractOne.CreateObject<Measurement>();
            measurement.ContractId = contract.Id;
            measurement.CardCode = contract.CardCode;
            measurement.CompanyId = contract.CompanyId;
            measurement.ContractTypeEnum = contract.ContractTypeEnum;

            var listed = AppContractOneKernel.Resolve<IContractDownPaymentService>(this).GetDownPayments(false, measurement);

            Assert.That(listed.Where(d => d.DocEntry == 990721).Select(d => d.PaidSum), Is.EqualTo(new[] { 150m }));
        }
    }
}
