/*
 * Checks the three value boxes in the footer of a viewed contract after a service additive is
 * added. The contract is created and activated, and a service line is typed in the additive
 * manager's serviceGrid. The test asserts that the additive reported no errors, then opens the
 * contract with Visualizar and joins the three boxes' text.
 */
using System;
using System.Linq;
using ContractOne.DI.Contracts.Additivies;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// An active provider contract with a service additive applied, opened with Visualizar: the footer's 'Valor contratado'
    /// shows the contract's value with its additives, and 'Medição Inicial' and 'Distrato' their sums (all three stayed empty).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractFooterTotalsTests
    {
        private const int CompanyId = 910401;

        [Test]
        public void Visualizar_shows_the_contracted_value_initial_measurement_and_distrato()
        {
            var tag = AdditivePages.Tag("T104");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, CompanyId)));
            string shown = null;
            try
            {
                var added = AdditivePages.OnManager(contract, "navBarItemNewAdditive", form =>
                {
                    var view = View(form, "serviceGrid");
                    // SRV001 goes in the new-item row; the other fields are then typed on the last
                    // row, the one just added.
                    TypeCell(view, DevExpress.XtraGrid.GridControl.NewItemRowHandle, ContractAdditiveLine.FieldsName.ItemCode, "SRV001");
                    foreach (var (field, value) in new (string, object)[] { ("Quantity", 4m), ("PriceUnit", 150m), ("BillingType", 2), ("RecurrenceType", 2), ("InstallmentsTotal", 1),
                        ("DueDate", DateTime.Today.AddMonths(1)), ("UsageId", 12), ("MeasurementById", 1), ("MeasureUnitId", "h"), ("WhsCode", "01") })
                        TypeCell(view, view.RowCount - 1, field, value);
                });
                // added.ToString() serves as the failure message, so the additive's outcome is
                // shown when Errors is not empty.
                Assert.That(added.Errors, Is.Empty, added.ToString());
                OnContract(contract, "navBarItemContractView", form =>
                {
                    shown = string.Join(" / ", new[] { "editTextActual", "editTextInitialMsr", "editTextDisagreement" }.Select(n => Find(form, n).Text));
                    form.Dispose();
                });
                // The additive's 4 × 150 = 600 plus the contract's 400 gives the expected
                // 1,000.00; both other sums stay at zero.
                Assert.That(shown, Is.EqualTo("1,000.00 / 0.00 / 0.00"), "Valor contratado (400.00 and the additive's 600.00) / Medição Inicial / Distrato");
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}
