// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>A look-up whose drop-down is a grid View over DataSource; EditValue is the ValueMember of the row picked.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        XtraGrid.Views.Grid.GridView view;
        public XtraGrid.Views.Grid.GridView View { get => view ?? (view = new XtraGrid.Views.Grid.GridView()); set => view = value; }
        public override BaseEdit CreateEditor() => new GridLookUpEdit();
    }
    public class RepositoryItemSearchLookUpEdit : RepositoryItemGridLookUpEdit
    {
        public override BaseEdit CreateEditor() => new SearchLookUpEdit();
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Look-up editor whose popup is a grid of the data source rows.</summary>
    public class GridLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemGridLookUpEdit();
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
        protected override Control CreatePopupControl()
        {
            var grid = new XtraGrid.GridControl { Size = new Size(Math.Max(Width, Properties.PopupFormSize.Width > 0 ? Properties.PopupFormSize.Width : 360), Properties.PopupFormSize.Height > 0 ? Properties.PopupFormSize.Height : 220) };
            var view = Properties.View;
            view.OptionsBehavior.Editable = false;
            grid.MainView = view;
            grid.DataSource = Properties.DataSource;
            var current = GetSelectedDataRow();
            for (int h = 0; h < view.RowCount; h++) if (Equals(view.GetRow(h), current)) view.FocusedRowHandle = h;
            void accept() { var row = view.GetFocusedRow(); if (row != null) AcceptPopupValue(RepositoryItemLookUpEditBase.GetMember(row, Properties.ValueMember)); }
            Detach();
            rowClick = (s, e) => accept();
            keyDown = (s, e) => { if (e.KeyCode == Keys.Enter) accept(); else if (e.KeyCode == Keys.Escape) ClosePopup(); };
            view.RowClick += rowClick;
            view.KeyDown += keyDown;
            return grid;
        }
        XtraGrid.Views.Grid.RowClickEventHandler rowClick;
        KeyEventHandler keyDown;
        void Detach()
        {
            if (rowClick != null) Properties.View.RowClick -= rowClick;
            if (keyDown != null) Properties.View.KeyDown -= keyDown;
            rowClick = null; keyDown = null;
        }
        public override void ClosePopup() { Detach(); base.ClosePopup(); }
    }
    /// <summary>
    /// This stub's SearchLookUpEdit opens the same plain grid popup as GridLookUpEdit, with no
    /// search box above the rows, unlike DevExpress, whose SearchLookUpEdit popup has a find panel
    /// for filtering them.
    /// </summary>
    public class SearchLookUpEdit : GridLookUpEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSearchLookUpEdit();
        public new RepositoryItemSearchLookUpEdit Properties => (RepositoryItemSearchLookUpEdit)base.Properties;
    }
}
