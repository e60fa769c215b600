/*
 * Checks the predicate returned by UoMMasterDataFilter.GetUnitMeasureByUomCode by compiling it and
 * running it against a UoMMasterData built in memory. One test uses a unit whose code matches the
 * filter and expects true; the other uses a different code and expects false.
 */
using ContractOne.Domain.Sbo.MeasuresUnits;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.MeasuresUnits
{
    [TestFixture]
    public class UoMMasterDataFilterTests
    {
        [Test]
        public void GetUnitMeasureByUomCode_DeveRetornarTrue_QuandoUomCodeCoincidirComFiltro()
        {
            // Arrange
            var uomCode = "KG";

            var measureUnit = new UoMMasterData
            {
                UomCode = "KG"
            };

            var filter = UoMMasterDataFilter.GetUnitMeasureByUomCode(uomCode);
            // Compile turns the expression tree into a delegate that can be called directly, so
            // the predicate is checked without any query provider or database.
            var compiledFilter = filter.Compile();

            // Act
            var result = compiledFilter(measureUnit);

            // Assert
            Assert.That(result, Is.True);
        }

        [Test]
        public void GetUnitMeasureByUomCode_DeveRetornarFalse_QuandoUomCodeNaoCoincidirComFiltro()
        {
            // Arrange
            var uomCode = "KG";

            var measureUnit = new UoMMasterData
            {
                UomCode = "LT"
            };

            var filter = UoMMasterDataFilter.GetUnitMeasureByUomCode(uomCode);
            var compiledFilter = filter.Compile();

            // Act
            var result = compiledFilter(measureUnit);

            // Assert
            Assert.That(result, Is.False);
        }
    }
}
