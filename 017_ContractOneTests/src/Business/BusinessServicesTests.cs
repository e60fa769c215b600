/*
 * Exercises several ContractOne Business services, each over Moq repositories, so a test controls
 * what is stored and checks which repository calls follow. A cost-center period whose final date
 * changed must be replaced. An already stored period or user must not be added again. Two sale-rep
 * ranges starting the same day must be refused, as must a readjustment with no installment on or
 * after the anniversary. A quotation reply's expense must be added under the stored supplier
 * line's Id.
 */
using System;
using System.Collections.Generic;
using ContractOne.Business.CenterCostPeriods;
using ContractOne.Business.CenterCostUsers;
using ContractOne.Business.Contracts;
using ContractOne.Business.Quotations;
using ContractOne.Business.Readjustment;
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Quotations;
using ContractOne.Domain.Security.Settings.CenterCostPeriods;
using ContractOne.Domain.Security.Settings.CenterCostUsers;
using ContractOne.Infra.Archives;
using Moq;

namespace ContractOne.Tests.Business;

/// <summary>
/// Services of the Business layer, each against mocked repositories.
/// </summary>
[TestFixture]
public class BusinessServicesTests
{
    /// <summary>
    /// Fixed DimCode, OcrCode and initial date, so periods built here differ only by Id and final
    /// date.
    /// </summary>
    private static CenterCostPeriod Period(int id, DateTime final) => new CenterCostPeriod
        { Id = id, DimCode = "1", OcrCode = "CC1", DateInactivityInitial = new DateTime(2090, 1, 1), DateInactivityFinal = final };

    [Test]
    public void CenterCostPeriod_OnlyTheFinalDateChanged_IsSaved()
    {
        // A mutable list, so the Remove callback changes what later GetAllCenterCostPeriods calls
        // return.
        var stored = new List<CenterCostPeriod> { Period(1, new DateTime(2090, 1, 31)) };
        var repository = new Mock<ICenterCostPeriodRepository>();
        // Returns a fresh copy on each call, so the service sees removals made through the mock.
        repository.Setup(r => r.GetAllCenterCostPeriods()).Returns(() => new List<CenterCostPeriod>(stored));
        repository.Setup(r => r.Remove(It.IsAny<CenterCostPeriod>())).Callback<CenterCostPeriod>(p => stored.RemoveAll(s => s.Id == p.Id));
        // Same Id and start as the stored period; only the final date moves, from Jan 31 to Feb
        // 28.
        var edited = Period(1, new DateTime(2090, 2, 28));

        new CenterCostPeriodService(repository.Object).SaveFromList(new CenterCostPeriodModel { centerCostPeriods = new List<CenterCostPeriod> { edited } });

        // The change is expected as a Remove of the edited period plus an Add carrying Feb 28.
        repository.Verify(r => r.Remove(edited));
        repository.Verify(r => r.Add(It.Is<CenterCostPeriod>(p => p.DateInactivityFinal == new DateTime(2090, 2, 28))));
    }

    [Test]
    public void CenterCostPeriod_AlreadyStored_IsNotAddedAgain()
    {
        var repository = new Mock<ICenterCostPeriodRepository>();
        repository.Setup(r => r.GetAllCenterCostPeriods()).Returns(new List<CenterCostPeriod> { Period(1, new DateTime(2090, 1, 31)) });

        // Id 0 but otherwise equal to the stored period, so the service must match on the other
        // fields to skip the Add.
        new CenterCostPeriodService(repository.Object).Add(Period(0, new DateTime(2090, 1, 31)));

        repository.Verify(r => r.Add(It.IsAny<CenterCostPeriod>()), Times.Never);
    }

    [Test]
    public void CenterCostUser_AlreadyStored_IsNotAddedAgain()
    {
        var repository = new Mock<ICenterCostUserRepository>();
        repository.Setup(r => r.GetAllCenterCostUsers()).Returns(new List<CenterCostUser> { new CenterCostUser { Id = 1, DimCode = "1", OcrCode = "CC1", UserName = "manager" } });

        // Same DimCode, OcrCode and UserName as the stored user, with no Id.
        new CenterCostUserService(repository.Object).Add(new CenterCostUser { DimCode = "1", OcrCode = "CC1", UserName = "manager" });

        repository.Verify(r => r.Add(It.IsAny<CenterCostUser>()), Times.Never);
    }

    [Test]
    public void SaleRepRanges_TwoPeriodsStartingOnTheSameDay_AreRefused()
    {
        // Both ranges start on 2090-01-01 and differ only in their final month, 1 or 2.
        AdditiveLineSaleRepRange Range(int endMonth) => new AdditiveLineSaleRepRange
        {
            RevenueTypeId = 1, InitialValue = 0.01M, EndValue = 100M, Percent = 5,
            EffectiveDateInitial = new DateTime(2090, 1, 1), EffectiveDateFinal = new DateTime(2090, endMonth, 28)
        };

        Assert.Throws<Exception>(() => new AdditiveLineSaleRepRangeService().Validate(new List<AdditiveLineSaleRepRange> { Range(1), Range(2) }));
    }

    [Test]
    public void Readjustment_NoInstallmentOnOrAfterTheAnniversary_IsRefused()
    {
        var contractLine = new ContractOne.Domain.Contracts.ContractLines.ContractLine { ItemCode = "1", ItemName = "Item" };

        // Assert.Throws wants exactly Exception, so a NullReferenceException from the null
        // dependencies would fail the test. The empty installment list means none falls on or
        // after 2090-01-01.
        Assert.Throws<Exception>(() => new ReadjustmentService(null, null)
            .ValidInstallmentsFromReadjustment(contractLine, new List<Installment>(), true, new DateTime(2090, 1, 1)));
    }

    [Test]
    public void QuotationReply_ExpensesAreStoredOnTheSupplierLine()
    {
        var quotations = new Mock<IQuotationRepository>();
        quotations.Setup(r => r.GetByKey(1)).Returns(new Quotation { Id = 1, StatusId = 9 });
        var suppliers = new Mock<IQuotationSupplierRepository>();
        // The stored supplier F1 with Id 5, still on quotation.
        suppliers.Setup(r => r.GetByQuotationId(1)).Returns(new List<QuotationSupplier>
            { new QuotationSupplier { Id = 5, QuotationId = 1, SupplierId = "F1", Status = QuotationSupplierStatusEnum.OnQuotation } });
        var supplierLines = new Mock<IQuotationSupplierLineRepository>();
        supplierLines.Setup(r => r.GetBySupplierId(1, "F1")).Returns(new List<QuotationSupplierLine>
            { new QuotationSupplierLine { Id = 7, QuotationId = 1, QuotationLineId = 3, Quantity = 1 } });
        var lines = new Mock<IQuotationLineRepository>();
        lines.Setup(r => r.GetByQuotationId(1)).Returns(new List<QuotationLine>());
        var expenses = new Mock<IQuotationSupplierLineAdditionalExpensesRepository>();
        // No stored expenses, so the reply's single expense is new.
        expenses.Setup(r => r.GetBySupplierLineId(7)).Returns(new List<QuotationSupplierLineAdditionalExpenses>());
        var connection = new Mock<IConnectionControl>();
        // StartTrans returns the same mock, so the transaction calls land on it.
        connection.Setup(c => c.StartTrans(null)).Returns(connection.Object);
        var reply = new QuotationSupplier
        {
            QuotationId = 1, SupplierId = "F1", ConditionPayment = 1, Archives = new List<Archive>(),
            Lines = new List<QuotationSupplierLine> { new QuotationSupplierLine { QuotationLineId = 3, PriceUnit = 10,
                Expenses = new List<QuotationSupplierLineAdditionalExpenses> { new QuotationSupplierLineAdditionalExpenses { ExpnsCode = 1, LineTotal = 5 } } } }
        };

        new QuotationService(quotations.Object, lines.Object, suppliers.Object, Mock.Of<IQuotationLineItensRepository>(), supplierLines.Object,
            expenses.Object, connection.Object, Mock.Of<IQuotationSupplyAttachRepository>(), Mock.Of<IArchiveRepository>()).Update(reply, false);

        // The expense must be added with supplier line Id 7 and its LineTotal of 5.
        expenses.Verify(r => r.Add(It.Is<QuotationSupplierLineAdditionalExpenses>(e => e.QuotationSupplierLineId == 7 && e.LineTotal == 5)));
    }
}
