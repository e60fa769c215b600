/*
 * Tests for DocumentToBillDto show that ReleaseInstallmentEnum and U_ReleaseInstallment read and
 * write one stored value. Setting the integer yields the matching enum member, and setting the
 * enum yields its integer cast. A third test fills the remaining properties through an object
 * initializer and reads each one back unchanged. Each test builds its own instance, so no state is
 * shared between them.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments;

[TestFixture]
public class DocumentToBillDtoTests
{
    [Test]
    public void ReleaseInstallmentEnum_DeveRefletirValorInteiro_QuandoUReleaseInstallmentForAtribuido()
    {
        // Only the integer property is set. The enum is cast here so the test holds whatever
        // number Grouped maps to.
        var sut = new DocumentToBillDto { U_ReleaseInstallment = (int)ReleaseInstallmentTypeEnum.Grouped };

        var resultado = sut.ReleaseInstallmentEnum;

        Assert.That(resultado, Is.EqualTo(ReleaseInstallmentTypeEnum.Grouped));
    }

    [Test]
    public void ReleaseInstallmentEnum_DeveAtualizarValorInteiro_QuandoEnumForAtribuido()
    {
        // A default instance ensures the integer read below can only come from the enum setter.
        var sut = new DocumentToBillDto();

        sut.ReleaseInstallmentEnum = ReleaseInstallmentTypeEnum.Simple;

        var resultado = sut.U_ReleaseInstallment;

        Assert.That(resultado, Is.EqualTo((int)ReleaseInstallmentTypeEnum.Simple));
    }

    [Test]
    public void Propriedades_DevemManterValoresAtribuidos_QuandoDtoForPreenchido()
    {
        // A fixed date is used so that DueDate can be compared for exact equality.
        var vencimento = new DateTime(2026, 10, 20);
        var sut = new DocumentToBillDto
        {
            Id = 1,
            CardCode = "C001",
            DueDate = vencimento,
            UsageId = 9,
            CompanyId = 3,
            ProjectId = "PRJ",
            GroupNum = 2,
            PaymentMethod = "BOLETO",
            ContractId = 100,
            ContractGroupingParameter = true
        };

        // Each assertion passes the property name as its message, so a failure names the field
        // that did not round-trip.
        Assert.That(sut.Id, Is.EqualTo(1), "sut.Id");
        Assert.That(sut.CardCode, Is.EqualTo("C001"), "sut.CardCode");
        Assert.That(sut.DueDate, Is.EqualTo(vencimento), "sut.DueDate");
        Assert.That(sut.UsageId, Is.EqualTo(9), "sut.UsageId");
        Assert.That(sut.CompanyId, Is.EqualTo(3), "sut.CompanyId");
        Assert.That(sut.ProjectId, Is.EqualTo("PRJ"), "sut.ProjectId");
        Assert.That(sut.GroupNum, Is.EqualTo(2), "sut.GroupNum");
        Assert.That(sut.PaymentMethod, Is.EqualTo("BOLETO"), "sut.PaymentMethod");
        Assert.That(sut.ContractId, Is.EqualTo(100), "sut.ContractId");
        Assert.That(sut.ContractGroupingParameter, Is.True, "sut.ContractGroupingParameter");
    }
}
