using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Apportionments;

/// <summary>
/// Checks that the apportionment service hands each call to its repository and returns the
/// repository's result unchanged.
/// </summary>
[TestFixture]
public class ApportionmentServiceTests
{
    private Mock<ContractOne.Domain.Contracts.ContractLines.Apportionments.IApportionmentRepository> _apportionmentRepositoryMock = null!;

    /// <summary>
    /// A fresh mock per test keeps Setup and Verify counts from leaking between tests.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _apportionmentRepositoryMock = new Mock<ContractOne.Domain.Contracts.ContractLines.Apportionments.IApportionmentRepository>();
    }

    private ContractOne.Domain.Contracts.ContractLines.Apportionments.ApportionmentService CriaSut()
        => new(_apportionmentRepositoryMock.Object);

    /// <summary>
    /// Usa a get deve retornar rateio do repositorio quando id for informado.
    /// </summary>
    [Test]
    public void Get_DeveRetornarRateioDoRepositorio_QuandoIdForInformado()
    {
        // arrange
        var rateio = new ContractOne.Domain.Contracts.ContractLines.Apportionments.Apportionment { Id = 2 };
        _apportionmentRepositoryMock.Setup(r => r.Get(2)).Returns(rateio);

        var sut = CriaSut();

        // act
        var resultado = sut.Get(2);

        // assert
        Assert.That(resultado, Is.SameAs(rateio), "resultado");
    }

    /// <summary>
    /// Usa a get apportionments by contract line deve delegar para repositorio quando linha do contrato for informada.
    /// </summary>
    [Test]
    public void GetApportionmentsByContractLine_DeveDelegarParaRepositorio_QuandoLinhaDoContratoForInformada()
    {
        // arrange
        var rateios = new List<ContractOne.Domain.Contracts.ContractLines.Apportionments.Apportionment>
        {
            new() { Id = 1 }
        };
        _apportionmentRepositoryMock.Setup(r => r.GetApportionmentsByContractLine(5)).Returns(rateios);

        var sut = CriaSut();

        // act
        var resultado = sut.GetApportionmentsByContractLine(5);

        // assert
        Assert.That(resultado, Is.SameAs(rateios), "resultado");
    }

    /// <summary>
    /// Usa a get effective apportionments deve usar a vigencia atual para consultar os rateios quando parametros forem informados.
    /// </summary>
    [Test]
    public void GetEffectiveApportionments_DeveUsarAVigenciaAtualParaConsultarOsRateios_QuandoParametrosForemInformados()
    {
        // arrange
        var dataAtual = new DateTime(2026, 5, 1);
        var vigencia = new DateTime(2026, 1, 1);
        var rateios = new List<ContractOne.Domain.Contracts.ContractLines.Apportionments.Apportionment>
        {
            new() { Id = 1 }
        };

        // The service must first resolve the effective date for the given date and then query with
        // that resolved date. The second setup only matches the resolved date, so passing
        // dataAtual straight through would not return rateios.
        _apportionmentRepositoryMock.Setup(r => r.GeteCurrentEffectiveDate(1, 2, dataAtual)).Returns(vigencia);
        _apportionmentRepositoryMock.Setup(r => r.GetEffectiveApportionments(1, 2, vigencia)).Returns(rateios);

        var sut = CriaSut();

        // act
        var resultado = sut.GetEffectiveApportionments(1, 2, dataAtual);

        // assert
        Assert.Multiple(() =>
        {
            // SameAs requires the repository list to be returned without being copied or filtered.
            Assert.That(resultado, Is.SameAs(rateios), "resultado");
            // Times.Once also catches a service that queries twice, or that queries with a date
            // other than the resolved one.
            _apportionmentRepositoryMock.Verify(r => r.GetEffectiveApportionments(1, 2, vigencia), Times.Once);
        });
    }

    /// <summary>
    /// Usa a update apportionment deve delegar para repositorio quando rateio for informado.
    /// </summary>
    [Test]
    public void UpdateApportionment_DeveDelegarParaRepositorio_QuandoRateioForInformado()
    {
        // arrange
        var rateio = new ContractOne.Domain.Contracts.ContractLines.Apportionments.Apportionment { Id = 1 };
        var sut = CriaSut();

        // act
        sut.UpdateApportionment(rateio);

        // assert
        _apportionmentRepositoryMock.Verify(r => r.Update(rateio), Times.Once);
    }
}
