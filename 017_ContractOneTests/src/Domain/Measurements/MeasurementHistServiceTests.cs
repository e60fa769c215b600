/*
 * Checks MeasurementHistService against mocked IServerDate and IMeasurementHistRepository. Reads
 * should pass the repository's list straight through. Add should stamp DateAdd with the server
 * date and then hand the entry to the repository once. NUnit runs Setup before every test, so each
 * test gets fresh mocks and its Verify calls count only calls made in that test.
 */
using ContractOne.Domain.Common;
using ContractOne.Domain.Measurements.MeasurementHists;
using Moq;
using NUnit.Framework;
using System;
using System.Collections.Generic;

namespace ContractOne.Tests.Domain.Measurements;

[TestFixture]
public class MeasurementHistServiceTests
{
    private Mock<IServerDate> _serverDateMock;
    private Mock<IMeasurementHistRepository> _measurementHistRepositoryMock;
    private MeasurementHistService _sut;

    [SetUp]
    public void Setup()
    {
        _serverDateMock = new Mock<IServerDate>();
        _measurementHistRepositoryMock = new Mock<IMeasurementHistRepository>();

        _sut = new MeasurementHistService(
            _serverDateMock.Object,
            _measurementHistRepositoryMock.Object);
    }

    [Test]
    public void GetByMeasurementId_DeveRetornarListaDoRepository()
    {
        // Arrange
        int measurementId = 1;

        var expected = new List<MeasurementHist>
        {
            new()
            {
                MeasurementId = measurementId,
                Hist = "Criada",
                DateAdd = DateTime.Now
            }
        };

        // The stub answers only for measurementId 1, so the service must forward the same id it
        // was given.
        _measurementHistRepositoryMock
            .Setup(repo => repo.GetByMeasurementId(measurementId))
            .Returns(expected);

        // Act
        List<MeasurementHist> result = _sut.GetByMeasurementId(measurementId);

        // Assert
        Assert.That(result, Is.EquivalentTo(expected), "result");
    }

    [Test]
    public void GetByMeasurementId_SemHistorico_DeveRetornarListaVazia()
    {
        // Arrange
        int measurementId = 99;

        // The collection expression gives the stub an empty list, which the service is expected to
        // return as empty, not null.
        _measurementHistRepositoryMock
            .Setup(repo => repo.GetByMeasurementId(measurementId))
            .Returns([]);

        // Act
        List<MeasurementHist> result = _sut.GetByMeasurementId(measurementId);

        // Assert
        Assert.That(result, Is.Empty, "result");
    }

    [Test]
    public void Add_ComDadosValidos_DeveDefinirDataEChamarRepository()
    {
        // Arrange
        var serverDate = new DateTime(2026, 7, 22, 10, 0, 0);

        var measurementHist = new MeasurementHist
        {
            MeasurementId = 1,
            Hist = "Aprovada"
        };

        // A fixed date lets the assertion compare DateAdd exactly. The entry is created without a
        // DateAdd, so in this test only Add can set it.
        _serverDateMock
            .Setup(s => s.GetServerDate())
            .Returns(serverDate);

        // Act
        _sut.Add(measurementHist);

        // Assert
        Assert.That(measurementHist.DateAdd, Is.EqualTo(serverDate), "measurementHist.DateAdd");

        // Times.Once fails the test if the repository's Add is skipped or called more than once
        // for this entry.
        _measurementHistRepositoryMock.Verify(
            repo => repo.Add(measurementHist),
            Times.Once);
    }

    [Test]
    public void Add_DeveChamarGetServerDateAntesDeValidar()
    {
        // Arrange
        var serverDate = new DateTime(2026, 7, 22);

        var measurementHist = new MeasurementHist
        {
            MeasurementId = 1,
            Hist = "Aprovada"
        };

        // The Verify below counts GetServerDate calls, so Add must read the server date exactly
        // once per entry.
        _serverDateMock
            .Setup(s => s.GetServerDate())
            .Returns(serverDate);

        // Act
        _sut.Add(measurementHist);

        // Assert
        _serverDateMock.Verify(
            s => s.GetServerDate(),
            Times.Once);
    }
}
