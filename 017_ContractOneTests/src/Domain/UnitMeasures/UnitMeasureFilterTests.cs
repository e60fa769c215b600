/*
 * Compiles the expression from UnitMeasureFilter.GetUnitMeasureBySymbol into a delegate and checks
 * that it accepts a UnitMeasure whose Symbol matches the filter and rejects one with a different
 * symbol.
 */
#nullable disable

using ContractOne.Domain.UnitMeasures;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.UnitMeasures;

[TestFixture]
public class UnitMeasureFilterTests
{
    [Test]
    public void GetUnitMeasureBySymbol_DeveRetornarTrue_QuandoSymbolCoincidirComFiltro()
    {
        var symbol = "KG";
        var unitMeasure = new UnitMeasure { Symbol = "KG" };
        
        // Compile turns the returned expression into a delegate, so the predicate runs in memory
        // without a database or query provider.
        var sut = UnitMeasureFilter.GetUnitMeasureBySymbol(symbol).Compile();
        
        var result = sut(unitMeasure);
        
        Assert.That(result, Is.True);
    }

    [Test]
    public void GetUnitMeasureBySymbol_DeveRetornarFalse_QuandoSymbolNaoCoincidirComFiltro()
    {
        var symbol = "KG";
        var unitMeasure = new UnitMeasure { Symbol = "MT" };
        
        var sut = UnitMeasureFilter.GetUnitMeasureBySymbol(symbol).Compile();
        
        var result = sut(unitMeasure);
        
        Assert.That(result, Is.False);
    }
}
