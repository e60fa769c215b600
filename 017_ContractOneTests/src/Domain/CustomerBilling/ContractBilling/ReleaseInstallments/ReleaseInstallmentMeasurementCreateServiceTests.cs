/*
 * Tests ReleaseInstallmentMeasurementCreateService with each dependency mocked by Moq. The tests
 * cover two paths. One rejects a contract line whose quantity or value balance is negative, each
 * with its own exception type. The other builds a measurement from installments, filling the
 * header and adding lines. Every test builds a fresh service through CriaSut from the mocks
 * created in Setup. Only the connected user and, where needed, the contract-line lookup are
 * configured; every other call falls back to Moq's loose defaults.
 */
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Exceptions;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class ReleaseInstallmentMeasurementCreateServiceTests
{
    private const int LinhaContratoId = 99;
    private const int ContratoId = 1;
    private const int ParcelaId = 10;
    private const int PrimeiraParcelaId = 1;
    private const int QuantidadeUnitaria = 1;
    private const int SaldoQuantidadeNegativo = -1;
    private const int SaldoZerado = 0;
    private const int SegundaParcelaId = 2;
    private static readonly decimal SaldoValorNegativo = -1;
    private static readonly decimal SaldoQuantidadeDisponivel = 1;
    private static readonly decimal SaldoValorDisponivel = 10;
    private static readonly decimal ValorParcela = 100;
    private static readonly DateTime DataVencimentoPosterior = new DateTime(2026, 5, 20);
    private static readonly DateTime InicioReferenciaPosterior = new DateTime(2026, 5, 1);
    private static readonly DateTime FimReferenciaPosterior = new DateTime(2026, 5, 31);
    private static readonly DateTime DataVencimentoAnterior = new DateTime(2026, 4, 20);
    private static readonly DateTime InicioReferenciaAnterior = new DateTime(2026, 4, 1);
    private static readonly DateTime FimReferenciaAnterior = new DateTime(2026, 4, 30);
    private static readonly DateTime DataServidor = new DateTime(2026, 4, 28);

    /// <summary>
    /// Assigned again in Setup before each test, so setups and recorded calls never leak between
    /// tests.
    /// </summary>
    private Mock<IConnectedUser> _connectedUserMock;
    private Mock<IContractLineService> _contractLineServiceMock;
    private Mock<IMeasurementService> _measurementServiceMock;
    private Mock<IMeasurementLineService> _measurementLineServiceMock;

    [SetUp]
    public void Setup()
    {
        _connectedUserMock = new Mock<IConnectedUser>();
        _contractLineServiceMock = new Mock<IContractLineService>();
        _measurementServiceMock = new Mock<IMeasurementService>();
        _measurementLineServiceMock = new Mock<IMeasurementLineService>();
        // The header test expects this exact user name on the measurement, so the service reads
        // the user from IConnectedUser.
        _connectedUserMock.SetupGet(c => c.UserName).Returns("usuario.teste");
    }

    ///<summary>
    ///Recria o serviço isolado usado por todos os testes da Action.
    ///</summary>
    private ReleaseInstallmentMeasurementCreateService CriaSut() => new(
        _connectedUserMock.Object,
        _contractLineServiceMock.Object,
        _measurementServiceMock.Object,
        _measurementLineServiceMock.Object);

    ///<summary>
    ///ValidContractLineBalanceValues_DeveLancarExcecao_QuandoSaldoDeQuantidadeForNegativo
    ///</summary>
    [Test]
    public void ValidContractLineBalanceValues_DeveLancarExcecao_QuandoSaldoDeQuantidadeForNegativo()
    {
        var sut = CriaSut();
        // The value balance is left at zero rather than negative, so this case isolates the
        // negative quantity balance.
        var line = new ContractLine
        {
            ItemCode = "ITEM",
            ItemName = "Item",
            ContractId = ContratoId,
            LineTotalBalance = SaldoZerado,
            QuantityBalance = SaldoQuantidadeNegativo
        };

        // Wrapped in a local function so NUnit can invoke it and catch the exception, instead of
        // the exception ending the test.
        void Action() => sut.ValidContractLineBalanceValues(line);

        // Throws.TypeOf requires this exact exception type, so a subclass or a general exception
        // would fail the test.
        Assert.That(Action, Throws.TypeOf<ContractLineWithoutQuantityBalanceException>());
    }

    ///<summary>
    ///CreateMeasurementAndFillHeader_DevePreencherCabecalho_QuandoReceberParcelasValidas
    ///</summary>
    [Test]
    public void CreateMeasurementAndFillHeader_DevePreencherCabecalho_QuandoReceberParcelasValidas()
    {
        var contract = new Contract();
        var installments = new List<Installment>
        {
            new()
            {
                // The installments are listed out of order: Id 2 with the later due date and
                // reference period comes first, and Id 1 with the earlier ones comes second.
                Id = SegundaParcelaId,
                DueDate = DataVencimentoPosterior,
                ReferenceDateInitial = InicioReferenciaPosterior,
                ReferenceDateFinal = FimReferenciaPosterior
            },
            new()
            {
                Id = PrimeiraParcelaId,
                DueDate = DataVencimentoAnterior,
                ReferenceDateInitial = InicioReferenciaAnterior,
                ReferenceDateFinal = FimReferenciaAnterior
            }
        };
        var dataServidor = DataServidor;
        var sut = CriaSut();

        var resultado = sut.CreateMeasurementAndFillHeader(contract, installments, dataServidor);

        // The header takes Id 1 and its earlier due date even though Id 1 is listed second, so
        // list order alone does not decide which installment heads the measurement.
        Assert.That(resultado.InstallmetId, Is.EqualTo(PrimeiraParcelaId));
        Assert.That(resultado.DueDate, Is.EqualTo(DataVencimentoAnterior));
        Assert.That(resultado.UserName, Is.EqualTo("usuario.teste"));
        // Both flags are expected to be set on every measurement built here, so approval-sequence
        // generation and user-field validation are switched off for these measurements.
        Assert.That(resultado.NotGenerateApprovalSequence, Is.True);
        Assert.That(resultado.NotValiUserField, Is.True);
    }

    ///<summary>
    ///CreateMeasurementAndSetValues_DeveAdicionarLinhasNaMedicao_QuandoParcelasForemProcessadas
    ///</summary>
    [Test]
    public void CreateMeasurementAndSetValues_DeveAdicionarLinhasNaMedicao_QuandoParcelasForemProcessadas()
    {
        var contract = new Contract();
        var installments = new List<Installment>
        {
            new()
            {
                // The installment's ContractLineId matches the line Id set up below, so the
                // service's lookup of the line reaches the mocked Get.
                Id = ParcelaId,
                ContractLineId = LinhaContratoId,
                DueDate = DataVencimentoAnterior,
                ReferenceDateInitial = InicioReferenciaAnterior,
                ReferenceDateFinal = FimReferenciaAnterior,
                DocTotal = ValorParcela
            }
        };
        // Both balances are positive, so the line passes the balance checks that reject negative
        // values.
        var line = new ContractLine
        {
            Id = LinhaContratoId,
            LineTotalBalance = SaldoValorDisponivel,
            QuantityBalance = SaldoQuantidadeDisponivel
        };
        // Only Get(99) returns this line; any other Id would get Moq's default, null.
        _contractLineServiceMock.Setup(s => s.Get(LinhaContratoId)).Returns(line);
        var sut = CriaSut();

        var resultado = sut.CreateMeasurementAndSetValues(
            contract,
            installments,
            new BillingCalculationProcess(),
            DataServidor);

        // One installment produces exactly one measurement line, and that line keeps the Id of the
        // installment it came from.
        Assert.That(resultado.Lines, Has.Count.EqualTo(QuantidadeUnitaria));
        Assert.That(resultado.Lines.Single().InstallmentId, Is.EqualTo(ParcelaId));
    }

    ///<summary>
    ///ValidContractLineBalanceValues_DeveLancarExcecao_QuandoSaldoDeValorForNegativo
    ///</summary>
    [Test]
    public void ValidContractLineBalanceValues_DeveLancarExcecao_QuandoSaldoDeValorForNegativo()
    {
        // Here the quantity balance is positive and only the value balance is negative, the mirror
        // image of the quantity test above.
        var contractLine = new ContractLine
        {
            ItemCode = "ITEM",
            ItemName = "Item",
            ContractId = ContratoId,
            LineTotalBalance = SaldoValorNegativo,
            QuantityBalance = SaldoQuantidadeDisponivel
        };
        var sut = CriaSut();

        void Action() => sut.ValidContractLineBalanceValues(contractLine);

        // A negative value balance has its own exception type, separate from the quantity case.
        Assert.That(Action, Throws.TypeOf<ContractLineWithoutLineTotalBalanceException>());
    }
}
