/*
 * Tests ReleaseInstallmentProcessService.SaveMeasurementAndCloseOpenedInstallments with mocked
 * repositories and services. A successful run closes the opened installments, inserts the
 * measurement and links it to each installment, in that order. Each mock callback writes a marker
 * into a shared list, and the test compares that list with the expected order. When the insert
 * leaves the measurement without an Id, the method throws MeasurementEqualsNullException. CriaSut
 * wires ten dependencies, of which only four are kept in fields for setup.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Exceptions;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Helpers.Retry;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class ReleaseInstallmentProcessServiceTests
{
    private const int MeasurementId = 77;

    /// <summary>
    /// The repository, measurement, contract and additive mocks are kept as fields so tests can
    /// configure them. The other six dependencies get throwaway mocks inside CriaSut.
    /// </summary>
    private Mock<IInstallmentRepository> _installmentRepositoryMock;
    private Mock<IMeasurementService> _measurementServiceMock;
    private Mock<IContractService> _contractServiceMock;
    private Mock<IContractAdditiveService> _contractAdditiveServiceMock;

    [SetUp]
    public void Setup()
    {
        _installmentRepositoryMock = new Mock<IInstallmentRepository>();
        _measurementServiceMock = new Mock<IMeasurementService>();
        _contractServiceMock = new Mock<IContractService>();
        _contractAdditiveServiceMock = new Mock<IContractAdditiveService>();
    }

    ///<summary>
    ///Recria o serviço isolado usado por todos os testes da Action.
    ///</summary>
    private ReleaseInstallmentProcessService CriaSut() => new(
        _installmentRepositoryMock.Object,
        new Mock<IAttemptCounter>().Object,
        _measurementServiceMock.Object,
        _contractServiceMock.Object,
        _contractAdditiveServiceMock.Object,
        new Mock<IReleaseOrderSlService>().Object,
        new Mock<IReleaseOrderDiApiService>().Object,
        new Mock<IMeasurementApportionmentService>().Object,
        new Mock<IMeasurementApportionmentLineService>().Object,
        new Mock<IMeasurementApportionmentReleaseService>().Object);

    /// <summary>
    /// The contract is given an Id and Active status, so the service works with an active contract.
    /// </summary>
    private static Contract CriaContratoAtivo()
    {
        var contract = new Contract { Id = 100 };
        contract.ContractStatusEnum = ContractStatusEnum.Active;
        return contract;
    }

    /// <summary>
    /// SetOpen puts the installment in the open state, which the closing step works on. Id can be
    /// overridden for tests that need distinct installments.
    /// </summary>
    private static Installment CriaParcelaAberta(int id = 509909)
    {
        var installment = new Installment { Id = id };
        installment.SetOpen();
        return installment;
    }

    [Test]
    ///<summary>
    ///SaveMeasurementAndCloseOpenedInstallments_DeveFecharParcela_QuandoMedicaoForInserida
    ///</summary>
    public void SaveMeasurementAndCloseOpenedInstallments_DeveFecharParcela_QuandoMedicaoForInserida()
    {
        var sut = CriaSut();
        var contract = CriaContratoAtivo();
        var settings = new Setting();
        var installment = CriaParcelaAberta();
        var openedInstallments = new List<Installment> { installment };
        var measurement = new Measurement();
        var serverDate = DateTime.Today;
        var chamadas = new List<string>();
        // Matches any filter expression, but only a move to Closed. Returning 1 reports one
        // installment updated, matching the single installment passed in.
        _installmentRepositoryMock.Setup(r => r.UpdateOpenedInstallmentStatus(It.IsAny<System.Linq.Expressions.Expression<Func<Installment, bool>>>(), ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentStatusEnum.Closed))
            .Callback(() => chamadas.Add("fechar-parcela"))
            .Returns(1);
        // The measurement and contract are matched by reference, so this setup fires only when the
        // service hands over the same objects it received.
        _measurementServiceMock
            .Setup(m => m.Add(
                It.Is<Measurement>(m => ReferenceEquals(m, measurement)),
                settings,
                It.Is<Contract>(c => ReferenceEquals(c, contract)),
                serverDate))
            .Callback(
                (Measurement m, Setting _, Contract _, DateTime _) =>
                {
                    chamadas.Add("inserir-medicao");
                    // Assigning Id 77 imitates the database setting the key on insert. The linking
                    // setup below expects exactly this Id.
                    m.Id = MeasurementId;
                });
        // Records only when called with the installment's Id and 77, so the marker shows that the
        // Id assigned during the insert is the one used for linking.
        _installmentRepositoryMock.Setup(r => r.UpdateInstallmentMeasurement(installment.Id, MeasurementId))
            .Callback(() => chamadas.Add("vincular-medicao"));

        sut.SaveMeasurementAndCloseOpenedInstallments(
            contract,
            settings,
            openedInstallments,
            measurement,
            serverDate);

        // The in-memory installment also receives the measurement Id, not just the repository.
        Assert.That(installment.MeasurementId, Is.EqualTo(MeasurementId));
        // The installment is closed before the measurement is inserted (one no longer open stops
        // the run before a measurement is written), and linking comes last.
        Assert.That(chamadas, Is.EqualTo(new[] { "fechar-parcela", "inserir-medicao", "vincular-medicao" }));
    }

    [Test]
    ///<summary>
    ///SaveMeasurementAndCloseOpenedInstallments_DeveLancarExcecao_QuandoMedicaoForNula
    ///</summary>
    public void SaveMeasurementAndCloseOpenedInstallments_DeveLancarExcecao_QuandoMedicaoForNula()
    {
        var sut = CriaSut();
        var installment = CriaParcelaAberta();
        // Closing succeeds here, so the run gets past the closing step and reaches the measurement
        // insert.
        _installmentRepositoryMock.Setup(r => r.UpdateOpenedInstallmentStatus(It.IsAny<System.Linq.Expressions.Expression<Func<Installment, bool>>>(), ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentStatusEnum.Closed))
            .Returns(1);

        // Add is left unconfigured on the loose mock, so it does nothing and the measurement's Id
        // is never set.
        void Action() => sut.SaveMeasurementAndCloseOpenedInstallments(
            CriaContratoAtivo(),
            new Setting(),
            new List<Installment> { installment },
            new Measurement(),
            DateTime.Today);

        // The exception type is checked exactly, and it is raised even though a non-null
        // Measurement object was passed in.
        Assert.That(Action, Throws.TypeOf<MeasurementEqualsNullException>());
    }
}
