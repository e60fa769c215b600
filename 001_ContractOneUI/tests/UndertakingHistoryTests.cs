/*
 * Creates two undertakings on the UI thread through UndertakingService and deletes the second
 * through the same service. It then opens the undertakings list and clicks Histórico under the
 * grid context menu's Alterações item. Every row of the history window's grid is collected as its
 * code followed by its history text. All codes share a random tag, so only this run's rows are
 * compared against the two creations and the one deletion. In finally the kept undertaking is
 * deleted, and every history row whose code starts with the tag is removed from
 * IV_C1_UndertakingHist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Undertakings.Services;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Undertakings;
using NUnit.Framework;
using ApplicationSAP = Obberel.UI.ApplicationSAP;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Empreendimento, the list's Alterações > Histórico: two undertakings made, one deleted: the window lists
    /// every undertaking's history, the deleted one's deletion among it (it listed the rows of undertaking 0: none).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class UndertakingHistoryTests
    {
        [Test]
        public void The_history_lists_every_undertakings_creation_and_deletion()
        {
            // Five hex digits of a new GUID follow the ZZ922 prefix, for example ZZ9223f9a2, and A
            // or B is appended per undertaking. Both the assertion and the cleanup filter on this
            // tag.
            var tag = "ZZ922" + Guid.NewGuid().ToString("N").Substring(0, 5);
            var service = new UndertakingService(new UndertakingProductService());
            var kept = AddOn.Instance.OnUi(() =>
            {
                // ToList forces both undertakings to be created inside this UI-thread call, before
                // the delete below runs.
                var undertakings = new[] { "A", "B" }.Select(code =>
                {
                    var undertaking = DBContractOne.CreateObject<Undertaking>();
                    undertaking.Code = tag + code;
                    undertaking.Name = "Empreendimento de teste 92.2 " + code;
                    undertaking.Country = "BR";
                    service.Add(undertaking);
                    return undertaking;
                }).ToList();
                // B is deleted through the service so that its deletion should appear in the
                // history. A is kept and returned so the finally block can delete it.
                service.Delete(undertakings[1]);
                return undertakings[0];
            });
            try
            {
                var entry = Entry(typeof(UndertakingListForm));
                var rows = AddOn.Instance.OnUi(() =>
                {
                    var list = Open<UndertakingListForm>(() => ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    // The history item sits two levels deep: the grid's context menu item
                    // Alterações, whose drop-down holds Histórico.
                    var changes = (ToolStripMenuItem)Find(list, "gridUndertaking").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Alterações");
                    var shown = new List<string>();
                    // Registered before the click below. The handler reads every grid row, then
                    // closes the history window.
                    WhenShown<HistoricForm>(list, history =>
                    {
                        var view = View(history, "gridHist");
                        // Each row becomes its Code and Hist display texts joined by a space, for
                        // example the tag plus A, then Criação de empreendimento.
                        shown.AddRange(Enumerable.Range(0, view.RowCount).Select(h => view.GetRowCellDisplayText(h, "Code") + " " + view.GetRowCellDisplayText(h, "Hist")));
                        history.Close();
                    });
                    changes.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Histórico").PerformClick();
                    list.Dispose();
                    return shown;
                });
                // Rows of other undertakings are dropped by the tag prefix. EquivalentTo ignores
                // order but still needs exactly these three rows, so a missing or duplicated row
                // fails.
                Assert.That(rows.Where(r => r.StartsWith(tag)), Is.EquivalentTo(new[]
                {
                    tag + "A Criação de empreendimento", tag + "B Criação de empreendimento", tag + "B Exclusão de empreendimento"
                }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    service.Delete(kept);
                    // The pattern tag% matches the history rows of both codes, including those of
                    // B, which was already deleted above.
                    return Execute(@"DELETE FROM ""IV_C1_UndertakingHist"" WHERE ""Code"" LIKE " + Marker(0), tag + "%");
                });
            }
        }
    }
}
