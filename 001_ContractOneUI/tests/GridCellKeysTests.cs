using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ContractOne.UI.Settings;
using ContractOne.UI.Settings.TypesOfDocuments;
using DevExpress.XtraEditors;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Keys and clicks in the grids of Configurações: Alt+Down in Unidades de Medida's Tipo cell closed the cell and left no
    /// control with the focus (the list never opened), and with no editor open it moved down a row; Esc in Tipos de
    /// Documento's Descrição cell left no focus, so Delete removed no row; a click on a column's header did not sort; a click on a row's indicator left another row focused. Clicks and keys are posted to the add-on's own message
    /// loop (Alt+Down sent as the keyboard gives it: a posted key carries no Alt).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class GridCellKeysTests
    {
        private const int Id = 958731;

        [Test]
        public void Alt_Down_in_a_combo_cell_opens_its_list() =>
            Assert.That(AltDownOnType(editorOpen: true), Is.EqualTo("True/True"), "the cell still in edit, its list open");

        [Test]
        public void Alt_Down_on_a_combo_cell_with_no_editor_open_opens_its_list() =>
            Assert.That(AltDownOnType(editorOpen: false), Is.EqualTo("True/True"), "the cell's editor open, its list open");

        /// <summary>Unidades de Medida, row 0's Tipo current (its editor open, or only the grid focused), Alt+Down as the keyboard gives it: the cell in edit / its list open.</summary>
        private static string AltDownOnType(bool editorOpen)
        {
            var entry = Entry(typeof(UnitMeasureForm));
            Form form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    form = Open<UnitMeasureForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    var view = View(form, "grdUnit");
                    view.FocusedRowHandle = 0;
                    view.FocusedColumn = view.Columns.ColumnByFieldName("TypeId");
                    if (editorOpen) view.ShowEditor(); else Display(view).Focus();
                    return true;
                });
                Thread.Sleep(1000);
                KeyboardKeys(() => editorOpen ? (Control)View(form, "grdUnit").ActiveEditor : Display(View(form, "grdUnit")), "alt+Down");
                Thread.Sleep(2000);
                return AddOn.Instance.OnUi(() => { var view = View(form, "grdUnit"); return view.IsEditing + "/" + (view.ActiveEditor as PopupBaseEdit)?.IsPopupOpen; });
            }
            finally
            {
                AddOn.Instance.OnUi(() => { if (form != null) (View(form, "grdUnit").ActiveEditor as PopupBaseEdit)?.ClosePopup(); form?.Dispose(); return true; });
            }
        }

        [Test]
        public void Delete_after_Esc_in_a_text_cell_removes_the_row()
        {
            var entry = Entry(typeof(TypeDocumentForm));
            Form form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    Execute(@"INSERT INTO ""IV_C1_TypeDocument"" (""Id"", ""Description"") VALUES (" + Marker(0) + ", 'zzt esc')", Id);
                    form = Open<TypeDocumentForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    var view = View(form, "grdTypeDocument");
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(r => Convert.ToString(view.GetRowCellValue(r, "Description")) == "zzt esc");
                    view.FocusedColumn = view.Columns.ColumnByFieldName("Description");
                    view.ShowEditor();
                    Post(Focused(form), WmKeyDown, (int)Keys.Escape, 1);
                    return true;
                });
                Thread.Sleep(2000);
                AddOn.Instance.OnUi(() => { var focused = Focused(form); if (focused != null) Post(focused, WmKeyDown, (int)Keys.Delete, 1); return true; });
                Thread.Sleep(2000);
                AddOn.Instance.OnUi(() => { ((IButtonControl)Find(form, "cmdOK")).PerformClick(); return true; });

                Assert.That(AddOn.Instance.OnUi(() => Scalar(@"SELECT COUNT(*) FROM ""IV_C1_TypeDocument"" WHERE ""Id"" = " + Marker(0), Id)), Is.EqualTo(0), "the row deleted and saved");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return Execute(@"DELETE FROM ""IV_C1_TypeDocument"" WHERE ""Id"" = " + Marker(0), Id); });
            }
        }

        [Test]
        public void A_click_on_a_column_header_sorts_by_it()
        {
            var names = AfterUnitsGridClick(view =>
            {
                var grid = Display(view);
                var head = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Descrição").Index, -1, false);
                return new System.Drawing.Point(head.X + head.Width / 2, head.Y + head.Height / 2);
            }, view => Enumerable.Range(0, view.RowCount).Select(r => Convert.ToString(view.GetRowCellValue(r, "Name"))).ToList());

            Assert.That(names, Is.Not.Empty.And.EqualTo(names.OrderBy(n => n, StringComparer.CurrentCulture).ToList()), "the rows in Descrição's order");
        }

        [Test]
        public void A_click_on_a_row_indicator_focuses_its_row()
        {
            var focused = AfterUnitsGridClick(view =>
            {
                view.FocusedRowHandle = view.RowCount - 1;
                var row = Display(view).GetRowDisplayRectangle(0, false);
                return new System.Drawing.Point(Display(view).RowHeadersWidth / 2, row.Y + row.Height / 2);
            }, view => view.FocusedRowHandle);

            Assert.That(focused, Is.EqualTo(0), "the row whose indicator was clicked focused");
        }

        /// <summary>Unidades de Medida opened, a click posted to its grid at the point given, and what is read of the grid after.</summary>
        private static T AfterUnitsGridClick<T>(Func<DevExpress.XtraGrid.Views.Grid.GridView, System.Drawing.Point> point, Func<DevExpress.XtraGrid.Views.Grid.GridView, T> read)
        {
            var entry = Entry(typeof(UnitMeasureForm));
            Form form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    form = Open<UnitMeasureForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    var at = point(View(form, "grdUnit"));
                    Click(Display(View(form, "grdUnit")), at.X, at.Y);
                    return true;
                });
                Thread.Sleep(2000);
                return AddOn.Instance.OnUi(() => read(View(form, "grdUnit")));
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return true; });
            }
        }

        /// <summary>The innermost control that has the focus (none: what is typed is lost).</summary>
        private static Control Focused(Form form) => All(form).LastOrDefault(c => c.Focused && !All(c).Any(x => x.Focused));
    }
}
