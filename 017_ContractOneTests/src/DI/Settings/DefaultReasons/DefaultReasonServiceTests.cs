/*
 * Tests DefaultReasonService against a mocked IDefaultReasonRepository. It covers removing an
 * unknown reason, checking for linked documents in each place, the update/cancel guard and the
 * null guard. The helper holds no state and is shared, while Setup creates a fresh mock before
 * every test so that stubs never leak between cases. Tests that need a linked document stub
 * ExistMeasurementWithDefaultReason or ExistDisagreementWithDefaultReason to return true for any
 * id. Moq's default loose mock returns false for an unstubbed bool method, so every other query
 * reports no link.
 */
using ContractOne.DI.Settings.DefaultReasons;
using Moq;

namespace ContractOne.Tests.DI.Settings.DefaultReasons;

[TestFixture]
public class DefaultReasonServiceTests
{
    private DefaultReasonHelper _helper;
    /// <summary>
    /// This field is reassigned in Setup before each test. Each service is built from its Object
    /// inside the test, after the stubs are set, so it sees that test's configuration.
    /// </summary>
    private Mock<IDefaultReasonRepository> _defaultReasonRepositoryMock;

    public DefaultReasonServiceTests()
    {
        _helper = new DefaultReasonHelper();
    }

    [SetUp]
    public void Setup()
    {
        _defaultReasonRepositoryMock = new Mock<IDefaultReasonRepository>();
    }

    /// <summary>
    /// Nothing is stubbed here, so any lookup the service makes on the mock returns a default
    /// value. Assert.Throws&lt;Exception&gt; matches only the exact Exception type, and its string
    /// argument is just NUnit's failure text, not a check on the thrown message.
    /// </summary>
    [Test]
    public void DeveGerarErroSeNaoEncontrarMotivoPadraoAoRemover()
    {
        // Arrange
        var motivo1 = _helper.CriaMotivoPadraoValido(DefaultReasonPlaceEnum.MeasurementCancel);

        // Act
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Assert
        Assert.Throws<Exception>(() => sut.Remove(0), $"Motivo padrão com código [{0}] não encontrado");
    }

    /// <summary>
    /// This stub and the one in the next test return true for any id, so the id 0 passed to
    /// ExistDocumentLinked does not matter. Each test stubs only the query that matches the place
    /// it passes.
    /// </summary>
    [Test]
    public void DeveRetornarVerdadeiroSeExistirDocumentoComMotivoPadraoNoLocalCancelamentoDeMedicao()
    {
        // Arrange
        _defaultReasonRepositoryMock.Setup(c => c.ExistMeasurementWithDefaultReason(It.IsAny<int>())).Returns(true);
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Act
        bool result = sut.ExistDocumentLinked(0, DefaultReasonPlaceEnum.MeasurementCancel);

        // Assert
        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarVerdadeiroSeExistirDocumentoComMotivoPadraoNoLocalCriacaoDeDistrato()
    {
        // Arrange
        _defaultReasonRepositoryMock.Setup(c => c.ExistDisagreementWithDefaultReason(It.IsAny<int>())).Returns(true);
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Act
        bool result = sut.ExistDocumentLinked(0, DefaultReasonPlaceEnum.DisagreementCreate);

        // Assert
        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalseSeNaoExistirDocumentoComMotivoPadraoNoLocalCancelamentoDeMedicao()
    {
        // Arrange
        _defaultReasonRepositoryMock.Setup(c => c.ExistMeasurementWithDefaultReason(It.IsAny<int>())).Returns(false);
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Act
        bool result = sut.ExistDocumentLinked(0, DefaultReasonPlaceEnum.MeasurementCancel);

        // Assert
        Assert.That(result, Is.False);
    }

    [Test]
    public void DeveRetornarFalsoSeNaoExistirDocumentoComMotivoPadraoNoLocalCriacaoDeDistrato()
    {
        // Arrange
        _defaultReasonRepositoryMock.Setup(c => c.ExistDisagreementWithDefaultReason(It.IsAny<int>())).Returns(false);
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Act
        bool result = sut.ExistDocumentLinked(0, DefaultReasonPlaceEnum.DisagreementCreate);

        // Assert
        Assert.That(result, Is.False);
    }

    /// <summary>
    /// The literal 0 converts implicitly to DefaultReasonPlaceEnum. The test expects that this zero
    /// value matches neither place and makes the service throw.
    /// </summary>
    [Test]
    public void DeveGerarErroSeNaoInformarLocalAoVerificarSeExisteDocumentoComMotivoPadrao()
    {
        // Arrange
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Assert
        Assert.Throws<Exception>(() => sut.ExistDocumentLinked(0, 0), "Local não informado no motivo padrão");
    }

    /// <summary>
    /// No query is stubbed, so both existence checks return false on the fresh mock. A reason in
    /// either place is then treated as unlinked, and the guard must not throw.
    /// </summary>
    [Test]
    [TestCase(DefaultReasonPlaceEnum.MeasurementCancel)]
    [TestCase(DefaultReasonPlaceEnum.DisagreementCreate)]
    public void NaoDeveGerarErroAoValidarSePodeEditarOuCancelar(DefaultReasonPlaceEnum local)
    {
        // Arrange
        var motivoPadrao = _helper.CriaMotivoPadraoValido(local);
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Act & Assert
        Assert.DoesNotThrow(() => sut.ValidIfCanUpdateOrCancel(motivoPadrao));
    }

    /// <summary>
    /// Only the measurement query returns true, and the reason uses the MeasurementCancel place.
    /// The expected throw therefore means the guard consults the query that matches the reason's
    /// place.
    /// </summary>
    [Test]
    public void DeveGerarErroAoValidarSePodeEditarOuCancelarMotivoPadraoComLocalCancelamentoDeMedicao()
    {
        // Arrange
        _defaultReasonRepositoryMock.Setup(c => c.ExistMeasurementWithDefaultReason(It.IsAny<int>())).Returns(true);
        var motivoPadrao = _helper.CriaMotivoPadraoValido(DefaultReasonPlaceEnum.MeasurementCancel);
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Act & Assert
        Assert.Throws<Exception>(() => sut.ValidIfCanUpdateOrCancel(motivoPadrao), "Motivo padrão possui vínculo com medição/distrato.");
    }

    [Test]
    public void DeveGerarErroAoValidarSePodeEditarOuCancelarMotivoPadraoComLocalCriacaoDeDistrato()
    {
        // Arrange
        _defaultReasonRepositoryMock.Setup(c => c.ExistDisagreementWithDefaultReason(It.IsAny<int>())).Returns(true);
        var motivoPadrao = _helper.CriaMotivoPadraoValido(DefaultReasonPlaceEnum.DisagreementCreate);
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Act & Assert
        Assert.Throws<Exception>(() => sut.ValidIfCanUpdateOrCancel(motivoPadrao), "Motivo padrão possui vínculo com medição/distrato.");
    }

    [Test]
    public void NaoDeveGerarErroSeMotivoPadraoNaoForNulo()
    {
        // Arrange
        var motivoPadrao = _helper.CriaMotivoPadraoValido(DefaultReasonPlaceEnum.MeasurementCancel);
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Act & Assert
        Assert.DoesNotThrow(() => sut.ValidIfNull(motivoPadrao));
    }

    /// <summary>
    /// Passing null directly checks the guard without any repository involvement. The message
    /// argument is again only NUnit's failure text.
    /// </summary>
    [Test]
    public void DeveGerarErroSeMotivoPadraoForNulo()
    {
        // Arrange
        var sut = new DefaultReasonService(_defaultReasonRepositoryMock.Object);

        // Act & Assert
        Assert.Throws<Exception>(() => sut.ValidIfNull(null), "Motivo padrão inválido");
    }
}
