/*
 * Checks that BillingInstallmentParamBuilder moves its calculation params, its flag for not
 * generating the SAP document, and its system currency onto the built instance.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments;

[TestFixture]
public class BillingInstallmentParamsTests
{
    // =========================================================================
    // Builder
    // =========================================================================

    [Test]
    public void Build_DevePreencherPropriedades_QuandoBuilderReceberValores()
    {
        // Arrange
        var billingCalcParams = new BillingCalcParams.BillingCalcParamsBuilder().Build();
        // The builder is chained, and each setter returns it until Build produces the result.
        var builder = new BillingInstallmentParams.BillingInstallmentParamBuilder();

        // Act
        var resultado = builder
            .SetBillingCalcParams(billingCalcParams)
            .SetNotGenerateDocSap(true)
            .SetSysCurrency("USD")
            .Build();

        // Assert
        Assert.That(resultado.BillingCalcParams, Is.SameAs(billingCalcParams));
        // The flag is set to true, which differs from a default bool, so a setter that stores
        // nothing would fail here.
        Assert.That(resultado.NotGenerateDocSap, Is.True);
        // The currency string is stored exactly as given, with no lookup or change of case.
        Assert.That(resultado.SysCurrency, Is.EqualTo("USD"));
    }
}
