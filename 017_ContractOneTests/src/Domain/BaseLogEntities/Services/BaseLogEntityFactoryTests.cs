/*
 * Tests the log factory by building it over three Moq mocks: a log repository, a mapping helper
 * and a server date source. The test checks that a removal action yields a log flagged as deleted.
 * Setup runs before each test, so every test gets fresh mocks with a fixed server date and a fixed
 * origin code.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.BaseLogEntities;
using ContractOne.Domain.BaseLogEntities.Enums;
using ContractOne.Domain.BaseLogEntities.Services;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLogs;
using Moq;

namespace ContractOne.Tests.Domain.BaseLogEntities.Services;

[TestFixture]
public class BaseLogEntityFactoryTests
{
    /// <summary>
    /// The date mock returns this fixed server time, so the factory sees the same time on every
    /// run.
    /// </summary>
    private readonly DateTime _dataDoServidor = new DateTime(2026, 9, 14, 10, 30, 0);

    private Mock<IBaseLogEntityRepository> _baseLogEntityRepositoryMock;
    private Mock<IBaseLogEntityMappingHelper> _baseLogEntityMappingHelperMock;
    private Mock<IServerDate> _serverDateMock;

    private const string NomeDeUsuario = "manager";
    private const string CodigoDeOrigem = "21541";

    /// <summary>
    /// Configura os mocks utilizados pela fábrica de logs.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _baseLogEntityRepositoryMock = new Mock<IBaseLogEntityRepository>();
        _baseLogEntityMappingHelperMock = new Mock<IBaseLogEntityMappingHelper>();
        _serverDateMock = new Mock<IServerDate>();

        _serverDateMock.Setup(c => c.GetServerDate()).Returns(_dataDoServidor);
        // Any entity given to the mapping helper yields the fixed origin code, so the factory gets
        // a base id without real mapping.
        _baseLogEntityMappingHelperMock.Setup(c => c.GetBaseIdFromEntity(It.IsAny<object>())).Returns(CodigoDeOrigem);
    }

    /// <summary>
    /// Monta a instância de SUT com os mocks injetados.
    /// </summary>
    private BaseLogEntityFactory CriaSut() =>
        new BaseLogEntityFactory
        (
            _baseLogEntityRepositoryMock.Object,
            _baseLogEntityMappingHelperMock.Object,
            _serverDateMock.Object
        );

    /// <summary>
    /// Verifica que o log é marcado como excluído quando a ação é exclusão.
    /// </summary>
    [Test]
    public void CreateLog_DeveMarcarComoExcluido_QuandoAcaoForExclusao()
    {
        var sut = CriaSut();
        var contrato = new Contract();

        // Removed is the action under test. The user name and an empty Contract are only inputs
        // the call requires.
        var log = sut.CreateLog<ContractLog, Contract>(contrato, NomeDeUsuario, BaseLogEntityAction.Removed);

        Assert.That(log.WasDeletedLog, Is.True);
    }
}
