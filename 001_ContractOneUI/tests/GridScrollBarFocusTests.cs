using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Settings;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 83.1: Parâmetros do Imposto e Parceiro, a row's Estado list open, a click on the grid's scroll bar: the grid
    /// scrolls and the keys typed next stay with the cell's editor (the scroll bar took the focus, and the 'c' of 'Acre'
    /// pressed the form's Cancelar by its mnemonic: the form closed).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class GridScrollBarFocusTests
    {
        private const int CompanyId = 950831;

        [Test]
        public void Keys_typed_after_a_click_on_the_grid_scroll_bar_stay_in_the_cell_editor()
        {
            var entry = Entry(typeof(SettingTaxPartnerForm));
            AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Empresa I83', 1)", CompanyId);
                for (var i = 0; i < 30; i++)
                    Execute(@"INSERT INTO ""IV_C1_SettingTaxPartner"" (""CompanySourceId"", ""WtCode"", ""WtName"", ""CardCode"", ""CardName"", ""UseState"", ""State"", ""CfopCode"") VALUES (" + Marker(0) + ", 'Z83', 'Retido Z83', 'C0001', 'Loja Alfa Ltda', 1, 'SP', " + Marker(1) + ")", CompanyId, (5101 + i).ToString());
                return true;
            });
            Form form = null;
            try
            {
                var (cell, bar) = AddOn.Instance.OnUi(() =>
                {
                    form = Open<SettingTaxPartnerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    ((Obberel.UI.ComboBox)Find(form, "cboCompanySource")).Select(CompanyId);
                    Pump(300);
                    var grid = Display(View(form, "grdPartner"));
                    var r = grid.RectangleToScreen(grid.GetCellDisplayRectangle(grid.Columns["State"].Index, 2, false));
                    var v = All(grid).OfType<VScrollBar>().Single();
                    return (new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2), v.PointToScreen(new System.Drawing.Point(v.Width / 2, v.Height - 40)));
                });
                Input("mousemove " + cell.X + " " + cell.Y + " click 1 sleep 0.5 click 1 sleep 0.5 key alt+Down");
                Input("mousemove " + bar.X + " " + bar.Y + " click 1");
                Input("type --delay 100 Acre");
                var after = AddOn.Instance.OnUi(() =>
                {
                    if (form.IsDisposed || !form.Visible) return "the form closed";
                    var view = View(form, "grdPartner");
                    return (All(Display(view)).OfType<VScrollBar>().Single().Value > 0) + " " + (view.ActiveEditor?.ContainsFocus ?? false);
                });
                Assert.That(after, Is.EqualTo("True True"), "scrolled, the keys with the cell's editor");
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    form?.Dispose();
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId);
                    return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
                });
            }
        }

        /// <summary>Real clicks and keys (xdotool); the add-on's loop deals them out.</summary>
        private static void Input(string args)
        {
            System.Diagnostics.Process.Start("xdotool", args).WaitForExit();
            System.Threading.Thread.Sleep(1000);
        }
    }
}
