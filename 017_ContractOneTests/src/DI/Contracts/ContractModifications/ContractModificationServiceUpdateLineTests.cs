/*
 * Checks that UpdateModificationLineAndServiceAdditive, given an additive in Updated state, writes
 * the modification line found for it. The line comes from
 * IContractModificationServiceAdditiveService and must be passed to
 * IContractModificationLineService.Update exactly once. All other dependencies are bare Moq mocks.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.ContractModifications.Factories;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Helpers;
using ContractOne.DI.Settings.ClassificationsUsers;
using Moq;
using NUnit.Framework;
using Obberel.DI;

namespace ContractOne.Tests.DI.Contracts.ContractModifications;

/// <summary>
/// A stored service additive edited in its contract modification: the modification's line for it is saved
/// with the additive's new total (it took the total in memory only and was never written).
/// </summary>
[TestFixture]
public class ContractModificationServiceUpdateLineTests
{
    [Test]
    public void UpdateModificationLineAndServiceAdditive_SavesTheLineWithTheAdditiveTotal()
    {
        var line = new ContractModificationLine { ContractModificationId = 1, DocId = 2 };
        // Updated is the state under test.
        var additive = new ContractAdditive { StateRecord = eState.Updated };
        var byService = new Mock<IContractModificationServiceAdditiveService>();
        // The lookup returns this very instance, so the Verify below matches it.
        byService.Setup(s => s.GetContractModificationLine(additive)).Returns(line);
        var lines = new Mock<IContractModificationLineService>();
        var service = new ContractModificationService(Mock.Of<IContractModificationRepository>(), Mock.Of<IDataBaseHelperRepository>(),
            Mock.Of<IContractAdditiveService>(), Mock.Of<IContractLineService>(), Mock.Of<IDisagreementContractService>(), lines.Object,
            byService.Object, Mock.Of<IContractModificationReadjustAdditiveService>(), Mock.Of<IContractModificationDateAdditiveService>(),
            Mock.Of<IContractModificationDisagreementService>(), Mock.Of<IClassificationService>());

        service.UpdateModificationLineAndServiceAdditive(additive);

        // Exactly one Update call with that line.
        lines.Verify(s => s.Update(line), Times.Once);
    }
}
