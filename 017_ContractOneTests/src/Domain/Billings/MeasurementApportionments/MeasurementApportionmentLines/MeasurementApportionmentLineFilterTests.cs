/*
 * NUnit tests compile each expression returned by MeasurementApportionmentLineFilter and run it
 * against a single line whose field either equals or differs from the filter argument.
 */
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;

[TestFixture]
public class MeasurementApportionmentLineFilterTests {

    /// <summary>
    /// The filter is built with the fixed value 3, so Id 3 must match and Id 4 must not.
    /// </summary>
    [TestCase(3, true)]
    [TestCase(4, false)]
    public void Get_DeveFiltrarSomenteALinhaDoId_QuandoIdForInformado(int idDaLinha, bool esperado) {
        // Compile turns the expression tree into a delegate that can be called on a line object.
        var func = MeasurementApportionmentLineFilter.Get(3).Compile();

        var result = func(new MeasurementApportionmentLine {
            Id = idDaLinha
        });

        Assert.That(result, Is.EqualTo(esperado));
    }

    [TestCase(5, true)]
    [TestCase(6, false)]
    public void GetByMeasurementApportionmentId_DeveFiltrarSomenteLinhasDoRateio_QuandoCodigoDoRateioForInformado(int idDoRateio, bool esperado) {
        var func = MeasurementApportionmentLineFilter.GetByMeasurementApportionmentId(5).Compile();

        var result = func(new MeasurementApportionmentLine {
            MeasurementApportionmentId = idDoRateio
        });

        Assert.That(result, Is.EqualTo(esperado));
    }
}
