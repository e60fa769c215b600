/*
 * Two classifications are named from one tag: the one the material contract uses and a free one
 * with "B" appended. The test opens the classifications screen, clicks the billing cell of each,
 * records the state each cell draws and presses OK. It then checks the stored flags and, in
 * finally, removes the free classification and the contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Classificações, a real click on 'Faturar pelo ContractPlus' of a classification a contract uses: the
    /// screen's ShowingEditor refuses the editor and the box keeps showing the stored value (it showed the click's tick, OK
    /// then stored 0); on a classification no contract uses the click ticks it and OK stores 1.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class RefusedCheckBoxTests
    {
        /// <summary>
        /// Company under which the material contract is created and later removed.
        /// </summary>
        private const int CompanyId = 910621;

        [Test]
        public void A_click_on_the_billing_box_of_a_classification_in_use_shows_no_tick()
        {
            var tag = AdditivePages.Tag("T1062");
            var contract = AddOn.Instance.OnUi(() =>
            {
                // The free classification is a sale type that no contract refers to, so its
                // billing box may be ticked.
                var free = DBContractOne.CreateObject<Classification>();
                free.Name = tag + "B"; free.TypeEnum = ClassificationTypeEnum.Sale;
                free.Add();
                // The contract's Id is returned so the finally block can remove it with
                // AdditivePages.Remove.
                return AddMaterialContract(tag, CompanyId, 1, 100m).Id;
            });
            var shown = new List<string>();
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(ClassificationForm)), form =>
                {
                    if (!(form is ClassificationForm)) return;
                    form.WindowState = FormWindowState.Maximized;
                    Pump(300);
                    var view = View(form, "grdClassification");
                    // This is the index of the underlying DataGridView column, used to read the
                    // drawn cell after each click.
                    var box = Display(view).Columns[Classification.FieldsName.AllowBillingByC1].Index;
                    // The in-use classification is clicked first, so the expected drawn states are
                    // "Unchecked" then "Checked".
                    foreach (var name in new[] { tag, tag + "B" })
                    {
                        // Single throws when the name is missing or repeated, so the tag must be
                        // unique to this run.
                        var row = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, Classification.FieldsName.Name)) == name);
                        ClickCell(view, Classification.FieldsName.AllowBillingByC1, row);
                        // the state Mono's check box cell draws
                        shown.Add(Convert.ToString(typeof(DataGridViewCheckBoxCell).GetMethod("GetCurrentValue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Display(view)[box, row], null)));
                    }
                    Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOK")).PerformClick());
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(shown, Is.EqualTo(new[] { "Unchecked", "Checked" }), "the box clicked on the classification in use, then on the one no contract uses");
                // ORDER BY Name puts tag before tag+"B", since a prefix sorts first, so "0"
                // belongs to the in-use classification and "1" to the free one.
                Assert.That(Names(@"SELECT ""AllowBillingByC1"" FROM ""IV_C1_Classification"" WHERE ""Name"" IN (" + Marker(0) + ", " + Marker(1) + @") ORDER BY ""Name""", tag, tag + "B"), Is.EqualTo(new[] { "0", "1" }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    // Only the free classification is removed here, its log rows before the row
                    // itself; the tag's classification goes with the contract in
                    // AdditivePages.Remove.
                    Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Name"" = " + Marker(0), tag + "B");
                    Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Name"" = " + Marker(0), tag + "B");
                    return AdditivePages.Remove(contract, tag, CompanyId);
                });
            }
        }
    }
}
