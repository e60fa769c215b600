/*
 * Unit tests for three domain models used by installment provisions. The first is a filter that
 * keeps query criteria and reports whether its date bounds are set. The second is a DTO that
 * decides whether a row's billing uses a calculation script, and the third links a classification
 * to a user code. Each test builds its object with an initializer and checks the state directly,
 * with no Act step. The tests therefore need no shared setup and can run in any order.
 */
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Domain.Contracts.Classifications.ClassificationUsers;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions;

[TestFixture]
public class InstallmentProvisionModelsTests
{
    [Test]
    public void InstallmentProvisionFilter_DeveGuardarFiltrosEIndicarDatas_QuandoPreenchido()
    {
        // Arrange
        var sut = new InstallmentProvisionFilter
        {
            BplId = 1,
            CardCode = "F0001",
            ProjectId = "PRJ",
            PaymentMethodCode = "BOLETO",
            ContractId = 8,
            StartDate = new DateTime(2026, 2, 1),
            EndDate = new DateTime(2026, 2, 28)
        };

        // Assert
        Assert.That(sut.BplId, Is.EqualTo(1));
        Assert.That(sut.CardCode, Is.EqualTo("F0001"));
        Assert.That(sut.ProjectId, Is.EqualTo("PRJ"));
        Assert.That(sut.PaymentMethodCode, Is.EqualTo("BOLETO"));
        Assert.That(sut.ContractId, Is.EqualTo(8));
        Assert.That(sut.HasStartDate(), Is.True);
        Assert.That(sut.HasEndDate(), Is.True);
        // A fresh filter with no dates assigned must report both dates as absent, so the same test
        // also covers the unset branch of HasStartDate and HasEndDate.
        Assert.That(new InstallmentProvisionFilter().HasStartDate(), Is.False);
        Assert.That(new InstallmentProvisionFilter().HasEndDate(), Is.False);
    }

    /// <summary>
    /// Only Calculation with calculation type 100 counts as a calculation script; the same
    /// type under Recurrence, or another type under Calculation, must not.
    /// </summary>
    [TestCase(BillingTypeEnum.Recurrence, 100, false)]
    [TestCase(BillingTypeEnum.Calculation, 3, false)]
    [TestCase(BillingTypeEnum.Calculation, 100, true)]
    public void IsCalculationScript_DeveIndicarConsultaDoUsuario_SomenteQuandoFaturamentoForCalculadoComTipoDoUsuario(
        BillingTypeEnum faturamento,
        int tipoCalculo,
        bool esperado)
    {
        // Arrange
        var sut = new InstallmentProvisionDto
        {
            BillingTypeId = (int)faturamento,
            CalculationTypeId = tipoCalculo
        };

        // Assert
        Assert.That(sut.IsCalculationScript(), Is.EqualTo(esperado));
    }

    /// <summary>
    /// Here ClassificationUser holds only plain values, so the test just checks that each assigned
    /// property reads back unchanged.
    /// </summary>
    [Test]
    public void ClassificationUser_DeveGuardarVinculo_QuandoPreenchido()
    {
        // Arrange
        var sut = new ClassificationUser
        {
            Id = 1,
            ClassificationId = 7,
            UserCode = "manager"
        };

        // Assert
        Assert.That(sut.Id, Is.EqualTo(1));
        Assert.That(sut.ClassificationId, Is.EqualTo(7));
        Assert.That(sut.UserCode, Is.EqualTo("manager"));
    }
}
