/*
 * Tests UnitMeasureService against a Moq mock of IUnitMeasureRepository. A symbol lookup must hand
 * back exactly what the repository returns, including null when nothing is found. Add and Update
 * must pass the given instance to the repository exactly once. The mock and service are rebuilt
 * before every test, so setups and recorded calls never carry over between tests.
 */
#nullable disable

using ContractOne.Domain.UnitMeasures;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.UnitMeasures;

[TestFixture]
public class UnitMeasureServiceTests
{
    private Mock<IUnitMeasureRepository> _unitMeasureRepositoryMock;
    private UnitMeasureService _sut;

    [SetUp]
    public void Setup()
    {
        _unitMeasureRepositoryMock = new Mock<IUnitMeasureRepository>();
        _sut = new UnitMeasureService(_unitMeasureRepositoryMock.Object);
    }

    [Test]
    public void GetUnitMeasureBySymbol_DeveRetornarUnidadeMedida_QuandoSymbolForEncontradoNoRepositorio()
    {
        var symbol = "KG";
        
        var expectedUnitMeasure = new UnitMeasure
        {
            Symbol = symbol,
            Name = "Quilograma",
            TypeId = 1,
            TypeValue = 1.0m,
            DecForQuantity = 2,
            DecForValue = 2
        };

        // The setup matches only this exact symbol, so a call with any other argument would not
        // return expectedUnitMeasure.
        _unitMeasureRepositoryMock
            .Setup(r => r.GetUnitMeasureBySymbol(symbol))
            .Returns(expectedUnitMeasure);
        
        var result = _sut.GetUnitMeasureBySymbol(symbol);
        
        Assert.That(result, Is.Not.Null);
        Assert.That(result.Symbol, Is.EqualTo(symbol));
        Assert.That(result.Name, Is.EqualTo(expectedUnitMeasure.Name));
    }

    [Test]
    public void GetUnitMeasureBySymbol_DeveRetornarNulo_QuandoSymbolNaoForEncontradoNoRepositorio()
    {
        var symbol = "SIMBOLO_INEXISTENTE";
        
        // The cast is needed because a bare null would be ambiguous between the Returns overload
        // that takes a value and the one that takes a delegate.
        _unitMeasureRepositoryMock
            .Setup(r => r.GetUnitMeasureBySymbol(symbol))
            .Returns((UnitMeasure)null);
        
        var result = _sut.GetUnitMeasureBySymbol(symbol);
        
        Assert.That(result, Is.Null);
    }
    
    [Test]
    public void Add_DeveChamarRepositorioComAUnidadeDeMedidaInformada_QuandoAdicionada()
    {
        var unitMeasure = new UnitMeasure { Symbol = "MT", Name = "Metro" };
        
        _sut.Add(unitMeasure);
        
        // Times.Once fails the test if Add was never called or was called more than once with this
        // argument.
        _unitMeasureRepositoryMock.Verify(r => r.Add(unitMeasure), Times.Once);
    }
    
    [Test]
    public void Update_DeveChamarRepositorioComAUnidadeDeMedidaInformada_QuandoAtualizada()
    {
        var unitMeasure = new UnitMeasure { Symbol = "UN", Name = "Unidade" };
        
        _sut.Update(unitMeasure);
        
        _unitMeasureRepositoryMock.Verify(r => r.Update(unitMeasure), Times.Once);
    }
}
