/*
 * Checks how the grid behaves when it is scrolled or clicked while a cell's editor is open. The
 * tax-partner tests seed a company and its rows with SQL and open the screen inside OnUi, which
 * returns screen points for the cells and scroll bars. The clicks and keys are then sent with real
 * input through xdotool while the UI loop is free, and the result is read back inside OnUi as one
 * string for the assertion. Each finally block disposes the form and deletes the seeded rows,
 * child rows before the company. The contract test works only inside OnUi and a helper that opens
 * a new contract, then waits outside it before reading the line.
 */
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.UI.Settings;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Parâmetros do Imposto e Parceiro, a row's Estado list open, a click on the grid's scroll bar: the grid
    /// scrolls and the keys typed next stay with the cell's editor (the scroll bar took the focus, and the 'c' of 'Acre'
    /// pressed the form's Cancelar by its mnemonic: the form closed). Contratos > Novo, a line billed 'Calculado' by
    /// sale report, its 'Origem do valor do inf. de venda' cell's '→' pressed and the ranges window saved with a value source and
    /// closed: a click on another cell of the line keeps that source (the cell's editor, open with the old value, wrote it back).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class GridScrollAndEditorCloseTests
    {
        /// <summary>
        /// Each test seeds its own company, at CompanyId, CompanyId + 1 or CompanyId + 2, so their
        /// rows never mix.
        /// </summary>
        private const int CompanyId = 950831;

        [Test]
        public void Keys_typed_after_a_click_on_the_grid_scroll_bar_stay_in_the_cell_editor()
        {
            var entry = Entry(typeof(SettingTaxPartnerForm));
            AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Empresa I83', 1)", CompanyId);
                // Thirty rows give the grid a vertical scroll bar; the CfopCode values run from
                // 5101 to 5130, one per row.
                for (var i = 0; i < 30; i++)
                    Execute(@"INSERT INTO ""IV_C1_SettingTaxPartner"" (""CompanySourceId"", ""WtCode"", ""WtName"", ""CardCode"", ""CardName"", ""UseState"", ""State"", ""CfopCode"") VALUES (" + Marker(0) + ", 'Z83', 'Retido Z83', 'C0001', 'Loja Alfa Ltda', 1, 'SP', " + Marker(1) + ")", CompanyId, (5101 + i).ToString());
                return true;
            });
            Form form = null;
            try
            {
                // Only screen points leave OnUi; the real input must be sent after it returns,
                // while the UI loop is free to handle it.
                var (cell, bar) = AddOn.Instance.OnUi(() =>
                {
                    form = Open<SettingTaxPartnerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    ((Obberel.UI.ComboBox)Find(form, "cboCompanySource")).Select(CompanyId);
                    Pump(300);
                    var grid = Display(View(form, "grdPartner"));
                    // The State cell of the third row (row 2), converted to screen coordinates
                    // because xdotool works on the whole screen.
                    var r = grid.RectangleToScreen(grid.GetCellDisplayRectangle(grid.Columns["State"].Index, 2, false));
                    var v = All(grid).OfType<VScrollBar>().Single();
                    // A point in the scroll bar's track 40 pixels above its lower end, so the
                    // click scrolls down.
                    return (new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2), v.PointToScreen(new System.Drawing.Point(v.Width / 2, v.Height - 40)));
                });
                // Two clicks half a second apart open the cell's editor, and Alt+Down opens its
                // list.
                Input("mousemove " + cell.X + " " + cell.Y + " click 1 sleep 0.5 click 1 sleep 0.5 key alt+Down");
                Input("mousemove " + bar.X + " " + bar.Y + " click 1");
                // Types "Acre" with 100 ms between keys; its 'c' is the key that could reach the
                // form's mnemonic.
                Input("type --delay 100 Acre");
                var after = AddOn.Instance.OnUi(() =>
                {
                    // Returns text instead of failing here, so the assertion message says that the
                    // form closed.
                    if (form.IsDisposed || !form.Visible) return "the form closed";
                    var view = View(form, "grdPartner");
                    // Yields "True True" only when the grid scrolled and the open editor still
                    // holds the focus.
                    return (All(Display(view)).OfType<VScrollBar>().Single().Value > 0) + " " + (view.ActiveEditor?.ContainsFocus ?? false);
                });
                Assert.That(after, Is.EqualTo("True True"), "scrolled, the keys with the cell's editor");
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    form?.Dispose();
                    // The partner rows go first, then their company.
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId);
                    return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
                });
            }
        }

        /// <summary>The window narrowed, a row's Estado editor open, the grid scrolled sideways by a click on its scroll bar: the
        /// editor moves with its cell, and a click on the cell now shown where it was ticks that cell (the editor stayed there, over it).</summary>
        [Test]
        public void A_click_on_a_cell_after_the_grid_scrolls_sideways_edits_that_cell_not_the_open_editors()
        {
            var entry = Entry(typeof(SettingTaxPartnerForm));
            AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Empresa I93', 1)", CompanyId + 1);
                return Execute(@"INSERT INTO ""IV_C1_SettingTaxPartner"" (""CompanySourceId"", ""WtCode"", ""WtName"", ""CardCode"", ""CardName"", ""UseState"", ""State"", ""CfopCode"") VALUES (" + Marker(0) + ", 'Z93', 'Retido Z93', 'C0001', 'Loja Alfa Ltda', 1, 'SP', '5101')", CompanyId + 1);
            });
            Form form = null;
            try
            {
                DataGridView grid = null;
                var (cell, bar) = AddOn.Instance.OnUi(() =>
                {
                    form = Open<SettingTaxPartnerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    ((Obberel.UI.ComboBox)Find(form, "cboCompanySource")).Select(CompanyId + 1);
                    // A 500-pixel form is too narrow for all the columns, which gives the grid a
                    // horizontal scroll bar.
                    form.Width = 500;
                    Pump(300);
                    grid = Display(View(form, "grdPartner"));
                    var r = grid.RectangleToScreen(grid.GetCellDisplayRectangle(grid.Columns["State"].Index, 0, false));
                    var h = All(grid).OfType<HScrollBar>().Single();
                    // A point 40 pixels in from the right end of the horizontal bar, so the click
                    // scrolls to the right.
                    return (new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2), h.PointToScreen(new System.Drawing.Point(h.Width - 40, h.Height / 2)));
                });
                Input("mousemove " + cell.X + " " + cell.Y + " click 1 sleep 0.5 click 1");
                Input("mousemove " + bar.X + " " + bar.Y + " click 1");
                // Measured after the scroll, because the tick column's position has moved.
                var tick = AddOn.Instance.OnUi(() => grid.RectangleToScreen(grid.GetCellDisplayRectangle(grid.Columns["NotEnabledTaxBase"].Index, 0, false)));
                Input("mousemove " + (tick.X + tick.Width / 2) + " " + (tick.Y + tick.Height / 2) + " click 1");
                // "True SP" means the tick landed on the clicked cell and row 0 kept its State.
                var after = AddOn.Instance.OnUi(() => View(form, "grdPartner").GetRowCellValue(0, "NotEnabledTaxBase") + " " + View(form, "grdPartner").GetRowCellValue(0, "State"));
                Assert.That(after, Is.EqualTo("True SP"), "the cell clicked ticked, the Estado kept");
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    form?.Dispose();
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId + 1);
                    return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId + 1);
                });
            }
        }

        /// <summary>A row's Estado editor open, the grid scrolled down a row by a click on its scroll bar's arrow: the row leaves the
        /// view and its edit ends, so a click on the row now shown where it was focuses that row (the editor stayed there, over its cell).</summary>
        [Test]
        public void A_click_on_a_cell_after_the_grid_scrolls_down_edits_that_cell_not_the_open_editors()
        {
            var entry = Entry(typeof(SettingTaxPartnerForm));
            AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Empresa I97', 1)", CompanyId + 2);
                // Thirty rows again, so a click on the arrow scrolls by one row.
                for (var i = 0; i < 30; i++)
                    Execute(@"INSERT INTO ""IV_C1_SettingTaxPartner"" (""CompanySourceId"", ""WtCode"", ""WtName"", ""CardCode"", ""CardName"", ""UseState"", ""State"", ""CfopCode"") VALUES (" + Marker(0) + ", 'Z97', 'Retido Z97', 'C0001', 'Loja Alfa Ltda', 1, 'SP', " + Marker(1) + ")", CompanyId + 2, (5101 + i).ToString());
                return true;
            });
            Form form = null;
            try
            {
                var (cell, arrow) = AddOn.Instance.OnUi(() =>
                {
                    form = Open<SettingTaxPartnerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    ((Obberel.UI.ComboBox)Find(form, "cboCompanySource")).Select(CompanyId + 2);
                    Pump(300);
                    var grid = Display(View(form, "grdPartner"));
                    var r = grid.RectangleToScreen(grid.GetCellDisplayRectangle(grid.Columns["State"].Index, 0, false));
                    var v = All(grid).OfType<VScrollBar>().Single();
                    // v.Height - v.Width / 2 is the middle of the square arrow at the bottom: a
                    // bar 17 wide and 300 high gives Y 292.
                    return (new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2), v.PointToScreen(new System.Drawing.Point(v.Width / 2, v.Height - v.Width / 2)));
                });
                Input("mousemove " + cell.X + " " + cell.Y + " click 1 sleep 0.5 click 1");
                Input("mousemove " + arrow.X + " " + arrow.Y + " click 1");
                // Clicks the same screen point as the first click, which now shows the next row
                // after the one-row scroll.
                Input("mousemove " + cell.X + " " + cell.Y + " click 1");
                // "1 SP": the row now under the point (handle 1) is focused, and row 0 still holds
                // SP.
                var after = AddOn.Instance.OnUi(() => View(form, "grdPartner").FocusedRowHandle + " " + View(form, "grdPartner").GetRowCellValue(0, "State"));
                Assert.That(after, Is.EqualTo("1 SP"), "the row clicked focused, the first row's Estado kept");
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    form?.Dispose();
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId + 2);
                    return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId + 2);
                });
            }
        }

        /// <summary>
        /// A new contract line billed by calculation from a sale report gets its value source
        /// through the ranges window while the cell's editor is open.
        /// </summary>
        [Test]
        public void A_value_set_by_a_window_while_its_cell_editor_is_open_stays_when_another_cell_is_clicked() => OnNewContract(form =>
        {
            var lines = View(form, "grdLine");
            AddOn.Instance.OnUi(() =>
            {
                ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Customer);
                TypeCell(lines, DevExpress.XtraGrid.GridControl.NewItemRowHandle, ContractLine.FieldsName.ItemCode, "SRV001");
                TypeCell(lines, 0, ContractLine.FieldsName.BillingType, (int)BillingTypeEnum.Calculation);
                TypeCell(lines, 0, ContractLine.FieldsName.CalculationTypeId, (int)CalculationTypeEnum.Report);
                // Opens the editor on the value-source cell so that it is still open while the
                // ranges window changes the value.
                lines.FocusedColumn = lines.Columns.ColumnByFieldName(ContractLine.FieldsName.SaleReportValueSource);
                lines.ShowEditor();
                var edit = (DevExpress.XtraEditors.ButtonEdit)lines.ActiveEditor;
                edit.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => b.Caption == "→"));
                // Lets the ranges window open; Single then throws if none or several are open.
                Pump(500);
                var ranges = Application.OpenForms.OfType<Contracts.ContractLineSaleRepRanges.ContractLineSaleRepRangeForm>().Single();
                ((Obberel.UI.ComboBox)Find(ranges, "cbSaleRepValueSource")).Select((int)SaleReportValueSourceEnum.PercentageAboutSaleReport);
                // A message box may appear while OK saves; BeforeWatcher answers it while the OK
                // click and pump run.
                BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(ranges, "cmdOk")).PerformClick(); Pump(500); });
                ((IButtonControl)Find(ranges, "cmdCancel")).PerformClick();
                var grid = Display(lines);
                // The display grid names its columns after the view's columns, so the view
                // column's Name gives its display index.
                var cell = grid.GetCellDisplayRectangle(grid.Columns[lines.Columns.ColumnByFieldName(ContractLine.FieldsName.SaleRepRangeType).Name].Index, 0, false);
                DropDownPickKeysTests.Click(grid, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
                return true;
            });
            // Waits outside OnUi so the UI loop can handle the click and any writes queued after
            // it.
            System.Threading.Thread.Sleep(2000);
            // Combines the line's source with the count of ranges windows still open, so a single
            // assertion checks both.
            var source = AddOn.Instance.OnUi(() => lines.GetRowCellValue(0, ContractLine.FieldsName.SaleReportValueSource) + " " + Application.OpenForms.OfType<Contracts.ContractLineSaleRepRanges.ContractLineSaleRepRangeForm>().Count());

            // The expected text is the enum's number followed by " 0", meaning no ranges window
            // remains.
            Assert.That(source, Is.EqualTo((int)SaleReportValueSourceEnum.PercentageAboutSaleReport + " 0"), "the source the ranges window saved, the window closed");
        });

        /// <summary>Real clicks and keys (xdotool); the add-on's loop deals them out.</summary>
        private static void Input(string args)
        {
            // Waits for xdotool to finish, then sleeps a second so the add-on's loop can deliver
            // the events before the next step.
            System.Diagnostics.Process.Start("xdotool", args).WaitForExit();
            System.Threading.Thread.Sleep(1000);
        }
    }
}
