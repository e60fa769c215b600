/*
 * Checks DefaultReason.Validate on entities built by the shared helper. A reason is accepted in
 * both places and rejected when the place is zero, the reason is empty, or the reason is too long.
 * Each Throws expects the exact Exception type, and the message string serves only as NUnit's
 * failure text.
 */
using ContractOne.DI.Settings.DefaultReasons;

namespace ContractOne.Tests.DI.Settings.DefaultReasons;

[TestFixture]
public class DefaultReasonTests
{
    private DefaultReasonHelper _helper;

    public DefaultReasonTests()
    {
        _helper = new DefaultReasonHelper();
    }

    [TestCase(DefaultReasonPlaceEnum.MeasurementCancel)]
    [TestCase(DefaultReasonPlaceEnum.DisagreementCreate)]
    [Test]
    public void NaoDeveRetornarErroAoValidar(DefaultReasonPlaceEnum local)
    {
        // Arrange
        var sut = _helper.CriaMotivoPadraoValido(local);

        // Assert
        Assert.DoesNotThrow(() => sut.Validate());
    }

    /// <summary>
    /// local: 0 converts to the enum's zero value, which is not one of the two accepted places.
    /// </summary>
    [Test]
    public void DeveGerarErroSeNaoInformarLocal()
    {
        // Arrange
        var sut = _helper.CriaMotivoPadraoValido(local: 0);

        // Act & Assert
        Assert.Throws<Exception>(() => sut.Validate(), "Local não informado");
    }

    [Test]
    public void DeveGerarErroSeNaoInformarMotivo()
    {
        // Arrange
        var sut = _helper.CriaMotivoPadraoValido(local: DefaultReasonPlaceEnum.MeasurementCancel, motivo: "");

        // Act & Assert
        Assert.Throws<Exception>(() => sut.Validate(), "Motivo não informado");
    }

    /// <summary>
    /// The reason is 244 characters, four more than the 240 that the expected message quotes. The
    /// interpolated message with motivo.Length is not compared with the exception's text.
    /// </summary>
    [Test]
    public void DeveGerarErroSeMotivoExcederTamanho()
    {
        // Arrange
        var motivo = "Auctor quisque suspendisse non laoreet per leo conubia tincidunt, accumsan diam felis ligula gravida aliquet. fermentum nulla ultrices tortor diam tellus elementum hendrerit dui, dapibus rhoncus non praesent cubilia rutrum laoreet tempus, fusce";
        var sut = _helper.CriaMotivoPadraoValido(local: DefaultReasonPlaceEnum.MeasurementCancel, motivo: motivo);

        // Act & Assert
        Assert.Throws<Exception>(() => sut.Validate(), $"Campo {DefaultReason.FieldsName.Reason} não pode conter mais que {240} caracteres. Total atual: [{motivo.Length}]");
    }
}
