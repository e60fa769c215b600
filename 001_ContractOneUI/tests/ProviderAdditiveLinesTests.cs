using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.UI.Contracts.Additivies;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A provider contract's Aditivos > Novo serviço, its lines typed: their coded cells list names to pick (they took
    /// numbers), their cells open the line's instalments and negotiation (none opened), and the Total follows them (it stayed 0, and was saved so).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ProviderAdditiveLinesTests
    {
        [Test]
        public void A_usage_and_a_unit_are_picked_by_name_and_saved_as_codes()
        {
            var shown = new string[2];
            var lines = OnNewServiceAdditive(987101, form =>
            {
                var view = TypeLine(form, "SRV001", 3m, 100m);
                Pick(view, ContractAdditiveLine.FieldsName.UsageId, "Servico");
                Pick(view, ContractAdditiveLine.FieldsName.MeasureUnitId, "Metro");
                shown[0] = view.GetRowCellDisplayText(0, ContractAdditiveLine.FieldsName.UsageId);
                shown[1] = view.GetRowCellDisplayText(0, ContractAdditiveLine.FieldsName.MeasureUnitId);
            }, @"SELECT l.""UsageId"" || '/' || l.""MeasureUnitId""");
            Assert.That(shown, Is.EqualTo(new[] { "Servico", "Metro" }), "the names shown");
            Assert.That(lines, Is.EqualTo(new[] { "16/m" }), "their codes saved");
        }

        [Test]
        public void A_lines_instalments_and_negotiation_open_from_its_cells()
        {
            var opened = new string[2];
            OnNewServiceAdditive(987102, form =>
            {
                var view = TypeLine(form, "SRV001", 3m, 100m);
                opened[0] = PressLink(view, ContractAdditiveLine.FieldsName.InstallmentsTotal, w => w is ContractAdditiveInstallmentsForm ? View(w, "dataGridLine").RowCount + " instalments" : null);
                opened[1] = PressLink(view, ContractAdditiveLine.FieldsName.CalculationTypeId, w => (w as AdditiveLineNegotiationForm)?.Text);
            }, "SELECT 1");
            Assert.That(opened, Is.EqualTo(new[] { "2 instalments", "Atribuição de índice de cálculo" }), "the line's windows");
        }

        [Test]
        public void The_total_follows_the_lines_and_is_saved()
        {
            string total = null;
            var saved = OnNewServiceAdditive(987103, form =>
            {
                TypeLine(form, "SRV001", 3m, 100m);
                TypeLine(form, "SRV002", 2m, 250m);
                total = Find(form, "editTextDocTotal").Text;
            }, @"SELECT DISTINCT ROUND(a.""DocTotal"", 2) || ''");
            Assert.That(total, Is.EqualTo("800.00"), "the Total shown");
            Assert.That(saved, Is.EqualTo(new[] { "800.00" }), "the Total saved");
        }

        /// <summary>A provider contract's new service additive (Contratos, Aditivos > Novo serviço), filled and Inserir pressed; the column read from its saved lines (l) and additive (a).</summary>
        private static System.Collections.Generic.List<string> OnNewServiceAdditive(int companyId, Action<Form> fill, string select)
        {
            var tag = AdditivePages.Tag("T87");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, companyId)));
            try
            {
                AdditivePages.OnManager(contract, "navBarItemNewAdditive", fill);
                return AdditivePages.Read(select + @" FROM ""IV_C1_ContractAdditiveLine"" l JOIN ""IV_C1_ContractAdditive"" a ON a.""Id"" = l.""ContractAdditiveId"" WHERE a.""ContractId"" = " + Marker(0), contract);
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, companyId));
            }
        }

        /// <summary>A line typed on the new item row: its item, quantity, price, two monthly instalments (billing by instalments, usage 12, by value, in hours, warehouse 01).</summary>
        private static GridView TypeLine(Form form, string item, decimal quantity, decimal price)
        {
            var view = View(form, "serviceGrid");
            TypeCell(view, GridControl.NewItemRowHandle, ContractAdditiveLine.FieldsName.ItemCode, item);
            var row = view.RowCount - 1;
            foreach (var (field, value) in new (string, object)[] { ("Quantity", quantity), ("PriceUnit", price), ("BillingType", 2), ("RecurrenceType", 2), ("InstallmentsTotal", 2),
                ("DueDate", DateTime.Today.AddMonths(1)), ("UsageId", 12), ("MeasurementById", 1), ("MeasureUnitId", "h"), ("WhsCode", "01") })
                TypeCell(view, row, field, value);
            return view;
        }

        /// <summary>The first line's cell opened, its list dropped and the item of the name clicked.</summary>
        private static void Pick(GridView view, string field, string name)
        {
            view.FocusedRowHandle = 0;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            var list = (ListBox)ShowDrop((DevExpress.XtraEditors.PopupBaseEdit)view.ActiveEditor);
            var item = list.GetItemRectangle(list.Items.Cast<object>().Select(Convert.ToString).ToList().IndexOf(name));
            Click(list, item.X + 5, item.Y + item.Height / 2);
            Pump(300);
            view.CloseEditor();
        }

        /// <summary>The first line's cell opened and its '→' pressed: what the window opened shows (it closed after), or null.</summary>
        private static string PressLink(GridView view, string field, Func<Form, string> read)
        {
            view.FocusedRowHandle = 0;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            var before = Application.OpenForms.Cast<Form>().ToList();
            var edit = view.ActiveEditor as DevExpress.XtraEditors.ButtonEdit;
            var link = edit?.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().FirstOrDefault(b => b.Caption == "→");
            if (link != null) edit.PerformClick(link);
            Pump(500);
            var window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f));
            var shown = window == null ? null : read(window);
            window?.Dispose();
            view.CloseEditor();
            return shown;
        }
    }
}
