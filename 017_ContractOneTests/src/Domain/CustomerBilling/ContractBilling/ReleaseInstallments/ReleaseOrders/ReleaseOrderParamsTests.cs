/*
 * Checks that the release-order params builder passes each value given to its setters through to
 * the built object. One test calls all nine setters, builds once, and then checks each property
 * against the value it was given.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

[TestFixture]
public class ReleaseOrderParamsTests
{
    [Test]
    public void Build_DevePreencherPropriedades_QuandoBuilderReceberValores()
    {
        var measurementApportionment = new MeasurementApportionment();
        var measurement = new Measurement();
        var contract = new Contract();
        var setting = new Setting();
        // These params come from their own builder with no setters called, so only the instance's
        // identity is checked, not its contents.
        IBillingCalcParams? billingCalcParams = new BillingCalcParams.BillingCalcParamsBuilder().Build();
        var serverDate = new DateTime(2026, 4, 28);
        var billingCalculationProcess = new BillingCalculationProcess();
        var classificationDto = new ClassificationAllowFutureDeliveyInvoiceDTO();

        // The setters are chained in one expression and Build comes last, after every value has
        // been set.
        IReleaseOrderParams resultado = new ReleaseOrderParams.ReleaseOrderParamsBuilder()
            .SetMsrApportionment(measurementApportionment)
            .SetMeasurement(measurement)
            .SetContract(contract)
            .SetSetting(setting)
            .SetBillingCalcParams(billingCalcParams)
            .SetBplId(12)
            .SetServerDate(serverDate)
            .SetBillingCalculationProcess(billingCalculationProcess)
            .SetClassification(classificationDto)
            .Build();

        // Is.SameAs requires the very same instance, so a builder that copied or wrapped these
        // objects would fail; the int and DateTime properties use Is.EqualTo instead.
        Assert.That(resultado.MsrApportionment, Is.SameAs(measurementApportionment));
        Assert.That(resultado.Measurement, Is.SameAs(measurement));
        Assert.That(resultado.Contract, Is.SameAs(contract));
        Assert.That(resultado.Setting, Is.SameAs(setting));
        Assert.That(resultado.BillingCalcParams, Is.SameAs(billingCalcParams));
        Assert.That(resultado.BplId, Is.EqualTo(12));
        Assert.That(resultado.ServerDate, Is.EqualTo(serverDate));
        Assert.That(resultado.BillingCalculationProcess, Is.SameAs(billingCalculationProcess));
        Assert.That(resultado.ClassificationDto, Is.SameAs(classificationDto));
    }
}
