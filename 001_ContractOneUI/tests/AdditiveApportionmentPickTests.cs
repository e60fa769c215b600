using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Approvations;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Additivies;
using ContractOne.UI.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A contract line's apportionment (Aditivos > Novo serviço, the line's Rateio "→"): an item and a partner
    /// picked with the cells' buttons, each cell left, are saved with their names (the apportionment screen did not open:
    /// its header images had no resources).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AdditiveApportionmentPickTests
    {
        private const int CompanyId = 950601;
        private (string key, object value)? _pending;

        [Test]
        public void An_item_and_a_partner_picked_on_a_service_additives_apportionment_are_saved()
        {
            var tag = AdditivePages.Tag("T50A");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, CompanyId, 2, 100m)));
            var shown = new List<string>();
            var opened = false;
            try
            {
                var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ContractManagerForm));
                AddOn.Instance.Click(entry.Uid, manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    Answering(shown, () =>
                    {
                        Nav(manager, "navBarItemContractAll");
                        var contracts = View(manager, "dataGridContract");
                        contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                        Pump(300);
                        var before = Application.OpenForms.Cast<Form>().ToList();
                        Nav(manager, "navBarItemNewAdditive");
                        Pump(1000);
                        var form = Application.OpenForms.OfType<ContractAdditiveCustomerForm>().Single(f => !before.Contains(f));
                        var lines = View(form, "dataGridLines");
                        Pick(lines, GridControl.NewItemRowHandle, "ItemCode", "ItemCode", "SRV001");
                        foreach (var (field, value) in new (string, object)[] { ("Quantity", 2m), ("PriceUnit", 100m), ("UsageId", 9), ("BillingType", 1), ("MeasurementById", 1) })
                            TypeCell(lines, 0, field, value);

                        WhenShown<ContractAdditiveContractAdditiveApportionmentForm>(form, screen =>
                        {
                            opened = true;
                            var apportionment = View(screen, "grdApportionment");
                            Pick(apportionment, 0, "ItemCode", "ItemCode", "SRV002");
                            Pick(apportionment, 0, "CardCode", "CardCode", "C0002");
                            for (var i = 0; i < 2 && screen.Visible; i++) { ((IButtonControl)Find(screen, "cmdOK")).PerformClick(); Pump(300); }
                            if (screen.Visible) screen.Close();
                        });
                        Press(lines, 0, "ApportionmentEffectiveId", true);
                        ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                        Pump(500);
                        if (!form.IsDisposed) form.Dispose();
                    });
                });
                Assert.That(opened, Is.True, "the apportionment screen opened; status bar: " + Status());
                Assert.That(shown, Has.None.Contains("Erro"), string.Join(" // ", shown));
                Assert.That(AdditivePages.Read(@"SELECT p.""ItemCode"" || '/' || p.""ItemName"" || '/' || p.""CardCode"" || '/' || p.""CardName"" || '/' || ROUND(p.""Percentage"", 2)
                    FROM ""IV_C1_ContractAdditiveApportionment"" p JOIN ""IV_C1_ContractAdditiveLine"" l ON l.""Id"" = p.""ContractAdditiveLineId""
                    JOIN ""IV_C1_ContractAdditive"" a ON a.""Id"" = l.""ContractAdditiveId"" WHERE a.""ContractId"" = " + Marker(0), contract),
                    Is.EqualTo(new[] { "SRV002/Aluguel de sala comercial/C0002/Mercado Beta SA/100.00" }));
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, CompanyId));
            }
        }

        private static string Status() => AddOn.Instance.OnUi(() => Application.OpenForms.Cast<Form>().SelectMany(f => All(f)).OfType<StatusStrip>()
            .SelectMany(s => s.Items.Cast<ToolStripItem>()).Select(i => i.Text).FirstOrDefault(t => !string.IsNullOrEmpty(t)));

        /// <summary>A click on the row's cell (the new item row's: on the grid's last row) and on its look-up button (or its linked button).</summary>
        private static void Press(GridView view, int row, string field, bool link)
        {
            if (row == GridControl.NewItemRowHandle)
            {
                var display = Display(view);
                display.CurrentCell = display[display.Columns[field].Index, display.RowCount - 1];
            }
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            var edit = (ButtonEdit)view.ActiveEditor;
            edit.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => (b.Caption == "→") == link));
            Pump(300);
        }

        /// <summary>The record whose key is the value chosen in the list the cell's look-up button opens, OK; then a click on another cell of the row.</summary>
        private void Pick(GridView view, int row, string field, string key, object value)
        {
            _pending = (key, value);
            Press(view, row, field, false);
            _pending = null;
            view.FocusedColumn = view.VisibleColumns.First(c => c.FieldName != field);
            Pump(100);
        }

        /// <summary>
        /// Runs the action answering its dialogs as a user does (the add-on's watcher would close every modal window,
        /// the apportionment screen too: its timer answers instead): in a choose-from-list the pending record, then OK;
        /// Yes (or OK) to message boxes; any other window listed and closed.
        /// </summary>
        private void Answering(List<string> shown, Action press) => BeforeWatcher(() =>
        {
            var modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !(f is ContractAdditiveContractAdditiveApportionmentForm));
            if (modal == null) return false;
            if (modal.GetType().Name == "ChooseFromListForm" && _pending != null)
            {
                var grid = All(modal).OfType<DataGridView>().First();
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(((DataRowView)r.DataBoundItem)[_pending.Value.key]) == Convert.ToString(_pending.Value.value)).Selected = true;
                _pending = null;
                modal.DialogResult = DialogResult.OK;
                return false;
            }
            shown.Add(modal.GetType().Name + ": " + modal.Text + " | " + string.Join(" | ", All(modal).OfType<TextBoxBase>().Select(t => t.Text)));
            var answer = All(modal).OfType<Button>().FirstOrDefault(b => new[] { "Yes", "&Yes", "Sim", "&Sim", "OK", "&OK" }.Contains(b.Text));
            if (modal.GetType().Name.Contains("MessageBox") && answer != null) answer.PerformClick();
            else modal.Close();
            return false;
        }, () => { press(); Pump(300); });
    }

    /// <summary>
    /// Parâmetros do Imposto e Parceiro: a row typed on the new item row, entered by a click from another column of a saved
    /// row, is a new row (the click opened the editor on the row above: the screen opens it from FocusedColumnChanged, which
    /// the grid raised before it focused the clicked row).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class TaxPartnerNewRowTests
    {
        private const int CompanyId = 950602;

        [Test]
        public void A_row_typed_on_the_new_row_after_a_saved_one_is_added()
        {
            AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Empresa I50B', 1)", CompanyId);
                foreach (var code in new[] { "Z53", "Z54" })
                {
                    Execute(@"INSERT INTO ""OWHT"" (""WTCode"", ""WTName"", ""Rate"", ""Inactive"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1.5, 'N')", code, "Retido " + code);
                    Execute(@"INSERT INTO ""OSTC"" (""Code"", ""Name"", ""Rate"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 10)", code + "T", "Imposto " + code);
                }
                return Execute(@"INSERT INTO ""IV_C1_SettingTaxPartner"" (""CompanySourceId"", ""WtCode"", ""WtName"", ""CardCode"", ""CardName"", ""CfopCode"", ""TaxCode"") VALUES (" + Marker(0) + ", 'Z53', 'Retido Z53', 'C0001', 'Loja Alfa Ltda', '5933', 'Z53T')", CompanyId);
            });
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(SettingTaxPartnerForm)), form =>
                {
                    if (!(form is SettingTaxPartnerForm)) return;
                    ((Obberel.UI.ComboBox)Find(form, "cboCompanySource")).Select(CompanyId);
                    Pump(300);
                    var view = View(form, "grdPartner");
                    Click(view, 0, "CfopCode");
                    foreach (var (field, value) in new[] { ("WtCode", "Z54"), ("CardCode", "C0002"), ("TaxCode", "Z54T"), ("CfopCode", "5102") })
                    {
                        Click(view, 1, field);
                        view.ShowEditor(); // typing into the cell opens its editor
                        view.ActiveEditor.EditValue = value;
                    }
                    Click(view, 0, "CfopCode");
                    Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOK")).PerformClick());
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(Names(@"SELECT ""WtCode"" || '/' || ""WtName"" || '/' || ""CardCode"" || '/' || ""CardName"" || '/' || ""TaxCode"" || '/' || ""CfopCode"" FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0) + @" ORDER BY ""WtCode""", CompanyId),
                    Is.EqualTo(new[] { "Z53/Retido Z53/C0001/Loja Alfa Ltda/Z53T/5933", "Z54/Retido Z54/C0002/Mercado Beta SA/Z54T/5102" }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartnerLog"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId);
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId);
                    Execute(@"DELETE FROM ""OSTC"" WHERE ""Code"" IN ('Z53T', 'Z54T')");
                    Execute(@"DELETE FROM ""OWHT"" WHERE ""WTCode"" IN ('Z53', 'Z54')");
                    return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
                });
            }
        }

        /// <summary>A click on the row's cell (row index as shown: the new item row is the last).</summary>
        private static void Click(GridView view, int row, string field)
        {
            var display = Display(view);
            display.CurrentCell = display[display.Columns[field].Index, row];
            Pump(100);
        }
    }
}
