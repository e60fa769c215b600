/*
 * Checks that BillingInstallmentPayloadStorageService, built on a mocked file helper, does not
 * throw from SaveFile when the configuration has payload saving turned off.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.Helpers.FileHelpers;
using ContractOne.Domain.Settings.Dtos;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling;

[TestFixture]
public class BillingInstallmentPayloadStorageServiceTests
{
    private Mock<IFileHelper> _fileHelperMock = null!;

    [SetUp]
    public void Setup()
    {
        // A fresh mock per test keeps setups from leaking between tests.
        _fileHelperMock = new Mock<IFileHelper>();
    }

    private BillingInstallmentPayloadStorageService CriaSut()
        => new(_fileHelperMock.Object);

    /// <summary>
    /// Both flags are false, which is the case the test below names.
    /// </summary>
    private PayloadStorageConfig CriaConfigSemSalvar()
        => new(
            saveServiceLayerPayload: false,
            serviceLayerPayloadPath: string.Empty,
            useServiceLayer: false);

    /// <summary>
    /// No setups exist on the file helper mock, so this passes only if SaveFile does not throw with
    /// this configuration.
    /// </summary>
    [Test]
    public void SaveFile_NaoDeveGerarErroQuandoShouldSaveServiceLayerPayloadForFalso()
    {
        //arrange
        var config = CriaConfigSemSalvar();
        var sut = CriaSut();

        //act && assert
        Assert.DoesNotThrow(() => sut.SaveFile(config, "conteudo", "arquivo.json"));
    }
}
