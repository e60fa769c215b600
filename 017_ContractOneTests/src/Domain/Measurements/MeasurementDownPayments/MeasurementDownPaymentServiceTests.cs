/*
 * Unit tests for MeasurementDownPaymentService with its repository replaced by a Moq mock. They
 * check that looking up down payments by measurement id passes that id to GetByMeasurementId and
 * returns the repository's list. Setup builds a fresh mock and service before every test, so
 * setups and recorded calls from one test never reach another. Each test arranges a single id,
 * calls the service, then asserts either on the returned list or on the recorded repository call.
 */
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using IMeasurementDownPaymentRepository = ContractOne.Domain.Measurements.MeasurementDownPayments.IMeasurementDownPaymentRepository;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementDownPayments;

[TestFixture]
public class MeasurementDownPaymentServiceTests
{
    private Mock<IMeasurementDownPaymentRepository> _measurementDownPaymentRepositoryMock;
    private MeasurementDownPaymentService _sut;

    [SetUp]
    public void Setup()
    {
        _measurementDownPaymentRepositoryMock = new Mock<IMeasurementDownPaymentRepository>();
        // The service receives the mock's Object, so every repository call it makes is answered by
        // the test's Setup and recorded for Verify.
        _sut = new MeasurementDownPaymentService(_measurementDownPaymentRepositoryMock.Object);

    }

    [Test]
    public void GetMeasurementDownPaymentsByMeasurementId_DeveRetornarListaDoRepository()
    {
        var measurementId = 10;
        var expected = new List<MeasurementDownPayment>
        {
            new MeasurementDownPayment { Id = 1, MeasurId = measurementId, Balance = 100m, PaidSum = 0m }
        };
        // The Setup matches only the argument 10, so the service gets the expected list back only
        // if it forwards that exact id.
        _measurementDownPaymentRepositoryMock
            .Setup(repo => repo.GetByMeasurementId(measurementId))
            .Returns(expected);


        var result = _sut.GetMeasurementDownPaymentsByMeasurementId(measurementId);

        // EquivalentTo compares elements without regard to order, so the test passes whether the
        // service returns the same list or another collection holding the same items.
        Assert.That(result, Is.EquivalentTo(expected));
    }

    [Test]
    public void GetMeasurementDownPaymentsByMeasurementId_SemAdiantamentos_DeveRetornarListaVazia()
    {
        var measurementId = 99;
        _measurementDownPaymentRepositoryMock
            .Setup(repo => repo.GetByMeasurementId(measurementId))
            .Returns(new List<MeasurementDownPayment>());

        var result = _sut.GetMeasurementDownPaymentsByMeasurementId(measurementId);

        // Is.Empty fails on null as well as on a non-empty result, so an empty repository answer
        // must reach the caller as an empty collection.
        Assert.That(result, Is.Empty);
    }

    [Test]
    public void GetMeasurementDownPaymentsByMeasurementId_DeveRepassarIdCorretoAoRepository()
    {
        var measurementId = 7;
        _measurementDownPaymentRepositoryMock
            .Setup(repo => repo.GetByMeasurementId(measurementId))
            .Returns(new List<MeasurementDownPayment>());

        _sut.GetMeasurementDownPaymentsByMeasurementId(measurementId);

        // This passes only if exactly one call with id 7 was recorded; zero calls or two calls
        // with 7 fail it.
        _measurementDownPaymentRepositoryMock.Verify(
            repo => repo.GetByMeasurementId(measurementId),
            Times.Once);
    }
}
