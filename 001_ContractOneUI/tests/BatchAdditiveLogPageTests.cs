/*
 * Runs the batch additive screen on one test contract and records the selected tab after Executar
 * and after Reprocessar. It then checks that the run stored the new payment terms for that
 * contract. The contract is created and activated first. The batch form is opened from the manager
 * and found among the open forms, and the contract's row is ticked before the terms are set and
 * the run is pressed. The form is disposed in a finally inside the callback, and the contract is
 * removed in the outer finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Additivies;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Aditivo em Lote: after Executar the form shows its 'Log de Envio' page (the main page disabled),
    /// and Reprocessar brings the main page back.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class BatchAdditiveLogPageTests
    {
        [Test]
        public void Executar_shows_the_log_page_and_Reprocessar_the_main_page()
        {
            var tag = AdditivePages.Tag("T713");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, 971301, 2, 100m)));
            string afterRun = null, afterReprocess = null;
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    RetentionScreen.Link(manager, "navBarAddBatchAdditive");
                    // Link opens the batch form apart from the manager, so it is looked up among
                    // the open forms; Single needs exactly one undisposed instance.
                    var form = Application.OpenForms.OfType<ContractAdditiveBatchForm>().Single(f => !f.IsDisposed);
                    try
                    {
                        // Single requires exactly one TabControl inside the page control.
                        var tabs = All(Find(form, "additivePageControl")).OfType<TabControl>().Single();
                        var view = (DevExpress.XtraGrid.Views.Grid.GridView)RetentionScreen.Field(form, "gridViewContract");
                        // The contract is ticked by clicking the check column of the row whose Id
                        // matches it.
                        RetentionScreen.ClickCell(view, RetentionScreen.CheckColumn(view, null), Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, "Id")) == contract));
                        ((CheckBox)Find(form, "chkPaymentTerms")).Checked = true;
                        // '-1' is typed as the new payment terms, the value expected in the stored
                        // adjustment below.
                        Type(form, "txtNewPaymentTerms", "-1");
                        RetentionScreen.Press(form, "btnExecut");
                        // The tab text is read straight after each press.
                        afterRun = tabs.SelectedTab.Text;
                        RetentionScreen.Press(form, "ReprocessContractsWithErrors");
                        afterReprocess = tabs.SelectedTab.Text;
                    }
                    finally { form.Dispose(); }
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Read returns the values as text; a single '-1' means exactly one adjustment was
                // made for the contract.
                Assert.That(AdditivePages.Read(@"SELECT m.""NewPaymentTerms"" FROM ""IV_C1_ContractAdditiveMultipleAdjustment"" m JOIN ""IV_C1_ContractAdditive"" a ON a.""Id"" = m.""ContractAdditiveId"" WHERE a.""ContractId"" = " + Marker(0), contract),
                    Is.EqualTo(new[] { "-1" }), "the run made the additive");
                Assert.That(afterRun, Is.EqualTo("Log de Envio"), "Executar shows the log page");
                Assert.That(afterReprocess, Is.EqualTo("Aditivo em Lote"), "Reprocessar shows the main page");
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 971301));
            }
        }
    }
}
