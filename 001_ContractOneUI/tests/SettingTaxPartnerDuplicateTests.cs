/*
 * Seeds a company, a WTCode, a tax code and one stored partner-tax row on the UI thread, then
 * opens the screen through its menu entry and types a row with the same WtCode, CardCode and
 * TaxCode but another CfopCode. The first OK is expected to be refused, and the local Ok helper
 * captures the refusal's first label. The centre of the stored row's WtName cell is computed on
 * the UI thread, and xdotool clicks it from the test thread, off the UI thread, so the injected
 * input can be handled there. Escape and Delete follow, then a second OK. The finally block
 * disposes the form and deletes the seeded rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Settings;
using DevExpress.XtraGrid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Parâmetros do Imposto e Parceiro, a stored row and the same tax and partner typed again: OK refuses it
    /// naming the company (it showed '{0}'); the stored row removed with Del, OK saves the typed row and deletes the stored
    /// one (the removed row still counted as a duplicate: only Cancelar got out).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SettingTaxPartnerDuplicateTests
    {
        /// <summary>
        /// Fixed id shared by the seeded company source, the stored row's CompanySourceId and every
        /// cleanup DELETE.
        /// </summary>
        private const int CompanyId = 950961;

        [Test]
        public void A_row_removed_with_Del_is_no_duplicate_and_the_refusal_names_the_company()
        {
            var entry = Entry(typeof(SettingTaxPartnerForm));
            AddOn.Instance.OnUi(() =>
            {
                // The values after each SQL text feed its Marker placeholders; the seeded WTCode
                // Z96 and tax code Z96T are what the grid's look-up picks below select.
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", CompanyId, "Empresa I96");
                Execute(@"INSERT INTO ""OWHT"" (""WTCode"", ""WTName"", ""Rate"", ""Inactive"") VALUES (" + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ", 'N')", "Z96", "Retido Z96", 2);
                Execute(@"INSERT INTO ""OSTC"" (""Code"", ""Name"", ""Rate"") VALUES (" + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ")", "Z96T", "Imposto Z96", 10);
                // The stored row has CompanyId, Z96, C0001 and Z96T with CfopCode 5101. The typed
                // row differs only in its CfopCode, 5933.
                return Execute(@"INSERT INTO ""IV_C1_SettingTaxPartner"" (""CompanySourceId"", ""WtCode"", ""WtName"", ""CardCode"", ""CardName"", ""UseState"", ""State"", ""CfopCode"", ""TaxCode"") VALUES ("
                    + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ", " + Marker(3) + ", " + Marker(4) + ", 0, '', " + Marker(5) + ", " + Marker(6) + ")", CompanyId, "Z96", "Retido Z96", "C0001", "Loja Alfa Ltda", "5101", "Z96T");
            });
            Form form = null;
            var refusals = new List<string>();
            // Ok reads form when it is called, not when it is declared, so it may only run after
            // Open has set it. Its watcher callback records a MessageExceptionForm's first Label
            // text as a refusal and answers any other modal as a message box; OK is then clicked
            // and the UI pumped for 300 ms.
            void Ok() => BeforeWatcher(() =>
            {
                var modal = Modal();
                if (modal is Obberel.UI.Helpers.MessageExceptionForm) refusals.Add(All(modal).OfType<Label>().First().Text);
                else AnswerMessageBox(modal);
                return true;
            }, () => { ((IButtonControl)Find(form, "cmdOK")).PerformClick(); Pump(300); });
            try
            {
                // Everything that touches the form runs on the UI thread, and only the screen
                // point leaves it, because the mouse and keys that follow come from an outside
                // process.
                var cell = AddOn.Instance.OnUi(() =>
                {
                    form = Open<SettingTaxPartnerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    ((Obberel.UI.ComboBox)Find(form, "cboCompanySource")).Select(CompanyId);
                    var view = View(form, "grdPartner");
                    // The pick goes into the new-item row; the row it becomes is read from
                    // FocusedRowHandle so the other cells go to that same row.
                    PickedLookUpCellTests.Pick(view, GridControl.NewItemRowHandle, "WtCode", "WTCode", "Z96");
                    var row = view.FocusedRowHandle;
                    PickedLookUpCellTests.Pick(view, row, "CardCode", "CardCode", "C0001");
                    PickedLookUpCellTests.Pick(view, row, "TaxCode", "Code", "Z96T");
                    TypeCell(view, row, "CfopCode", "5933");
                    // First OK, with both rows present: this is the one refusal the test expects.
                    Ok();
                    var grid = Display(view);
                    // Row 0 of the grid's display is the stored row. Its WtName cell's rectangle
                    // is turned into screen coordinates and its centre returned: a cell at (100,
                    // 200) sized 80 x 20 gives (140, 210).
                    var r = grid.RectangleToScreen(grid.GetCellDisplayRectangle(grid.Columns["WtName"].Index, 0, false));
                    return new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2);
                });
                // the stored row clicked (its cell's editor opens), Esc, Del
                System.Diagnostics.Process.Start("xdotool", "mousemove " + cell.X + " " + cell.Y + " click 1 sleep 0.5 key Escape sleep 0.5 key Delete").WaitForExit();
                // Gives the UI thread a second to handle the injected click and keys before the
                // second OK.
                System.Threading.Thread.Sleep(1000);
                AddOn.Instance.OnUi(() => { Ok(); return true; });
                // Exactly one refusal: the second OK, after the Delete, must save without one.
                Assert.That(refusals, Is.EqualTo(new[] { "Existem parceiros com imposto duplicado, empresa: Empresa I96" }), "OK refused once, naming the company");
                // Only the typed row, with CFOP 5933, may remain; the stored row with 5101 must be
                // gone.
                Assert.That(Names(@"SELECT ""WtCode"" || '/' || ""CardCode"" || '/' || ""CfopCode"" FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId), Is.EqualTo(new[] { "Z96/C0001/5933" }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    form?.Dispose();
                    // Log rows go first and the company source last, after every row that holds
                    // its id.
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartnerLog"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId);
                    Execute(@"DELETE FROM ""IV_C1_SettingTaxPartner"" WHERE ""CompanySourceId"" = " + Marker(0), CompanyId);
                    Execute(@"DELETE FROM ""OSTC"" WHERE ""Code"" = " + Marker(0), "Z96T");
                    Execute(@"DELETE FROM ""OWHT"" WHERE ""WTCode"" = " + Marker(0), "Z96");
                    return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
                });
            }
        }
    }
}
