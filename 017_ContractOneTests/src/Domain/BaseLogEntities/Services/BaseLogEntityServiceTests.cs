using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.BaseLogEntities;
using ContractOne.Domain.BaseLogEntities.Enums;
using ContractOne.Domain.BaseLogEntities.Services;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLogs;
using Moq;

namespace ContractOne.Tests.Domain.BaseLogEntities.Services;

/// <summary>
/// The service takes the user from IConnectedUser and delegates creation to the factory and storage
/// to the repository; these tests check that wiring and transaction handling.
/// </summary>
[TestFixture]
public class BaseLogEntityServiceTests
{
    private Mock<IBaseLogEntityRepository> _baseLogEntityRepositoryMock;
    private Mock<IBaseLogEntityFactory> _baseLogEntityFactoryMock;
    private Mock<IConnectedUser> _connectedUserMock;

    private const string NomeDeUsuario = "usuario.teste";

    /// <summary>
    /// Configura os mocks utilizados pelo serviço de logs.
    /// O usuário autenticado é exposto pelo IConnectedUser, sem ponte estática.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _baseLogEntityRepositoryMock = new Mock<IBaseLogEntityRepository>();
        _baseLogEntityFactoryMock = new Mock<IBaseLogEntityFactory>();
        _connectedUserMock = new Mock<IConnectedUser>();

        // Every factory setup below matches on this exact name, so changing it here without
        // updating the setups makes CreateLog return null.
        _connectedUserMock.SetupGet(c => c.UserName).Returns(NomeDeUsuario);
    }

    /// <summary>
    /// Monta a instância de SUT com os mocks injetados.
    /// </summary>
    private BaseLogEntityService CriaSut() =>
        new BaseLogEntityService
        (
            _baseLogEntityRepositoryMock.Object,
            _baseLogEntityFactoryMock.Object,
            _connectedUserMock.Object
        );

    /// <summary>
    /// Cria um log válido reutilizado pelos cenários de inclusão.
    /// </summary>
    private static ContractLog CriaLogValido() =>
        new ContractLog
        {
            Id = 1,
            InstanceLog = 1,
            BaseIdLog = "1",
            MachineLog = "MAQUINA1",
            DateAddLog = new DateTime(2026, 9, 14),
            UserNameLog = NomeDeUsuario
        };

    /// <summary>
    /// Garante que a inclusão de log não altera a transação quando já existe transação externa.
    /// </summary>
    [Test]
    public void Add_NaoDeveAlterarTransacao_QuandoJaExisteTransacaoExterna()
    {
        var sut = CriaSut();
        var contrato = new Contract();

        // The transaction belongs to the caller (ITransactionControl): the service only hands the
        // log to the repository and never begins, commits or rolls back anything itself.
        _baseLogEntityFactoryMock
            .Setup(c => c.CreateLog<ContractLog, Contract>(It.IsAny<Contract>(), It.IsAny<string>(), It.IsAny<BaseLogEntityAction>()))
            .Returns(CriaLogValido());

        var act = () => sut.Add<ContractLog, Contract>(contrato, BaseLogEntityAction.CreatedOrUpdated);

        Assert.DoesNotThrow(() => act());
        _baseLogEntityRepositoryMock.Verify(c => c.Add(It.IsAny<ContractLog>()), Times.Once);
        _baseLogEntityRepositoryMock.VerifyNoOtherCalls();
    }

    /// <summary>
    /// Garante que a inserção do log ocorre com a identificação do usuário autenticado.
    /// </summary>
    [Test]
    public void Add_DeveUtilizarUsuarioAutenticado_QuandoCriaLog()
    {
        var sut = CriaSut();
        var contrato = new Contract();
        var logEsperado = CriaLogValido();

        // The setup matches only the connected user's name and the create-or-update action; a different user
        // or action yields null and the Verify on Add fails.
        _baseLogEntityFactoryMock
            .Setup(c => c.CreateLog<ContractLog, Contract>(contrato, NomeDeUsuario, BaseLogEntityAction.CreatedOrUpdated))
            .Returns(logEsperado);

        sut.Add<ContractLog, Contract>(contrato, BaseLogEntityAction.CreatedOrUpdated);

        // Verifying by the same instance proves the factory's log is inserted unchanged rather
        // than rebuilt.
        _baseLogEntityRepositoryMock.Verify(c => c.Add(logEsperado), Times.Once);
    }

    /// <summary>
    /// Garante que a inclusão do log não altera a transação quando já existe transação externa aberta.
    /// </summary>
    [Test]
    public void Add_NaoDeveOperarTransacao_QuandoJaExisteTransacaoExterna()
    {
        var sut = CriaSut();
        var contrato = new Contract();
        var logEsperado = CriaLogValido();

        _baseLogEntityFactoryMock
            .Setup(c => c.CreateLog<ContractLog, Contract>(contrato, NomeDeUsuario, BaseLogEntityAction.CreatedOrUpdated))
            .Returns(logEsperado);

        sut.Add<ContractLog, Contract>(contrato, BaseLogEntityAction.CreatedOrUpdated);

        _baseLogEntityRepositoryMock.Verify(c => c.Add(It.IsAny<ContractLog>()), Times.Once);
        _baseLogEntityRepositoryMock.VerifyNoOtherCalls();
    }

    /// <summary>
    /// Garante que a inclusão de log não exige o contexto HTTP para identificar o usuário.
    /// </summary>
    [Test]
    public void Add_NaoDeveExigirContextoHttp_QuandoUsuarioConectado()
    {
        var sut = CriaSut();
        var contrato = new Contract();
        var logEsperado = CriaLogValido();

        _baseLogEntityFactoryMock
            .Setup(c => c.CreateLog<ContractLog, Contract>(contrato, NomeDeUsuario, BaseLogEntityAction.CreatedOrUpdated))
            .Returns(logEsperado);

        var act = () => sut.Add<ContractLog, Contract>(contrato, BaseLogEntityAction.CreatedOrUpdated);

        Assert.DoesNotThrow(() => act());
        // Exactly one read of UserName: the user comes from IConnectedUser alone, with no second
        // lookup elsewhere.
        _connectedUserMock.VerifyGet(c => c.UserName, Times.Once);
    }

    /// <summary>
    /// Garante que a inclusão de log não cria contexto LINQ2DB internamente.
    /// </summary>
    [Test]
    public void Add_NaoDeveCriarContextoLinq2DB_QuandoIncluiLog()
    {
        var sut = CriaSut();
        var contrato = new Contract();
        var logEsperado = CriaLogValido();

        // Any-argument matchers isolate this test from the user name and action, so it only checks
        // that insertion goes through the repository.
        _baseLogEntityFactoryMock
            .Setup(c => c.CreateLog<ContractLog, Contract>(It.IsAny<Contract>(), It.IsAny<string>(), It.IsAny<BaseLogEntityAction>()))
            .Returns(logEsperado);

        var act = () => sut.Add<ContractLog, Contract>(contrato, BaseLogEntityAction.CreatedOrUpdated);

        Assert.DoesNotThrow(() => act());
        _baseLogEntityRepositoryMock.Verify(c => c.Add(logEsperado), Times.Once);
    }
}
