using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo opens the windows the contract screen's first-commit fields name (issue 79): Descontos/Impostos'
    /// 'Adicionar Parcelas' opens the discount instalments window, whose lines join the discounts grid.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractDetailWindowsTests
    {
        [Test]
        public void Adicionar_Parcelas_puts_the_discount_instalments_in_the_discounts_grid() => OnNewContract(form =>
        {
            var dueDates = AddOn.Instance.OnUi(() =>
            {
                Type(form, "txtDateConclusion", DateTime.Today.AddMonths(12));
                WhenShown<Contracts.ContracDiscountInstallmentsForm>(form, window =>
                {
                    Type(window, "txtQuantity", 3);
                    Type(window, "txtInstallmentValue", 100m);
                    Type(window, "txtDueDate", DateTime.Today.AddDays(1));
                    ((IButtonControl)Find(window, "btnOk")).PerformClick();
                });
                ((IButtonControl)Find(form, "btnAddInstallments")).PerformClick();
                Pump(300);
                var view = View(form, "grdDiscount");
                return string.Join(",", Enumerable.Range(0, view.RowCount).Select(r => ((DateTime)view.GetRowCellValue(r, nameof(ContractDiscountLine.DueDate))).ToString("yyyy-MM-dd")));
            });
            Assert.That(dueDates, Is.EqualTo(string.Join(",", Enumerable.Range(0, 3).Select(m => DateTime.Today.AddDays(1).AddMonths(m).ToString("yyyy-MM-dd")))));
        });
    }
}
