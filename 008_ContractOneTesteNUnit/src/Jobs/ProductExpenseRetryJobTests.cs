using System;
using System.Collections.Generic;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using NUnit.Framework;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// A product expense whose line is refused leaves nothing stored, so the corrected expense is then saved once
/// (header, periods and lines were written with no transaction: the retry was refused as a duplicate).
/// </summary>
[TestFixture, NonParallelizable]
public class ProductExpenseRetryJobTests
{
    private const string ItemCode = "MAT002";

    [Test]
    public void An_expense_refused_once_is_then_saved_once()
    {
        ProgramStart.Start(out _);
        IProductExpenseService service = new ProductExpenseService();
        var expense = DBContractOne.CreateObject<ProductExpense>();
        expense.ItemCode = ItemCode;
        expense.ItemName = "Tinta branca 18L";
        var period = DBContractOne.CreateObject<ProductExpensePeriod>();
        period.PeriodInitial = new DateTime(2026, 12, 1);
        period.PeriodFinal = new DateTime(2026, 12, 31);
        period.StatusEnum = ProductExpensePeriodStatusEnum.Active;
        var line = DBContractOne.CreateObject<ProductExpensePeriodLine>();
        line.Quantity = 5;
        line.StatusEnum = ProductExpensePeriodStatusEnum.Active;
        period.Lines.Add(line);
        expense.Periods.Add(period);
        try
        {
            // ProductExpenseForm's OK with a line whose contract was not given
            Assert.That(() => service.Add(expense), Throws.Exception.With.Message.EqualTo("Contrato não informado"));
            Assert.That(service.GetByItemCode(ItemCode), Is.Empty);

            line.ContractId = 1;
            service.Add(expense);

            var saved = service.GetByItemCode(ItemCode);
            Assert.That(saved.Count, Is.EqualTo(1));
            saved[0].FillPeriods();
            Assert.That(saved[0].Periods.Count, Is.EqualTo(1));
        }
        finally
        {
            foreach (var stored in service.GetByItemCode(ItemCode)) service.Remove(stored);
        }
    }

    /// <summary>
    /// The expense list filtered by the month its period spans lists the period (periods starting on the filter's first day
    /// or ending on its last were left out).
    /// </summary>
    [Test]
    public void A_period_on_the_filter_bounds_is_listed()
    {
        ProgramStart.Start(out _);
        var service = new ProductExpenseService();
        var expense = DBContractOne.CreateObject<ProductExpense>();
        expense.ItemCode = ItemCode;
        expense.ItemName = "Tinta branca 18L";
        var period = DBContractOne.CreateObject<ProductExpensePeriod>();
        period.PeriodInitial = new DateTime(2026, 12, 1);
        period.PeriodFinal = new DateTime(2026, 12, 31);
        period.StatusEnum = ProductExpensePeriodStatusEnum.Active;
        var line = DBContractOne.CreateObject<ProductExpensePeriodLine>();
        line.Quantity = 5;
        line.ContractId = 1;
        line.StatusEnum = ProductExpensePeriodStatusEnum.Active;
        period.Lines.Add(line);
        expense.Periods.Add(period);
        try
        {
            service.Add(expense);
            // Despesas' list with its default dates: the first and the last day of the month
            var filter = new ProductExpenseFilter(ItemCode, 0, new DateTime(2026, 12, 1), new DateTime(2026, 12, 31), ProductExpensePeriodStatusEnum.None);

            var listed = service.GetProductExpenseAndLinesBy(filter);
            Assert.That(listed.Count, Is.EqualTo(1));
            Assert.That(listed[0].Periods.Count, Is.EqualTo(1));
            Assert.That(service.GetProductExpenses(filter).Count, Is.EqualTo(1));
        }
        finally
        {
            foreach (var stored in service.GetByItemCode(ItemCode)) service.Remove(stored);
        }
    }
}
