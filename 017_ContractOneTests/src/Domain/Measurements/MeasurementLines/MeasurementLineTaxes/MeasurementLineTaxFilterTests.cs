/*
 * These tests exercise the tax filter's line-id predicate by compiling the expression it returns
 * and running it over an in-memory list. They cover both a mixed list and a list with no match.
 */
using NUnit.Framework;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;

[TestFixture]
public class MeasurementLineTaxFilterTests
{
    [Test]
    public void GetbyMeasurementLineId_DeveFiltrarApenasImpostosDaLinha_QuandoAplicadoAUmaLista()
    {
        var items = new List<MeasurementLineTax>
        {
            new MeasurementLineTax { Id = 1, MeasurementLineId = 10 },
            new MeasurementLineTax { Id = 2, MeasurementLineId = 20 },
            new MeasurementLineTax { Id = 3, MeasurementLineId = 10 }
        };
        // Compile turns the returned expression into a delegate so LINQ to Objects can apply it.
        // Where keeps source order, so the taxes with Id 1 and 3 come back as { 1, 3 }.
        var predicate = MeasurementLineTaxFilter.GetbyMeasurementLineId(10).Compile();
        var result = items.Where(predicate).Select(c => c.Id).ToArray();
        Assert.That(result, Is.EqualTo(new[] { 1, 3 }));
    }

    [Test]
    public void GetbyMeasurementLineId_DeveRetornarListaVazia_QuandoNenhumImpostoForDaLinha()
    {
        var items = new List<MeasurementLineTax> { new MeasurementLineTax { MeasurementLineId = 20 } };
        var predicate = MeasurementLineTaxFilter.GetbyMeasurementLineId(10).Compile();
        var result = items.Where(predicate).ToList();
        Assert.That(result, Is.Empty);
    }
}
