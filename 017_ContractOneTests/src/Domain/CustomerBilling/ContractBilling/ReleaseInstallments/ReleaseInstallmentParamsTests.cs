/*
 * Checks that the nested ReleaseInstallmentParamsBuilder hands every value set through its fluent
 * setters to the object that Build returns. The date is compared by value. The setting,
 * calculation process and classification DTO must be the very instances that were passed in.
 */
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params;
using ContractOne.Domain.Settings;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class ReleaseInstallmentParamsTests
{
    [Test]
    ///<summary>
    ///Build_DevePreencherPropriedades_QuandoBuilderReceberValores
    ///</summary>
    public void Build_DevePreencherPropriedades_QuandoBuilderReceberValores()
    {
        var serverDate = new DateTime(2026, 4, 28);
        var setting = new Setting { UseTaxLogon = true };
        var billingCalculationProcess = new BillingCalculationProcess();
        var classificationDto = new ClassificationAllowFutureDeliveyInvoiceDTO();
        // Each Set call returns the builder, which lets the calls chain into Build.
        var builder = new ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder();

        var resultado = builder
            .SetServerDate(serverDate)
            .SetSetting(setting)
            .SetBillingCalculationProcess(billingCalculationProcess)
            .SetClassification(classificationDto)
            .Build();

        Assert.That(resultado.ServerDate, Is.EqualTo(serverDate));
        // Is.SameAs checks reference identity, so the builder must keep the passed object rather
        // than a copy.
        Assert.That(resultado.Setting, Is.SameAs(setting));
        Assert.That(resultado.BillingCalculationProcess, Is.SameAs(billingCalculationProcess));
        Assert.That(resultado.ClassificationDto, Is.SameAs(classificationDto));
    }
}
