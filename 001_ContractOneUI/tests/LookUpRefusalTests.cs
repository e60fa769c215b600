/*
 * Drives four screens through AddOn.Instance and checks what their look-up cells keep, whether a
 * code is picked from a list or typed into the cell. Each test first seeds rows on the UI thread
 * with OnUi. It then opens a screen with Click(Entry(...)), whose callback returns early for any
 * form not of the expected type. It works the grid cells and saves, and asserts that
 * outcome.Errors is empty and what the cells or tables hold. Each finally block deletes the seeded
 * and saved rows, so a failed assertion still removes them. NonParallelizable keeps these tests
 * from running at the same time over the one add-on instance and the fixed codes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.UI.Contracts;
using ContractOne.UI.Settings;
using ContractOne.UI.Settings.BranchItemGroups;
using ContractOne.UI.Undertakings;
using ContractOne.UI.Undertakings.Products.UndertakingProducts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// What a screen's look-up handlers refuse is not kept: a warehouse (Parâmetros Gerais) or an item group
    /// (Grupos de item por filial) already listed is not listed again, picked or typed; a distribution tax typed on a
    /// classification that is not Pulverizado is refused as the pick is; an owner's partner code typed into its cell gets
    /// its name though the owner view's own handler refreshes the view (closing the editor) first.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class LookUpRefusalTests
    {
        [Test]
        public void A_warehouse_already_listed_picked_or_typed_on_the_new_row_is_kept_once()
        {
            // Company source 956001 with business place 1 and the two warehouses Z56A and Z56B are
            // the only rows seeded here, so the look-up can offer these codes.
            AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (956001, 'Empresa I56', 1)");
                return Execute(@"INSERT INTO ""OWHS"" (""WhsCode"", ""WhsName"") VALUES ('Z56A', 'Armazem A'), ('Z56B', 'Armazem B')");
            });
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(SettingForm)), form =>
                {
                    if (!(form is SettingForm)) return;
                    var view = View(form, "grdStockPatrimony");
                    // its tabs clicked, as a user reaches the grid
                    for (Control c = Display(view); c != null; c = c.Parent)
                        if (c is DevExpress.XtraTab.XtraTabPage page && page.TabControl != null) page.TabControl.SelectedTabPage = page;
                    // The steps are: pick Z56A, type Z56B, pick Z56A again, type Z56A again. The
                    // first two give two rows and the last two repeat a listed code, so only two
                    // rows should be saved.
                    foreach (var (code, typed) in new[] { ("Z56A", false), ("Z56B", true), ("Z56A", false), ("Z56A", true) })
                    {
                        // A pick goes to GridControl.NewItemRowHandle, the grid's new-item row,
                        // through the look-up button. A typed code clicks the row at index
                        // RowCount, just past the listed rows, and sets the active editor.
                        if (!typed) { PickedLookUpCellTests.Pick(view, GridControl.NewItemRowHandle, "WhsCode", "WhsCode", code); continue; }
                        Screens.Click(view, view.RowCount, "WhsCode");
                        view.ActiveEditor.EditValue = code;
                        // CloseEditor commits the typed code to the cell, which is the point where
                        // the screen's handler keeps or refuses it; Pump(300) then runs before the
                        // next step.
                        view.CloseEditor();
                        Pump(300);
                    }
                    Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // ORDER BY Id returns rows in the order they were saved, so the two-element array
                // checks both order and count; a duplicate Z56A would make a third element.
                Assert.That(Names(@"SELECT ""WhsCode"" || '/' || ""WhsName"" FROM ""IV_C1_StockPatrimony"" WHERE ""WhsCode"" LIKE 'Z56%' ORDER BY ""Id"""),
                    Is.EqualTo(new[] { "Z56A/Armazem A", "Z56B/Armazem B" }));
            }
            finally
            {
                // Deletion uses LIKE 'Z56%' rather than the two codes one by one, so any extra
                // saved row is removed as well.
                AddOn.Instance.OnUi(() =>
                {
                    Execute(@"DELETE FROM ""IV_C1_StockPatrimony"" WHERE ""WhsCode"" LIKE 'Z56%'");
                    Execute(@"DELETE FROM ""OWHS"" WHERE ""WhsCode"" LIKE 'Z56%'");
                    return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = 956001");
                });
            }
        }

        [Test]
        public void An_item_group_already_listed_picked_or_typed_on_an_added_line_is_not_saved_again()
        {
            // Groups 956 and 957 are seeded with distinct names, so each pair of "code/name" in
            // the result shows which group a line took.
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""OITB"" (""ItmsGrpCod"", ""ItmsGrpNam"") VALUES (956, 'Grupo Z56A'), (957, 'Grupo Z56B')"));
            // shown is filled from inside the modal screen, with one "code/name" per grid row or
            // the text of an exception, and it is only asserted after Click returns.
            var shown = new System.Collections.Generic.List<string>();
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(SettingForm)), form =>
                {
                    if (!(form is SettingForm)) return;
                    ((Obberel.UI.CheckBox)Find(form, "chkEnableItemGroupInBranch")).Checked = true;
                    // driven makes sure work is queued once, although the watcher callback below
                    // runs on every tick. filter holds the text that the next choose-from-list
                    // form is answered with.
                    var driven = false;
                    string filter = null;
                    Action<BranchItemGroupForm> work = groups =>
                    {
                        try
                        {
                            Type(groups, "editTextBPLId", 1);
                            var view = View(groups, "dataGridItemGroup");
                            // The steps are: pick "Grupo Z56A" (956), type 957, type 956 (already
                            // listed), pick "Grupo Z56B" (957, already listed). The third and
                            // fourth lines should stay empty.
                            foreach (var (code, typed) in new[] { ("Grupo Z56A", false), ("957", true), ("956", true), ("Grupo Z56B", false) })
                            {
                                ((IButtonControl)Find(groups, "buttonAdd")).PerformClick();
                                Pump(200);
                                // buttonAdd appends a line, so the line just added is at RowCount
                                // - 1 when its code cell is clicked.
                                Screens.Click(view, view.RowCount - 1, "GrpCode");
                                if (typed) { view.ActiveEditor.EditValue = code; view.CloseEditor(); }
                                else { filter = code; Screens.PressButton(view); }
                                // Clicking the name cell moves off the code cell, as a user would,
                                // before the next line is added.
                                Screens.Click(view, view.RowCount - 1, "GrpName");
                            }
                            // Every row is recorded, and only the last four are asserted, because
                            // the grid may already hold lines for branch 1.
                            shown.AddRange(Enumerable.Range(0, view.RowCount).Select(h => view.GetRowCellValue(h, "GrpCode") + "/" + view.GetRowCellValue(h, "GrpName")));
                        }
                        catch (Exception ex) { shown.Add(ex.ToString()); }
                        finally { groups.Close(); }
                    };
                    // the screen opens modal: it is used at the watcher's first tick, then closed; its lists are answered
                    // with the first record their filter shows
                    BeforeWatcher(() =>
                    {
                        // top is the last visible modal form. If it is a ChooseFromListForm,
                        // filter is written into its first TextBox and row 0, when there is one,
                        // is selected with DialogResult OK. The callback returns true only when
                        // neither a list nor a BranchItemGroupForm is modal.
                        var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        var list = top?.GetType().Name == "ChooseFromListForm" ? top.Controls.OfType<DataGridView>().First() : null;
                        if (list != null)
                        {
                            top.Controls.OfType<TextBox>().First().Text = filter;
                            if (list.Rows.Count > 0) { list.Rows[0].Selected = true; top.DialogResult = DialogResult.OK; }
                            return false;
                        }
                        if (!(Modal() is BranchItemGroupForm groups)) return true;
                        // BeginInvoke queues work on the modal form's message loop, so the watcher
                        // tick returns at once while work then drives the screen.
                        if (!driven) { driven = true; groups.BeginInvoke(new Action(() => work(groups))); }
                        return false;
                    }, () => ((IButtonControl)Find(form, "buttonBranchItemGroup")).PerformClick());
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Given the pick and type sequence, the expected last four lines are 956 and 957
                // with their names, then two lines left at code 0 with no name, which shows that
                // the repeated groups were not taken.
                Assert.That(shown.Skip(shown.Count - 4), Is.EqualTo(new[] { "956/Grupo Z56A", "957/Grupo Z56B", "0/", "0/" }), "the lines added: the groups already listed are not taken (" + string.Join(" // ", shown) + ")");
            }
            finally
            {
                // Only the two seeded groups are removed; the branch lines that were kept are not
                // deleted here.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""OITB"" WHERE ""ItmsGrpCod"" IN (956, 957)"));
            }
        }

        [Test]
        public void A_distribution_tax_typed_on_a_classification_not_sprayed_is_refused()
        {
            // An active withholding code Z56W at rate 15 and a Buy classification are seeded. The
            // classification is created through the object model, so Add gives back the Id that
            // the screen's row and the later queries are matched on.
            var id = AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""OWHT"" (""WTCode"", ""WTName"", ""Rate"", ""Inactive"") VALUES ('Z56W', 'Retido Z56', 15, 'N')");
                var classification = DBContractOne.CreateObject<Classification>();
                classification.Name = "Compra Z56"; classification.TypeEnum = ClassificationTypeEnum.Buy;
                classification.Add();
                return classification.Id;
            });
            // kept is read inside the screen and asserted after Click returns.
            object kept = null;
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(ClassificationForm)), form =>
                {
                    if (!(form is ClassificationForm)) return;
                    var view = View(form, "grdClassification");
                    // Single finds the seeded classification's row by Id; it throws if that row is
                    // missing or appears twice.
                    var row = Enumerable.Range(0, view.RowCount).Single(h => (view.GetRow(h) as Classification)?.Id == id);
                    Screens.Click(view, row, "DistributionTaxWtCode");
                    view.ActiveEditor.EditValue = "Z56W";
                    view.CloseEditor();
                    // Clicking Name leaves the tax cell, so the value in kept is the one left
                    // after the refusal, not the one typed.
                    Screens.Click(view, row, "Name");
                    kept = view.GetRowCellValue(row, "DistributionTaxWtCode");
                    Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOK")).PerformClick());
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Is.Null.Or.Empty accepts a refused cell that holds either null or an empty
                // string.
                Assert.That(kept, Is.Null.Or.Empty, "the cell after the refused code");
                // COALESCE turns a null column into '', so one row holding "" passes whether the
                // column was cleared or never set.
                Assert.That(Names(@"SELECT COALESCE(""DistributionTaxWtCode"", '') FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), id), Is.EqualTo(new[] { "" }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    // Log rows share the classification's Id and are deleted before the
                    // classification itself.
                    Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), id);
                    Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), id);
                    return Execute(@"DELETE FROM ""OWHT"" WHERE ""WTCode"" = 'Z56W'");
                });
            }
        }

        [Test]
        public void Owners_typed_and_picked_on_a_new_period_are_saved_with_their_names()
        {
            // The undertaking ZZT56 gets a non-postable parent unit ZZT56 and a postable child
            // unit ZZU56 under it. The period and its owners are added to the child. StateRecord
            // New makes Save insert each record.
            var undertakingId = AddOn.Instance.OnUi(() =>
            {
                var undertaking = DBContractOne.CreateObject<Undertaking>();
                undertaking.Code = "ZZT56"; undertaking.Name = "Empreendimento Z56"; undertaking.StateRecord = Obberel.DI.eState.New;
                undertaking.Save();
                foreach (var (code, parent) in new[] { ("ZZT56", (string)null), ("ZZU56", "ZZT56") })
                {
                    var product = DBContractOne.CreateObject<UndertakingProduct>();
                    product.UndertakingId = undertaking.Id; product.Code = code; product.Name = "Unidade " + code; product.ParentCode = parent;
                    product.Postable = parent != null; product.StatusEnum = UndertakingProductStatusEnum.Available; product.StateRecord = Obberel.DI.eState.New;
                    product.Save();
                }
                return undertaking.Id;
            });
            // owners is a FROM fragment that joins owner to period to product, filtered to this
            // undertaking through Marker(0). The assertion reuses it with undertakingId as the
            // bound value.
            var owners = @"""IV_C1_UndertakingProductOwner"" o JOIN ""IV_C1_UndertakingProductPeriod"" p ON p.""Id"" = o.""UndertakingProductPeriodId""
                JOIN ""IV_C1_UndertakingProduct"" u ON u.""Id"" = p.""ProductId"" WHERE u.""UndertakingId"" = " + Marker(0);
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(UndertakingListForm)), list =>
                {
                    if (!(list is UndertakingListForm)) return;
                    var undertakings = View(list, "gridUndertaking");
                    // Focusing the seeded undertaking makes the products screen open on its units.
                    undertakings.FocusedRowHandle = Enumerable.Range(0, undertakings.RowCount).Single(h => (undertakings.GetRow(h) as Undertaking)?.Id == undertakingId);
                    var units = Open<ProductUnitForm>(() => Nav(list, "navBarItemProducts"));
                    var tree = (DevExpress.XtraTreeList.TreeList)Find(units, "treeViewProductsUnit");
                    // The postable unit ZZU56 is focused so that btnAddPeriod adds the period to
                    // it.
                    tree.FocusedNode = tree.FindNodeByFieldValue("Code", "ZZU56");
                    var form = Open<UndertakingProductOwnerForm>(() => ((IButtonControl)Find(units, "btnAddPeriod")).PerformClick());
                    Type(form, "txtEffectiveDateInitial", DateTime.Today);
                    var view = View(form, "gridOwner");
                    // The add-owner item is a BarButtonItem, not a Control, so it is read from its
                    // private field by reflection.
                    var addOwner = (DevExpress.XtraBars.BarButtonItem)typeof(UndertakingProductOwnerForm).GetField("barButtonItemAddOwner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                    // F0002 is added through the drop-down and typed into the cell; F0001 is added
                    // through the bar item and picked, with Answering choosing it from the list.
                    // Each owner gets 50, so the period's shares add up to 100.
                    foreach (var (partner, typed) in new[] { ("F0002", true), ("F0001", false) })
                    {
                        if (typed) ((IButtonControl)Find(form, "dropDownAddOwnerOrBenef")).PerformClick(); else addOwner.PerformClick();
                        Screens.Click(view, view.RowCount - 1, "CardCode");
                        if (typed) { view.ActiveEditor.EditValue = partner; view.CloseEditor(); }
                        else Screens.Answering(partner, () => Screens.PressButton(view));
                        TypeCell(view, view.RowCount - 1, "PercentageParticipationProduct", 50m);
                    }
                    // OK is pressed up to two times, and only while the owner form is still open.
                    for (var i = 0; i < 2 && !form.IsDisposed; i++) Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                    Screens.Answering(null, () => ((IButtonControl)Find(units, "btnSave")).PerformClick());
                    if (!form.IsDisposed) form.Dispose();
                    units.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Each expected entry pairs a code with a non-empty name. For F0002 this shows
                // that the typed code got its name even though the owner view refreshes first.
                Assert.That(Names(@"SELECT o.""CardCode"" || '/' || COALESCE(o.""CardName"", '') FROM " + owners + @" ORDER BY o.""Id""", undertakingId),
                    Is.EqualTo(new[] { "F0002/Servicos Delta ME", "F0001/Construtora Gama Ltda" }));
            }
            finally
            {
                // Rows are deleted child first (owners, then periods, then products, then the
                // undertaking), and each level is selected through nested subqueries on the
                // undertaking id.
                AddOn.Instance.OnUi(() =>
                {
                    var products = @"(SELECT ""Id"" FROM ""IV_C1_UndertakingProduct"" WHERE ""UndertakingId"" = " + Marker(0) + ")";
                    var periods = @"(SELECT ""Id"" FROM ""IV_C1_UndertakingProductPeriod"" WHERE ""ProductId"" IN " + products + ")";
                    Execute(@"DELETE FROM ""IV_C1_UndertakingProductOwner"" WHERE ""UndertakingProductPeriodId"" IN " + periods, undertakingId);
                    Execute(@"DELETE FROM ""IV_C1_UndertakingProductPeriod"" WHERE ""ProductId"" IN " + products, undertakingId);
                    Execute(@"DELETE FROM ""IV_C1_UndertakingProduct"" WHERE ""UndertakingId"" = " + Marker(0), undertakingId);
                    return Execute(@"DELETE FROM ""IV_C1_Undertaking"" WHERE ""Id"" = " + Marker(0), undertakingId);
                });
            }
        }
    }
}
