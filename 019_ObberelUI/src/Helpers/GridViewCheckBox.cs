/*
 * Shows items in a grid as a DataTable with a bool "Sel" column plus the requested columns, and
 * only "Sel" can be edited. RefreshTicks sets each row's tick from the link records that are not
 * removed. Each tick the user changes reaches Table_ColumnChanged, which adds a link record, drops
 * it or changes its state. The _filling flag marks the code's own writes to the table so the
 * handler ignores them. Item and record keys are matched as strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;

namespace Obberel.UI.Helpers
{
    /// <summary>
    /// A grid of items (TItem) with a tick column "Sel" that edits a list of link records
    /// (TRecord, RecordSels): an item is ticked when a record not removed points at it
    /// (recordField = itemField); ticking adds such a record, unticking removes it (a saved one is
    /// marked removed, to be deleted when the list is saved).
    /// </summary>
    public class GridViewCheckBox<TRecord, TItem> where TRecord : TableAdapter, new() where TItem : TableAdapter
    {
        private const string SelColumn = "Sel";
        private readonly GridView _view;
        private readonly string _recordField;
        private readonly string _itemField;
        private readonly List<string> _columns;
        private readonly DataTable _table = new DataTable();
        /// <summary>
        /// Holds New, saved and Remove-marked link records alike; only Active ones give ticks.
        /// </summary>
        private List<TRecord> _recordSels = new List<TRecord>();
        /// <summary>
        /// True while the table is written by code, so ColumnChanged does not treat the write as a
        /// user tick.
        /// </summary>
        private bool _filling;

        public GridViewCheckBox(GridView view, string recordField, string itemField, List<string> columns)
        {
            _view = view;
            _recordField = recordField;
            _itemField = itemField;
            _columns = columns;
            _table.Columns.Add(SelColumn, typeof(bool));
            // Subscribed before SetDataSource, which relies on _filling to keep its own writes
            // from changing the records.
            _table.ColumnChanged += Table_ColumnChanged;
            SetDataSource(Enumerable.Empty<TItem>());
        }

        /// <summary>The link records; setting it ticks the items they point at.</summary>
        public List<TRecord> RecordSels
        {
            get => _recordSels;
            set
            {
                // A null list becomes empty, so Active and the tick handler never meet null.
                _recordSels = value ?? new List<TRecord>();
                RefreshTicks();
            }
        }

        /// <summary>Shows the items given, with their ticks.</summary>
        public void SetDataSource(IEnumerable<TItem> items)
        {
            _filling = true;
            try
            {
                _table.Rows.Clear();
                var list = items.ToList();
                // Columns are only ever added: calling again with other items keeps earlier
                // columns, and items lacking one get DBNull there.
                foreach (var name in _columns.Where(c => !_table.Columns.Contains(c)))
                    _table.Columns.Add(name, typeof(object));
                foreach (var item in list)
                {
                    var row = _table.NewRow();
                    row[SelColumn] = false;
                    foreach (var name in _columns)
                        row[name] = item.Collumns.Contains(name) ? item.Collumns[name].Value ?? DBNull.Value : DBNull.Value;
                    _table.Rows.Add(row);
                }
            }
            finally
            {
                _filling = false;
            }
            _view.GridControl.DataSource = _table;
            // Columns are generated only when the view has no "Sel" column yet; later calls keep
            // the view's columns.
            if (_view.Columns[SelColumn] == null) _view.PopulateColumns();
            _view.OptionsBehavior.Editable = true;
            // Only the tick column is editable; the item columns are read-only.
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in _view.Columns)
                column.OptionsColumn.AllowEdit = column.FieldName == SelColumn;
            _view.Columns[SelColumn].ColumnEdit = new RepositoryItemCheckEdit();
            _view.Columns[SelColumn].Caption = string.Empty;
            RefreshTicks();
        }

        private IEnumerable<TRecord> Active => _recordSels.Where(r => r.StateRecord != eState.Remove);

        private void RefreshTicks()
        {
            _filling = true;
            try
            {
                // The item field must be one of the table's columns, since rows are read by that
                // name. A record whose link field holds 5 ticks the row whose item field holds 5,
                // both being "5".
                var keys = new HashSet<string>(Active.Select(r => r.Collumns[_recordField].GetString()));
                foreach (DataRow row in _table.Rows)
                    row[SelColumn] = keys.Contains(Convert.ToString(row[_itemField]));
            }
            finally
            {
                _filling = false;
            }
            _view.RefreshData();
        }

        private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Own writes and changes to other columns are ignored; only a user's tick reaches the
            // record list.
            if (_filling || e.Column.ColumnName != SelColumn) return;
            var key = Convert.ToString(e.Row[_itemField]);
            var ticked = e.Row[SelColumn] is bool b && b;
            // The search includes removed records, so ticking again revives a removed one as
            // Modify instead of adding a duplicate.
            var existing = _recordSels.FirstOrDefault(r => r.Collumns[_recordField].GetString() == key);
            if (ticked)
            {
                if (existing == null)
                {
                    // The new record gets only the link field, set from the item row, and state
                    // New.
                    var record = new TRecord();
                    record.Collumns[_recordField].Value = e.Row[_itemField];
                    record.StateRecord = eState.New;
                    _recordSels.Add(record);
                }
                else if (existing.StateRecord == eState.Remove)
                    existing.StateRecord = eState.Modify;
            }
            else if (existing != null)
            {
                // A New record was never saved and is simply dropped; any other, including a
                // revived one, is marked Remove so the list's save can delete it.
                if (existing.StateRecord == eState.New) _recordSels.Remove(existing);
                else existing.StateRecord = eState.Remove;
            }
        }
    }
}
