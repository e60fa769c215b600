/*
 * Unit tests for SettingService and ServiceLayerSetting. The two service tests stub
 * ISettingRepository with Moq and check that Get and GetSettingStartupDto return the very object
 * the repository returned, calling the repository exactly once each. The other tests build
 * ServiceLayerSetting directly and pin down ValidatePath. It should not throw when UseServiceLayer
 * is false. It should throw ExportPathRequiredException for a blank path and
 * InvalidExportDirectoryException for a directory that does not exist. It should accept an
 * existing directory.
 */
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.Settings.Exceptions;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Settings;

[TestFixture]
public class SettingServiceTests
{
    /// <summary>
    /// Recreated in SetUp before every test, so the Times.Once verifications count only calls made
    /// within the current test.
    /// </summary>
    private Mock<ISettingRepository> _repositoryMock = null!;

    [SetUp]
    public void SetUp() => _repositoryMock = new Mock<ISettingRepository>();

    [Test]
    public void Get_DeveRetornarConfiguracao_QuandoRepositorioRetornarConfiguracao()
    {
        var expectedSetting = new Setting
        {
            Id = 1,
            UseServiceLayer = true
        };

        _repositoryMock
            .Setup(x => x.Get())
            .Returns(expectedSetting);

        var service = new SettingService(_repositoryMock.Object);

        var result = service.Get();

        // SameAs checks reference identity, so the service must return the repository's instance
        // rather than a copy or a rebuilt object.
        Assert.That(result, Is.SameAs(expectedSetting));
        _repositoryMock.Verify(x => x.Get(), Times.Once);
    }

    [Test]
    public void GetSettingStartupDto_DeveRetornarConfiguracaoInicial_QuandoRepositorioRetornarDto()
    {
        var expectedDto = new SettingStartupDto();

        _repositoryMock
            .Setup(x => x.GetSettingStartupDto())
            .Returns(expectedDto);

        var service = new SettingService(_repositoryMock.Object);

        var result = service.GetSettingStartupDto();

        Assert.That(result, Is.SameAs(expectedDto));
        _repositoryMock.Verify(x => x.GetSettingStartupDto(), Times.Once);
    }

    [Test]
    public void ValidatePath_NaoDeveLancarExcecao_QuandoServiceLayerNaoForUtilizada()
    {
        var sut = new ServiceLayerSetting
        {
            UseServiceLayer = false
        };

        Assert.DoesNotThrow(() => sut.ValidatePath());

        Assert.That(sut.UseServiceLayer, Is.False);
    }

    [Test]
    public void ValidatePath_DeveLancarExportPathRequiredException_QuandoCaminhoForVazio()
    {
        // A single space must count as empty here, so the test expects a whitespace-only path to
        // be rejected just like a null or empty one.
        var sut = new ServiceLayerSetting
        {
            UseServiceLayer = true,
            ServiceLayerPayloadPath = " "
        };

        var result = Assert.Throws<ExportPathRequiredException>(() => sut.ValidatePath());

        Assert.That(result, Is.Not.Null);
    }
    
    [Test]
    public void ValidatePath_DeveLancarInvalidExportDirectoryException_QuandoDiretorioNaoExistir()
    {
        // A fresh GUID folder name under the temp directory makes it practically certain that the
        // path does not exist on the machine running the test.
        var sut = new ServiceLayerSetting
        {
            UseServiceLayer = true,
            ServiceLayerPayloadPath = Path.Combine(
                Path.GetTempPath(),
                Guid.NewGuid().ToString())
        };

        var result = Assert.Throws<InvalidExportDirectoryException>(() => sut.ValidatePath());

        Assert.That(result, Is.Not.Null);
    }

    [Test]
    public void ValidatePath_NaoDeveLancarExcecao_QuandoDiretorioExistir()
    {
        // The system temp directory is expected to exist, which gives a real folder that must pass
        // validation and stay unchanged.
        var sut = new ServiceLayerSetting
        {
            UseServiceLayer = true,
            ServiceLayerPayloadPath = Path.GetTempPath()
        };

        Assert.DoesNotThrow(() => sut.ValidatePath());

        Assert.That(sut.ServiceLayerPayloadPath, Is.EqualTo(Path.GetTempPath()));
    }

    [Test]
    public void ServiceLayerSetting_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var sut = new ServiceLayerSetting
        {
            ServiceLayerServer = "https://servidor:50000/b1s/v1",
            SaveServiceLayerPayload = true
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.ServiceLayerServer, Is.EqualTo("https://servidor:50000/b1s/v1"));
            Assert.That(sut.SaveServiceLayerPayload, Is.True);
        });
    }
}
