/*
 * Tests DocumentErrorContext, which holds a payload storage config, a billing, and a payload's
 * extension, file name and text. One case checks that the constructor exposes each argument
 * unchanged. The other checks value equality between with-expression copies.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Settings.Dtos;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

[TestFixture]
public class DocumentErrorContextTests
{
  [Test]
  public void Construtor_DeveExporValoresInformados_QuandoContextoForCriado()
  {
    var payloadStorageConfig = new PayloadStorageConfig(true, Path.GetTempPath(), true);
    var billing = new Billing { Id = 10 };

    var sut = new DocumentErrorContext(
      payloadStorageConfig,
      billing,
      "json",
      "oInvoices_20261005.json",
      "{ }");

    // SameAs shows the config and billing are kept by reference, not copied.
    Assert.That(sut.PayloadStorageConfig, Is.SameAs(payloadStorageConfig));
    Assert.That(sut.Billing, Is.SameAs(billing));
    Assert.That(sut.Extension, Is.EqualTo("json"));
    Assert.That(sut.FileName, Is.EqualTo("oInvoices_20261005.json"));
    Assert.That(sut.Payload, Is.EqualTo("{ }"));
  }

  [Test]
  public void Equals_DeveConsiderarIguais_QuandoContextosPossuiremOsMesmosValores()
  {
    var sut = new DocumentErrorContext(
      new PayloadStorageConfig(false, string.Empty, false),
      new Billing(),
      "xml",
      "arquivo.xml",
      "<BOM />");

    // An empty with-expression copies every member and shares the same config and billing
    // references, so equality here does not depend on how those two types compare.
    var resultado = sut with { };

    Assert.That(resultado, Is.EqualTo(sut));
    // Changing only FileName is enough to make the copies unequal.
    Assert.That(resultado, Is.Not.EqualTo(sut with { FileName = "outro.xml" }));
  }
}
