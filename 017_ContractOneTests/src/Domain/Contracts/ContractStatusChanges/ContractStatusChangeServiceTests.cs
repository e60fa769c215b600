/*
 * Verifies that ContractStatusChangeService.AddIfChanged adds the connected user's name to the
 * contract id and status it receives, then passes all three to the repository. Setup creates both
 * mocks. The test sets the user name before it builds the service, and the repository mock's
 * recorded calls are then checked.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractStatusChanges;
using ContractOne.Domain.Enums;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractStatusChanges;

[TestFixture]
public class ContractStatusChangeServiceTests
{
    private Mock<IContractStatusChangeRepository> _contractStatusChangeRepositoryMock = null!;
    private Mock<IConnectedUser> _connectedUserMock = null!;

    [SetUp]
    public void Setup()
    {
        _contractStatusChangeRepositoryMock = new Mock<IContractStatusChangeRepository>();
        _connectedUserMock = new Mock<IConnectedUser>();
    }

    [Test]
    public void AddIfChanged_DeveGravarComUsuarioConectado_QuandoChamado()
    {
        _connectedUserMock.Setup(u => u.UserName).Returns("manager");
        var sut = new ContractStatusChangeService(
            _contractStatusChangeRepositoryMock.Object,
            _connectedUserMock.Object);

        sut.AddIfChanged(10, ContractStatusEnum.Closed);

        // Times.Once fails if the repository is called zero or several times, or with any name
        // other than the mocked "manager".
        _contractStatusChangeRepositoryMock.Verify(
            r => r.AddIfChanged(10, ContractStatusEnum.Closed, "manager"),
            Times.Once);
    }
}
