/*
 * Pins that MeasurementHistPersistenceService, built with a null dependency, throws
 * NullReferenceException when SaveHist is given null.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements.Hists;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;

[TestFixture]
public class MeasurementHistPersistenceServiceTests
{
    [Test]
    public void SaveHist_DadosMinimos_LancaExcecao()
    {
        var sut = new MeasurementHistPersistenceService(null);

        Assert.Throws<System.NullReferenceException>(() => sut.SaveHist(null));
    }
}
