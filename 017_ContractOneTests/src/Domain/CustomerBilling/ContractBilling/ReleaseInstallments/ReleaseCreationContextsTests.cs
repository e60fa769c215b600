/*
 * Checks that ReleaseCreationContext and ReleaseDocumentCreationContext keep the exact objects
 * passed to their constructors, using Is.SameAs reference checks. It also checks that
 * HasMarketingDocument is true only when a marketing document was supplied.
 */
using System.Collections.Generic;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings.CompanySources;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class ReleaseCreationContextsTests
{
    /// <summary>
    /// Ids only give the entities distinct values; no assertion reads them.
    /// </summary>
    private const int MedicaoId = 17;
    private const int RateioId = 29;

    [Test]
    public void Construtor_DevePreservarDadosDaLiberacao_QuandoContextoForCriado()
    {
        // arrange
        var measurement = new Measurement { Id = MedicaoId };
        List<ReleaseDocumentCreationContext> documents = [];
        var credentials = new CompanySourceCredentialDto();

        // act
        var sut = new ReleaseCreationContext(measurement, documents, credentials);
        // The three properties are read into a tuple, and each one is then compared by reference
        // against the matching constructor argument.
        var result = (sut.Measurement, sut.ReleaseDocumentCreationContexts, sut.CompanySourceCredential);

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(result.Measurement, Is.SameAs(measurement));
            Assert.That(result.ReleaseDocumentCreationContexts, Is.SameAs(documents));
            Assert.That(result.CompanySourceCredential, Is.SameAs(credentials));
        });
    }

    [TestCase(true)]
    [TestCase(false)]
    public void HasMarketingDocument_DeveIndicarPresencaDoDocumento_QuandoContextoForCriado(bool withDocument)
    {
        // arrange
        var document = withDocument ? new Mock<IMarketingDocument>().Object : null;
        var apportionment = new MeasurementApportionment { Id = RateioId };

        // act
        var sut = new ReleaseDocumentCreationContext(document, apportionment);
        // When withDocument is false the document is null, so that case expects
        // HasMarketingDocument false and MarketingDocument to stay null.
        var result = sut.HasMarketingDocument;

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(result, Is.EqualTo(withDocument));
            Assert.That(sut.MarketingDocument, Is.SameAs(document));
            Assert.That(sut.MeasurementApportionment, Is.SameAs(apportionment));
        });
    }

    /// <summary>
    /// Uses the one-argument constructor, which receives only the apportionment, and expects it to
    /// leave no marketing document.
    /// </summary>
    [Test]
    public void HasMarketingDocument_DeveRetornarFalso_QuandoSomenteRateioForInformado()
    {
        // arrange
        var apportionment = new MeasurementApportionment { Id = RateioId };

        // act
        var sut = new ReleaseDocumentCreationContext(apportionment);
        var result = sut.HasMarketingDocument;

        // assert
        Assert.That(result, Is.False);
        Assert.That(sut.MeasurementApportionment, Is.SameAs(apportionment));
    }
}
