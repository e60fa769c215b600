/*
 * Tests one rule for each of four setting registers, each service built over a Moq repository. The
 * rules are: an allowed marketing document stored with Active 1 reads back as active; a guarantee
 * tax saved without an id updates the stored row that has the same code; an undertaking user
 * already linked to a project is not added again; and a unit of measure whose symbol is already
 * stored is not added again.
 */
#nullable disable

using ContractOne.Business.Settings;
using ContractOne.Business.Settings.GuaranteeTaxes;
using ContractOne.Business.Settings.UnitMeasures;
using ContractOne.Business.UndertakingUsers;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.GuaranteeTaxes;
using ContractOne.Domain.Security.Settings.UnitMeasures;
using ContractOne.Domain.UndertakingUsers;
using Moq;

namespace ContractOne.Tests.Domain.Settings;

/// <summary>
/// The web API's setting registers, each with its repository mocked.
/// </summary>
[TestFixture]
public class SettingRegisterServicesTests
{
    [Test]
    public void AllowedMarketingDocument_ReadByKey_IsActiveAsStored()
    {
        var repository = new Mock<IAllowedMarketingDocumentsRepository>();
        // Active is stored as the number 1, and the assertion expects IsActive to read that as
        // true.
        repository.Setup(r => r.GetByKey(7)).Returns(new AllowMarketingDocument { Id = 7, ObjType = "13", Active = 1 });

        Assert.That(new AllowedMarketingDocumentsService(repository.Object).GetByKey(7).IsActive, Is.True);
    }

    [Test]
    public void GuaranteeTax_SavedFromAListWithoutId_UpdatesTheStoredCode()
    {
        var repository = new Mock<IGuaranteeTaxRepository>();
        // The stored tax and the incoming one share only the code W1; the names differ.
        repository.Setup(r => r.GetAll()).Returns(new List<GuaranteeTax> { new GuaranteeTax { Id = 4, WtCode = "W1", WtName = "Retido" } });

        // The incoming item has no Id, so the Verify below, which expects Id 4, shows that the
        // stored row's id is carried over through the matching code.
        new GuaranteeTaxService(repository.Object).SaveFromList(new List<GuaranteeTax> { new GuaranteeTax { WtCode = "W1", WtName = "Retido 2" } });

        // Times.Once also rules out a second Update call for the same item.
        repository.Verify(r => r.Update(It.Is<GuaranteeTax>(g => g.Id == 4 && g.WtName == "Retido 2")), Times.Once);
    }

    [Test]
    public void UndertakingUser_AddedTwiceToAProject_IsStoredOnce()
    {
        var repository = new Mock<IUndertakingUserRepository>();
        // The stored link has the same project code and user name as the one added below.
        repository.Setup(r => r.GetAllUndetakingUsers()).Returns(new List<UndertakingUser> { new UndertakingUser { Id = 1, PrjCode = "PRJ01", UserName = "ana" } });

        new UndertakingUserService(repository.Object).Add(new UndertakingUser { PrjCode = "PRJ01", UserName = "ana" });

        // Times.Never with It.IsAny means no Add call happens at all for the duplicate.
        repository.Verify(r => r.Add(It.IsAny<UndertakingUser>()), Times.Never);
    }

    [Test]
    public void UnitMeasure_AddedWithAStoredSymbol_IsNotStoredAgain()
    {
        var repository = new Mock<IUnitMeasureRepository>();
        var unit = new UnitMeasure { Symbol = "KG", Name = "Quilograma", TypeId = 1, TypeValue = 1, DecForQuantity = 2, DecForValue = 2 };
        // The lookup by symbol returns the very object being added, so the symbol counts as
        // already stored.
        repository.Setup(r => r.GetBySymbol("KG")).Returns(unit);

        new UnitMeasureService(repository.Object, Mock.Of<IUnitTypeRepository>()).Add(unit);

        repository.Verify(r => r.Add(It.IsAny<UnitMeasure>()), Times.Never);
    }
}
