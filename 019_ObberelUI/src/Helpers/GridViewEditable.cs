using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI.Helpers.Extentions;

namespace Obberel.UI.Helpers
{
    /// <summary>The line added, removed or changed; Cancel (on add and remove) undoes it.</summary>
    public class GridViewEditableEventArgs : EventArgs
    {
        public GridViewEditableEventArgs(object item) => this.item = item;

        public object item { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Edits a list of records in a grid: the grid shows the lines not removed, a line typed in
    /// the new line row is added, "Remover Linha" (context menu) or Del removes the focused line,
    /// an edited cell marks its line as modified. Lines keeps every line with its state (removed
    /// ones too, until saved), ready to be saved.
    /// </summary>
    public class GridViewEditable<T> where T : class, new()
    {
        private const string RemoveLineText = "Remover Linha";
        private readonly BindingList<T> _shown = new BindingList<T>();
        private readonly ToolStripMenuItem _removeMenu;
        private bool _readOnly;
        private bool _filling;
        private T _unlisted;

        public GridViewEditable(GridView view, IList<T> lines, params KeyValuePair<string, Dictionary<object, string>>[] formats)
        {
            GridView = view;
            Lines = lines as List<T> ?? new List<T>(lines ?? new T[0]);
            _shown.AllowNew = true;
            _shown.AddingNew += (s, e) => e.NewObject = new T();
            _shown.ListChanged += Shown_ListChanged;
            // a grid with no columns of its own shows the table's fields (hidden properties too), set before its data
            var ownColumns = view.Columns.Count > 0;
            if (!ownColumns && new T() is TableAdapter fields) view.FormatGrid(fields.Collumns, formats);
            view.GridControl.DataSource = _shown;
            if (ownColumns && new T() is TableAdapter table) view.FormatGrid(table.Collumns, formats);
            view.OptionsBehavior.Editable = true;
            view.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            view.CellValueChanged += (s, e) => { if (view.GetRow(e.RowHandle) is T item) Changed(item); };
            view.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete && !_readOnly && !view.IsEditing) RemoveFocused(); };

            var menu = view.GridControl.ContextMenuStrip ??= new ContextMenuStrip();
            _removeMenu = new ToolStripMenuItem(RemoveLineText, null, (s, e) => RemoveFocused());
            menu.Items.Add(_removeMenu);
            FillAll();
        }

        /// <summary>No lines yet: Lines is set (and FillAll called) later.</summary>
        public GridViewEditable(GridView view) : this(view, new List<T>())
        {
        }

        public GridView GridView { get; }

        /// <summary>Every line, with its state.</summary>
        public List<T> Lines { get; set; }

        /// <summary>True: the columns are not fitted to their contents when the lines are shown.</summary>
        public bool InactiveBestFitColumns { get; set; } = true;

        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                _readOnly = value;
                // read-only, not uneditable: its cells open (a linked button opens its window) and keep what they hold; a
                // look-up's button changes nothing there
                GridView.OptionsBehavior.ReadOnly = value;
                foreach (var button in GridView.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.ColumnEdit).OfType<DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit>().SelectMany(b => b.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>()))
                    button.Enabled = !value || button.Caption == GridViewExtension.LinkedButtonCaption;
                GridView.OptionsView.NewItemRowPosition = value ? NewItemRowPosition.None : NewItemRowPosition.Bottom;
                _removeMenu.Enabled = !value;
            }
        }

        public event EventHandler<GridViewEditableEventArgs> OnAddList;
        public event EventHandler<GridViewEditableEventArgs> OnRemoveList;
        public event EventHandler OnChangeList;

        /// <summary>Shows Lines again (after it was changed or replaced), less the removed ones.</summary>
        public void FillAll()
        {
            _filling = true;
            try
            {
                _shown.RaiseListChangedEvents = false;
                _shown.Clear();
                foreach (var line in Lines.Where(l => !(l is TableAdapter t && t.StateRecord == eState.Remove)))
                    _shown.Add(line);
                _shown.RaiseListChangedEvents = true;
                _shown.ResetBindings();
                GridView.RefreshData();
                if (!InactiveBestFitColumns) GridView.BestFitColumns();
            }
            finally
            {
                _filling = false;
            }
        }

        private void Shown_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (_filling || e.ListChangedType != ListChangedType.ItemAdded) return;
            var item = _shown[e.NewIndex];
            if (Lines.Contains(item)) return;
            // a line a look-up fills on the new item row is listed after its handlers (ChooseFromListHelper): by them, or as it is written
            if (ChooseFromListHelper.FillingNewLine?.View == GridView) { _unlisted = item; return; }
            Add(item);
        }

        private void Add(T item)
        {
            var args = new GridViewEditableEventArgs(item);
            OnAddList?.Invoke(this, args);
            if (args.Cancel)
            {
                _filling = true;
                try { _shown.Remove(item); } finally { _filling = false; }
                return;
            }
            // a line typed in is new (New, as the entities and services look for a row to insert)
            if (item is TableAdapter table) table.StateRecord = eState.New;
            Lines.Add(item);
            OnChangeList?.Invoke(this, new GridViewEditableEventArgs(item));
        }

        private void Changed(T item)
        {
            if (item == _unlisted)
            {
                if (ChooseFromListHelper.FillingNewLine?.View == GridView) return;
                _unlisted = null;
                if (!Lines.Contains(item)) { Add(item); return; }
            }
            if (item is TableAdapter table && table.StateRecord == eState.None) table.StateRecord = eState.Modify;
            if (!Lines.Contains(item)) Lines.Add(item);
            OnChangeList?.Invoke(this, new GridViewEditableEventArgs(item));
        }

        /// <summary>Removes the focused line: a line never saved leaves Lines, a saved one is marked removed.</summary>
        private void RemoveFocused()
        {
            if (_readOnly || !(GridView.GetFocusedRow() is T item)) return;
            var args = new GridViewEditableEventArgs(item);
            OnRemoveList?.Invoke(this, args);
            if (args.Cancel) return;
            if (item is TableAdapter table && table.StateRecord != eState.New && table.StateRecord != eState.Add) table.StateRecord = eState.Remove;
            else Lines.Remove(item);
            _filling = true;
            try { _shown.Remove(item); } finally { _filling = false; }
            OnChangeList?.Invoke(this, new GridViewEditableEventArgs(item));
        }
    }
}
