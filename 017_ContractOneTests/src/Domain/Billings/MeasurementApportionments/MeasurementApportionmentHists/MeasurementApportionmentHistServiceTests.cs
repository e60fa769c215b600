/*
 * Tests the apportionment history service against mocked server-date and repository dependencies.
 * A lookup by apportionment id must hand back the repository's own list. Adding a history entry
 * must stamp its creation time from the server clock before passing the entry to the repository.
 */
using System;
using System.Collections.Generic;
using ContractOne.Domain.Common;
using MeasurementApportionmentHistEntity = ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists.MeasurementApportionmentHist;
using MeasurementApportionmentHistRepository = ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists.IMeasurementApportionmentHistRepository;
using MeasurementApportionmentHistService = ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists.MeasurementApportionmentHistService;
using NUnit.Framework;
using Moq;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;

[TestFixture]
public class MeasurementApportionmentHistServiceTests
{
    /// <summary>
    /// Fixed server time, so the stamped CreatedAt can be compared exactly.
    /// </summary>
    private static readonly DateTime DataDoServidor = new DateTime(2026, 10, 6, 9, 15, 0);

    private Mock<IServerDate> _serverDateMock;
    private Mock<MeasurementApportionmentHistRepository> _repositoryMock;
    private MeasurementApportionmentHistService _sut;

    [SetUp]
    public void Setup()
    {
        _serverDateMock = new Mock<IServerDate>();
        _repositoryMock = new Mock<MeasurementApportionmentHistRepository>();
        // Every GetServerDate call in a test returns the fixed value above.
        _serverDateMock.Setup(s => s.GetServerDate()).Returns(DataDoServidor);
        _sut = new MeasurementApportionmentHistService(_serverDateMock.Object, _repositoryMock.Object);
    }

    [Test]
    public void GetByMeasurementApportionmentId_DeveRetornarHistoricosDoRateio_QuandoInformadoCodigoDoRateio()
    {
        var esperado = new List<MeasurementApportionmentHistEntity>
        {
            new MeasurementApportionmentHistEntity { Id = 1, MeasurementApportionmentId = 5 }
        };
        _repositoryMock.Setup(r => r.GetByMeasurementApportionmentId(5)).Returns(esperado);

        var result = _sut.GetByMeasurementApportionmentId(5);

        // SameAs checks reference identity, so the service must return the repository's list
        // itself, not a copy or a filtered result.
        Assert.That(result, Is.SameAs(esperado));
    }

    [Test]
    public void Add_DeveGravarHistoricoComDataDoServidor_QuandoHistoricoForValido()
    {
        var historico = new MeasurementApportionmentHistEntity
        {
            MeasurementApportionmentId = 5,
            Hist = "Pedido gerado."
        };

        _sut.Add(historico);

        // The test never sets CreatedAt, so this value can only come from the mocked server clock.
        Assert.That(historico.CreatedAt, Is.EqualTo(DataDoServidor));
        // Exactly one repository Add with this same instance is expected; a second save or a
        // cloned entity would fail.
        _repositoryMock.Verify(r => r.Add(historico), Times.Once);
    }
}
