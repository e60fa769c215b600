/*
 * Checks that GenerateBillingAccounts bills nothing when the contract's only billable
 * apportionment belongs to a different measurement than the installment's. Only the installment
 * and apportionment services are mocked. The other constructor arguments are null, so reaching any
 * of them would throw and fail the test.
 */
using System.Collections.Generic;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Billings.AutomaticBillings;

[TestFixture]
public class GenerateBillingAccountsTests
{
    [Test]
    public async System.Threading.Tasks.Task GenerateBillingAccounts_NaoFatura_QuandoNenhumRateioDaMedicaoDaParcelaAguarda()
    {
        // The contract has an apportionment allowed for billing, but of another measurement: the
        // instalment has nothing to bill, so the response holds no entry and nothing is billed.
        var installments = new Mock<IInstallmentService>();
        // Installment 11 of contract 7, from measurement 5.
        installments.Setup(s => s.Get(11)).Returns(new Installment { Id = 11, ContractId = 7, MeasurementId = 5 });
        var apportionments = new Mock<IMeasurementApportionmentService>();
        // The apportionment for contract 7 is from measurement 6, not 5.
        apportionments.Setup(s => s.GetMrsAppByContractIdAndStatus(7))
            .Returns(new List<MeasurementApportionment> { new() { Id = 30, ContractId = 7, MeasurementId = 6 } });
        var service = new BillingInstallmentSimpleService(null, null, null, null, installments.Object, null, null, null, null,
            null, null, null, null, apportionments.Object, null, null, null);
        // Filled by the call with billed ids; it must stay empty.
        var billedIds = new List<int>();

        // Contract 7 and installment 11 match the mocked lookups.
        var response = await service.GenerateBillingAccounts(7, 11, null, true, billedIds);

        Assert.That(response.result, Is.Empty);
        Assert.That(billedIds, Is.Empty);
    }
}
