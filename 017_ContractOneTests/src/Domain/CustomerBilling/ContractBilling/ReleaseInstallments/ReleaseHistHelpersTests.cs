/*
 * Checks that SaveMeasurementApportionmentHistContext keeps the apportionment Id, document entry
 * and error message exactly as given, while turning null or empty file data into empty strings.
 * Each TestCase feeds one of the two blank inputs into the same constructor call and checks every
 * field of the result.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements.Hists;
using ContractOne.Domain.Billings.MeasurementApportionments;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class ReleaseHistHelpersTests
{
    private const int ListaVazia = 0;
    private const int MedicaoId = 31;
    private const int PrimeiroDocumentoId = 1;
    private const int QuantidadeDocumentoUnico = 1;
    private const int QuantidadeDocumentos = 3;
    private const int QuantidadeRateios = 2;
    private const int DocumentoSapId = 51;

    ///<summary>
    ///SaveMeasurementApportionmentHistContext_DeveNormalizarDadosDoArquivo_QuandoValoresForemNulosOuVazios
    ///</summary>
    [TestCase(null)]
    [TestCase("")]
    public void SaveMeasurementApportionmentHistContext_DeveNormalizarDadosDoArquivo_QuandoValoresForemNulosOuVazios(string fileValue)
    {
        // The same fileValue goes into all three file arguments, so the test holds however the
        // constructor maps them onto Extension, PayloadPath and FileName.
        var result = new SaveMeasurementApportionmentHistContext(
            PrimeiroDocumentoId,
            DocumentoSapId,
            fileValue,
            fileValue,
            fileValue,
            "Falha ao liberar documento");

        // Assert.Multiple runs every check and reports all failures together, so one wrong field
        // does not hide the others.
        Assert.Multiple(() =>
        {
            Assert.That(result.MeasurementApportionmentId, Is.EqualTo(PrimeiroDocumentoId));
            Assert.That(result.DocEntry, Is.EqualTo(DocumentoSapId));
            Assert.That(result.MessageError, Is.EqualTo("Falha ao liberar documento"));
            // Is.Empty passes only for a zero-length string, so in the null case a null carried
            // through unchanged would fail here.
            Assert.That(result.Extension, Is.Empty);
            Assert.That(result.PayloadPath, Is.Empty);
            Assert.That(result.FileName, Is.Empty);
        });
    }

}
