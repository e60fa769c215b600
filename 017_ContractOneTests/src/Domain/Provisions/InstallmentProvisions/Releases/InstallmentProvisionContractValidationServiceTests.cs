/*
 * Checks that the contract validation service, given an active contract, returns the same contract
 * instance it loaded and runs both the classification-user check and the additive check exactly
 * once. Each test gets fresh mocks and a new service, so no setup or verification carries over
 * between tests.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.ClassificationUsers;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions.Releases;

[TestFixture]
public class InstallmentProvisionContractValidationServiceTests
{
    /// <summary>
    /// Only this id is stubbed on the contract service, so a lookup with any other id would get the
    /// mock's default result instead of the contract.
    /// </summary>
    private const int ContratoId = 8;

    private Mock<IContractService> _contractServiceMock;
    private Mock<IContractAdditiveService> _contractAdditiveServiceMock;
    private Mock<IClassificationUserService> _classificationUserServiceMock;

    private InstallmentProvisionContractValidationService _sut;

    [SetUp]
    public void Setup()
    {
        _contractServiceMock = new Mock<IContractService>();
        _contractAdditiveServiceMock = new Mock<IContractAdditiveService>();
        _classificationUserServiceMock = new Mock<IClassificationUserService>();

        _sut = new InstallmentProvisionContractValidationService(
            _contractServiceMock.Object,
            _contractAdditiveServiceMock.Object,
            _classificationUserServiceMock.Object
        );
    }

    [Test]
    public void GetValidContract_DeveRetornarContratoAposValidacoes_QuandoContratoEstiverAtivo()
    {
        // Only the id and the active status are set; the test's premise is that these two fields
        // are enough to pass validation.
        var contrato = new Contract
        {
            Id = ContratoId,
            ContractStatusEnum = ContractStatusEnum.Active
        };

        _contractServiceMock.Setup(s => s.Get(ContratoId)).Returns(contrato);

        var result = _sut.GetValidContract(ContratoId);

        // SameAs checks identity, not equality, so the service must return the object the contract
        // service handed out and not a copy.
        Assert.That(result, Is.SameAs(contrato));

        _classificationUserServiceMock.Verify(
            s => s.ValidateMeasurementClassificationUser(contrato),
            Times.Once
        );

        // The additive check is verified by the contract id rather than by the contract object,
        // while the classification check gets the object itself.
        _contractAdditiveServiceMock.Verify(
            s => s.ValidAdditiveMultipleAdjustmentOrPartnerChange(ContratoId),
            Times.Once
        );
    }
}
