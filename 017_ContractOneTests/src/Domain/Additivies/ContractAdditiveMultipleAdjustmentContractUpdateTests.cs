using ContractOne.Domain;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Contracts.Patrimony;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Tests.Domain.Additivies.Helpers;
using Moq;

namespace ContractOne.Tests.Domain.Additivies;

/// <summary>
/// ContractAdditiveMultipleAdjustmentService applying a valid adjustment (a new payment method) to
/// one contract: what reaches the contract's update, and what is kept when that update fails.
/// </summary>
[TestFixture]
public class ContractAdditiveMultipleAdjustmentContractUpdateTests
{
    private readonly AdditiveTestHelper _helper = new();
    private Mock<IContractService> _contractServiceMock = null!;
    private Mock<IContractAdditiveMultipleAdjustmentHistoricService> _historicServiceMock = null!;
    private Mock<ITransactionControl> _transactionControlMock = null!;

    [SetUp]
    public void SetUp()
    {
        _contractServiceMock = new Mock<IContractService>();
        _historicServiceMock = new Mock<IContractAdditiveMultipleAdjustmentHistoricService>();
        _transactionControlMock = new Mock<ITransactionControl>();
        _transactionControlMock.Setup(t => t.StartTrans()).Returns(_transactionControlMock.Object);
    }

    private ContractAdditiveMultipleAdjustmentService CriaSut()
    {
        return new ContractAdditiveMultipleAdjustmentService(
            Mock.Of<IContractAdditiveMultipleAdjustmentRepository>(),
            _contractServiceMock.Object,
            _historicServiceMock.Object,
            Mock.Of<IApportionmentService>(),
            Mock.Of<IInstallmentService>(),
            Mock.Of<IContractDownPaymentService>(),
            Mock.Of<IMeasurementService>(),
            Mock.Of<IDisagreementContractService>(),
            Mock.Of<IStockPatrimonyService>(),
            Mock.Of<IContractAdditiveDateConclusionService>(),
            Mock.Of<IContractAdditiveService>(),
            Mock.Of<IConnectedUser>(),
            Mock.Of<IContractLineService>(),
            Mock.Of<IServerDate>(),
            _transactionControlMock.Object);
    }

    /// <summary>
    /// The additive and its adjustment are saved before the contract: a failing contract update
    /// leaves the unit of work without Complete, so they roll back, and the failure is logged
    /// after it has ended, the adjustment not listed as applied.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveDesfazerOAditivo_QuandoAAtualizacaoDoContratoFalhar()
    {
        // arrange
        _contractServiceMock.Setup(c => c.Get(It.IsAny<int>())).Returns(_helper.CriaContratoValido());
        _contractServiceMock.Setup(c => c.Update(It.IsAny<Contract>())).Throws(new Exception("falha"));
        var desfeito = false;
        _transactionControlMock.Setup(t => t.Dispose()).Callback(() => desfeito = true);
        var registradoDepois = false;
        _historicServiceMock.Setup(h => h.AddContractAdditiveMultipleAdjustmentHistoric(It.IsAny<ContractAdditiveMultipleAdjustmentHistoric>()))
            .Callback(() => registradoDepois = desfeito);

        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            _transactionControlMock.Verify(t => t.Complete(), Times.Never);
            Assert.That(desfeito, Is.True);
            Assert.That(registradoDepois, Is.True);
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
        });
    }

    /// <summary>
    /// The contract is updated from a copy of the stored one: a column the adjustment does not
    /// touch reaches the update with its stored value.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveManterOFaturamentoNaMoedaDoSistemaEOUsuario_QuandoOContratoForAtualizado()
    {
        // arrange
        var contrato = _helper.CriaContratoValido();
        contrato.BillinginSystemCurrency = true;
        contrato.UserName = "manager";
        _contractServiceMock.Setup(c => c.Get(It.IsAny<int>())).Returns(contrato);
        Contract? atualizado = null;
        _contractServiceMock.Setup(c => c.Update(It.IsAny<Contract>())).Callback<Contract>(c => atualizado = c);

        // act
        CriaSut().AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(atualizado!.BillinginSystemCurrency, Is.True);
            Assert.That(atualizado.UserName, Is.EqualTo("manager"));
        });
    }
}
