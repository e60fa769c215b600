/*
 * Tests for the expression filters that select measurement apportionments by id. Each filter is an
 * expression tree compiled into a delegate, so it can be run in memory against one entity built
 * with only an Id.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments;

[TestFixture]
public class MeasurementApportionmentFilterTests
{
    #region GetById

    /// <summary>
    /// The filter is built for id 7: a rateio with id 7 matches and one with id 8 does not.
    /// </summary>
    [TestCase(7, true)]
    [TestCase(8, false)]
    public void GetById_DeveFiltrarSomenteORateioDoId_QuandoIdForInformado(int idDoRateio, bool esperado)
    {
        // Arrange
        var filtro = MeasurementApportionmentFilter.GetById(7).Compile();

        // Act
        var result = filtro(new MeasurementApportionment { Id = idDoRateio });

        // Assert
        Assert.That(result, Is.EqualTo(esperado));
    }

    #endregion

    #region GetByIds

    [TestCase(2, true)]
    [TestCase(4, false)]
    public void GetByIds_DeveFiltrarSomenteRateiosDaLista_QuandoListaDeIdsForInformada(int idDoRateio, bool esperado)
    {
        // Arrange
        var filtro = MeasurementApportionmentFilter.GetByIds([ 1, 2, 3 ]).Compile();

        // Act
        var result = filtro(new MeasurementApportionment { Id = idDoRateio });

        // Assert
        Assert.That(result, Is.EqualTo(esperado));
    }

    [Test]
    public void GetByIds_NaoDeveFiltrarNenhumRateio_QuandoListaDeIdsForVazia()
    {
        // Arrange
        var filtro = MeasurementApportionmentFilter.GetByIds([]).Compile();

        // Act
        var result = filtro(new MeasurementApportionment { Id = 1 });

        // Assert
        Assert.That(result, Is.False);
    }

    #endregion
}
