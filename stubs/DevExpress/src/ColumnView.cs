// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view of rows and columns over the grid's DataSource. Row handles are positions in the shown (filtered, sorted) rows;
    /// the rows are the DataSource's items (DataRowView for tables). The view shows them in a DataGridView in virtual mode.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        IList list;
        IBindingList bound;
        List<int> rows = new List<int>();
        int focused = GridControl.InvalidRowHandle;
        GridColumn focusedColumn;
        readonly HashSet<int> selected = new HashSet<int>();
        readonly Dictionary<(int, GridColumn), object> unbound = new Dictionary<(int, GridColumn), object>();
        internal GridDisplay Display;
        object ownDataSource;
        object typing; // the line typed on the new item row stays where it was typed until its row is left
        public ColumnView()
        {
            Columns = CreateColumnCollection();
            OptionsBehavior.Owner = this;
            OptionsSelection.Owner = this;
            Display = new GridDisplay(this);
        }
        protected virtual GridColumnCollection CreateColumnCollection() => new GridColumnCollection(this);
        internal virtual GridColumn CreateColumn() => new GridColumn();
        public GridColumnCollection Columns { get; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public ColumnViewOptionsPrint OptionsPrint { get; } = new ColumnViewOptionsPrint();
        ColumnViewOptionsSelection optionsSelection;
        protected virtual ColumnViewOptionsSelection CreateOptionsSelection() => new ColumnViewOptionsSelection();
        public ColumnViewOptionsSelection OptionsSelection => optionsSelection ?? (optionsSelection = CreateOptionsSelection());
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public virtual GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public override object DataSource => ownDataSource ?? base.DataSource;
        internal void SetOwnDataSource(object ds) { ownDataSource = ds; OnDataSourceChanged(); }
        internal override Control DisplayControl => Display;
        // ---- data ----
        internal IList List => list ?? (list = new List<object>());
        internal override void OnDataSourceChanged()
        {
            if (bound != null) bound.ListChanged -= OnListChanged;
            list = ResolveList(DataSource, GridControl?.DataMember);
            bound = list as IBindingList;
            if (bound != null) bound.ListChanged += OnListChanged;
            unbound.Clear();
            selected.Clear();
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && list != null) PopulateColumns();
            int prev = focused;
            focused = GridControl.InvalidRowHandle;
            RebuildRows();
            RebuildDisplayColumns();
            RaiseDataSourceChanged();
            if (rows.Count > 0) SetFocus(0, true); else if (prev != focused) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, focused));
        }
        static IList ResolveList(object src, string member)
        {
            if (src == null) return null;
            if (src is DataSet ds) { var t = !string.IsNullOrEmpty(member) && ds.Tables.Contains(member) ? ds.Tables[member] : ds.Tables.Count > 0 ? ds.Tables[0] : null; return t?.DefaultView; }
            if (src is DataTable dt) return dt.DefaultView;
            if (src is IListSource ls) return ls.GetList();
            if (src is IList l) return l;
            if (src is IEnumerable e) return e.Cast<object>().ToList();
            return new List<object> { src };
        }
        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { Display.InvalidateSafe(); UpdateFooter(); return; }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) return;
            if (UpdateCount > 0) return;
            if (Display.Pushing) { Display.AfterNewRowAdded(); return; }
            RefreshData();
        }
        internal PropertyDescriptorCollection ItemProperties => list == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(list);
        // A column names a property of the rows even where the property is hidden from the designer (Browsable false).
        internal bool HasField(string field) => string.IsNullOrEmpty(field) ? false : list == null || ItemProperties.Find(field.Split('.')[0], true) != null
            || TypeDescriptor.GetProperties(ListBindingHelper.GetListItemType(list)).Find(field.Split('.')[0], true) != null;
        public override void PopulateColumns()
        {
            BeginUpdate();
            try
            {
                Columns.Clear();
                foreach (PropertyDescriptor p in ItemProperties)
                {
                    // Relations (child lists) are detail levels, not columns.
                    if (!p.IsBrowsable || (typeof(IList).IsAssignableFrom(p.PropertyType) && !p.PropertyType.IsArray)) continue;
                    var c = CreateColumn(); c.FieldName = p.Name; c.Caption = p.DisplayName; Columns.Add(c); c.Visible = true;
                }
            }
            finally { EndUpdate(); }
        }
        public void PopulateColumns(object dataSource) { var keep = list; list = ResolveList(dataSource, null); PopulateColumns(); list = keep; }
        public override void RefreshData()
        {
            object focusedRow = GetRow(focused);
            int prev = focused;
            RebuildRows();
            int idx = focusedRow == null ? -1 : IndexOfRow(focusedRow);
            focused = idx >= 0 ? idx : prev == GridControl.NewItemRowHandle && HasNewItemRow ? prev : rows.Count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(prev, rows.Count - 1));
            Display.SyncRows();
            if (prev != focused) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, focused));
            UpdateFooter();
        }
        int IndexOfRow(object row) { for (int i = 0; i < rows.Count; i++) if (ReferenceEquals(list[rows[i]], row) || Equals(list[rows[i]], row)) return i; return -1; }
        void RebuildRows()
        {
            var l = List;
            var result = new List<int>(l.Count);
            var crit = ActiveFilterCriteria;
            var find = FindFilterText;
            for (int i = 0; i < l.Count; i++)
            {
                var e = new RowFilterEventArgs(i);
                if (CustomRowFilter != null) { CustomRowFilter(this, e); if (e.Handled) { if (e.Visible) result.Add(i); continue; } }
                if (!ActiveFilterEnabled || ReferenceEquals(crit, null) || Equals(crit.Evaluate(l[i], this), true))
                {
                    // The whole find text is matched as one case-insensitive substring of any
                    // shown column's display text; DevExpress splits the find text into words
                    // before matching.
                    if (string.IsNullOrEmpty(find) || VisibleColumnsOrdered.Any(c => (GetDisplayTextByIndex(i, c) ?? "").IndexOf(find, StringComparison.CurrentCultureIgnoreCase) >= 0))
                        result.Add(i);
                }
            }
            // Grouped columns only lead the sort and the rows stay flat with no group rows. Every
            // valid handle is therefore a data row and RowCount equals DataRowCount, whereas a
            // DevExpress GridView inserts group rows with negative handles.
            var sorts = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).Concat(Columns.Where(c => c.GroupIndex < 0 && c.SortOrder != Data.ColumnSortOrder.None).OrderBy(c => c.SortIndex)).ToList();
            if (sorts.Count > 0)
            {
                Comparison<int> cmp = (a, b) =>
                {
                    foreach (var c in sorts)
                    {
                        int r = CompareValues(GetValueByIndex(a, c), GetValueByIndex(b, c));
                        if (r != 0) return c.SortOrder == Data.ColumnSortOrder.Descending ? -r : r;
                    }
                    return a.CompareTo(b);
                };
                result.Sort(cmp);
            }
            int t = typing == null ? -1 : l.IndexOf(typing);
            if (result.Remove(t)) result.Add(t);
            rows = result;
        }
        internal static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null; if (b is DBNull) b = null;
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            try { return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b)); } catch { }
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }
        internal void OnSortChanged() { if (!IsUpdating) RefreshData(); }

        // ---- values ----
        internal object GetValueByIndex(int dataIndex, GridColumn column)
        {
            if (column == null || dataIndex < 0 || dataIndex >= List.Count) return null;
            var row = list[dataIndex];
            if (column.IsUnbound)
            {
                if (!string.IsNullOrEmpty(column.UnboundExpression))
                    try { return Data.Filtering.CriteriaOperator.Parse(column.UnboundExpression).Evaluate(row, this); } catch { return null; }
                unbound.TryGetValue((dataIndex, column), out var v);
                if (CustomUnboundColumnData != null) { var e = new CustomColumnDataEventArgs(column, dataIndex, row, v, true); CustomUnboundColumnData(this, e); v = e.Value; }
                return v;
            }
            return GetFieldValue(row, column.FieldName);
        }
        internal static object GetFieldValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            if (row is DataRowView drv) return drv.Row.Table.Columns.Contains(field) ? (drv.Row.RowState == DataRowState.Detached || drv.Row.RowState == DataRowState.Deleted ? drv[field] : drv.Row[field]) : null;
            if (row is DataRow dr) return dr.Table.Columns.Contains(field) ? dr[field] : null;
            object cur = row;
            foreach (var part in field.Split('.'))
            {
                if (cur == null) return null;
                var p = TypeDescriptor.GetProperties(cur).Find(part, false) ?? TypeDescriptor.GetProperties(cur).Find(part, true);
                if (p == null) return null;
                cur = p.GetValue(cur);
            }
            return cur;
        }
        internal void SetValueByIndex(int dataIndex, GridColumn column, object value)
        {
            if (column == null || dataIndex < 0 || dataIndex >= List.Count) return;
            var row = list[dataIndex];
            if (column.IsUnbound)
            {
                unbound[(dataIndex, column)] = value;
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, dataIndex, row, value, false));
                return;
            }
            if (row is DataRowView drv)
            {
                var dc = drv.Row.Table.Columns[column.FieldName];
                if (dc == null) return;
                drv.Row[dc] = ConvertTo(value, dc.DataType) ?? DBNull.Value;
                return;
            }
            object target = row;
            var parts = column.FieldName.Split('.');
            for (int i = 0; i < parts.Length - 1 && target != null; i++) target = TypeDescriptor.GetProperties(target).Find(parts[i], true)?.GetValue(target);
            if (target == null) return;
            var p = TypeDescriptor.GetProperties(target).Find(parts[parts.Length - 1], true);
            if (p == null || p.IsReadOnly) return;
            p.SetValue(target, ConvertTo(value, p.PropertyType));
            (bound as IBindingList)?.GetType();
        }
        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType && Nullable.GetUnderlyingType(type) == null && type != typeof(DBNull) ? (type == typeof(object) ? null : null) : null;
            var t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsInstanceOfType(value)) return value;
            if (value is string s && string.IsNullOrWhiteSpace(s) && t != typeof(string)) return null;
            try
            {
                if (t.IsEnum) return value is string es ? Enum.Parse(t, es) : Enum.ToObject(t, value);
                return Convert.ChangeType(value, t, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch { return value; }
        }
        internal Type GetColumnType(GridColumn column)
        {
            if (column.IsUnbound)
                switch (column.UnboundType)
                {
                    case Data.UnboundColumnType.Boolean: return typeof(bool);
                    case Data.UnboundColumnType.Decimal: return typeof(decimal);
                    case Data.UnboundColumnType.Integer: return typeof(int);
                    case Data.UnboundColumnType.DateTime: return typeof(DateTime);
                    case Data.UnboundColumnType.String: return typeof(string);
                    default: return column.UnboundDataType ?? typeof(object);
                }
            if (List is DataView dv && dv.Table.Columns.Contains(column.FieldName)) return dv.Table.Columns[column.FieldName].DataType;
            var p = ItemProperties.Find(column.FieldName, true);
            return p?.PropertyType ?? typeof(object);
        }
        internal int DataIndex(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : -1;
        internal virtual IEnumerable<GridColumn> VisibleColumnsOrdered => Columns.Where(c => c.Visible).Select((c, i) => (c, i)).OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c);
        public GridColumnReadOnlyCollection VisibleColumns => new GridColumnReadOnlyCollection(VisibleColumnsOrdered.ToList());

        public int RowCount => rows.Count;
        public int DataRowCount => rows.Count;
        public bool IsEmpty => rows.Count == 0;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count;
        public bool IsDataRow(int rowHandle) => IsValidRowHandle(rowHandle);
        public virtual bool IsGroupRow(int rowHandle) => false;
        public int GetRowHandle(int listSourceIndex) => rows.IndexOf(listSourceIndex) is int h && h >= 0 ? h : GridControl.InvalidRowHandle;
        public int GetDataSourceRowIndex(int rowHandle) => DataIndex(rowHandle);
        /// <summary>While a line typed in the new item row is being added, that row is the line just added to the list.</summary>
        bool addingNew;
        public virtual object GetRow(int rowHandle) { if (rowHandle == GridControl.NewItemRowHandle && addingNew && list.Count > 0) return list[list.Count - 1]; int i = DataIndex(rowHandle); return i >= 0 && i < list.Count ? list[i] : null; }
        public DataRow GetDataRow(int rowHandle) => GetRow(rowHandle) is DataRowView v ? v.Row : GetRow(rowHandle) as DataRow;
        public object GetFocusedRow() => GetRow(focused);
        public DataRow GetFocusedDataRow() => GetDataRow(focused);
        public object GetRowCellValue(int rowHandle, GridColumn column) => GetValueByIndex(DataIndex(rowHandle), column);
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var c = Columns.ColumnByFieldName(fieldName);
            if (c != null) return GetRowCellValue(rowHandle, c);
            return GetFieldValue(GetRow(rowHandle), fieldName);
        }
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName) { var c = Columns.ColumnByFieldName(fieldName); return c != null ? GetValueByIndex(listSourceRowIndex, c) : listSourceRowIndex >= 0 && listSourceRowIndex < List.Count ? GetFieldValue(list[listSourceRowIndex], fieldName) : null; }
        public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column) => GetValueByIndex(listSourceRowIndex, column);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(focused, column);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(focused, fieldName);
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => GetDisplayTextByIndex(DataIndex(rowHandle), column, rowHandle);
        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName));
        public string GetFocusedRowCellDisplayText(GridColumn column) => GetRowCellDisplayText(focused, column);
        public string GetFocusedRowCellDisplayText(string fieldName) => GetRowCellDisplayText(focused, fieldName);
        internal string GetDisplayTextByIndex(int dataIndex, GridColumn column, int rowHandle = int.MinValue)
        {
            if (column == null) return "";
            var v = GetValueByIndex(dataIndex, column);
            string text;
            if (column.DisplayFormat.FormatType != FormatType.None && !(column.ColumnEdit is RepositoryItemLookUpEditBase) && !(column.ColumnEdit is RepositoryItemImageComboBox)) text = column.DisplayFormat.GetDisplayText(v);
            else if (column.ColumnEdit != null) text = column.ColumnEdit.GetDisplayText(v);
            else text = v == null || v is DBNull ? "" : v is DateTime d && d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : Convert.ToString(v);
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(rowHandle == int.MinValue ? rows.IndexOf(dataIndex) : rowHandle, column, v, text, dataIndex);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            // A value set on the new item row (picked from a look-up there) adds its line, as a value typed there does.
            if (rowHandle == GridControl.NewItemRowHandle && column != null && HasNewItemRow && !addingNew)
            {
                Display.Pushing = true;
                try { PushNewRowValue(column, value); } finally { Display.Pushing = false; }
                ShowInEditor(focused, column);
                return;
            }
            int i = DataIndex(rowHandle);
            if (i < 0 || column == null) return;
            SetValueByIndex(i, column, value);
            ShowInEditor(rowHandle, column);
            Display.InvalidateRowSafe(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column)));
            UpdateFooter();
        }
        /// <summary>An editor open on the cell takes the value set, so closing it does not write its old text back.</summary>
        void ShowInEditor(int rowHandle, GridColumn column) { if (rowHandle == focused && column == FocusedColumn) ActiveEditor?.InitEditValue(GetRowCellValue(rowHandle, column)); }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { var c = Columns.ColumnByFieldName(fieldName); if (c != null) SetRowCellValue(rowHandle, c, value); else { var r = GetRow(rowHandle); if (r != null) { var tmp = new GridColumn { FieldName = fieldName }; SetValueByIndex(DataIndex(rowHandle), tmp, value); Display.InvalidateRowSafe(rowHandle); } } }
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(focused, column, value);
        public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(focused, fieldName, value);
        public object FocusedValue => GetRowCellValue(focused, FocusedColumn);
        public object GetFocusedValue() => FocusedValue;
        public void SetFocusedValue(object value) => SetRowCellValue(focused, FocusedColumn, value);
        public object EditingValue { get => ActiveEditor != null ? ActiveEditor.EditValue : FocusedValue; set { if (ActiveEditor != null) ActiveEditor.EditValue = value; else SetFocusedValue(value); } }

        // ---- focus and selection ----
        public int FocusedRowHandle { get => focused; set => SetFocus(value, false); }
        /// <summary>A view with rows keeps a focused row: the invalid handle given to it leaves the focus where it is.</summary>
        internal void SetFocus(int handle, bool force)
        {
            if (handle == GridControl.NewItemRowHandle && HasNewItemRow) { OnDisplayFocus(handle, null); Display.SyncFocus(); return; }
            if (!IsValidRowHandle(handle)) handle = rows.Count > 0 && handle >= rows.Count ? rows.Count - 1 : (rows.Count > 0 && handle >= 0 ? handle : (rows.Count == 0 ? GridControl.InvalidRowHandle : (handle == GridControl.InvalidRowHandle ? (IsValidRowHandle(focused) ? focused : 0) : 0)));
            if (handle == focused && !force) return;
            int prev = focused;
            focused = handle;
            // A BindingSource follows the focused row, as bound controls beside the grid expect.
            if (List is BindingSource bs && DataIndex(handle) >= 0 && bs.Position != DataIndex(handle)) bs.Position = DataIndex(handle);
            Display.SyncFocus();
            if (prev != focused || force)
            {
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, focused));
                FocusedRowObjectChanged?.Invoke(this, new FocusedRowObjectChangedEventArgs(focused, GetRow(focused)));
            }
            if (!OptionsSelection.MultiSelect) SelectionChanged?.Invoke(this, new Data.SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, focused));
        }
        /// <summary>A click on a cell: its row is focused before FocusedColumnChanged (a screen opening the editor there opens it on that row).</summary>
        internal void OnDisplayFocus(int handle, GridColumn column)
        {
            var left = column != null && column != focusedColumn ? focusedColumn : column;
            if (left != column) focusedColumn = column;
            if (HasNewItemRow && handle == rows.Count) handle = GridControl.NewItemRowHandle;
            if (handle == GridControl.NewItemRowHandle)
            {
                if (focused != handle) { int prev = focused; focused = handle; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, focused)); }
            }
            else if (handle != focused) SetFocus(handle, false);
            if (left != column) FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(left, column));
        }
        /// <summary>An empty row at the bottom where a new line is typed (NewItemRowPosition set, grid editable, list can grow).</summary>
        internal bool HasNewItemRow => this is Grid.GridView gv && gv.OptionsView.NewItemRowPosition != Grid.NewItemRowPosition.None && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly
            && list != null && (List is IBindingList bl ? bl.AllowNew : !(List.IsFixedSize || List.IsReadOnly));
        /// <summary>A value typed in the new item row: adds the item to the list (kept last, under the user's next click, until its row is left), raises InitNewRow, sets the value.</summary>
        internal void PushNewRowValue(GridColumn column, object value)
        {
            int before = rows.Count;
            object item = null;
            focused = GridControl.NewItemRowHandle;
            BeginUpdate();
            try
            {
                if (List is IBindingList bl && bl.AllowNew) { addingNew = true; try { item = bl.AddNew(); } finally { addingNew = false; } }
                else
                {
                    var t = List.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0];
                    if (t != null && t.GetConstructor(Type.EmptyTypes) != null) { item = Activator.CreateInstance(t); List.Add(item); }
                }
            }
            finally { UpdateCount--; }
            if (item == null) return;
            typing = item;
            RebuildRows();
            int h = IndexOfRow(item);
            if (h < 0) return;
            int prev = focused; focused = h;
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(h));
            SetValueByIndex(DataIndex(h), column, value);
            (item as IEditableObject)?.EndEdit();
            if (prev != focused) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, focused));
            RaiseCellValueChanged(h, column);
            Display.AfterNewRowAdded();
        }
        public GridColumn FocusedColumn
        {
            get => focusedColumn ?? VisibleColumnsOrdered.FirstOrDefault();
            set { if (value == focusedColumn) return; var p = focusedColumn; focusedColumn = value; Display.SyncFocus(); FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(p, value)); }
        }
        internal bool CheckBoxSelect => OptionsSelection.MultiSelect && this is Grid.GridView gv && gv.OptionsSelection.MultiSelectMode == Grid.GridMultiSelectMode.CheckBoxRowSelect;
        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return IsValidRowHandle(focused) ? new[] { focused } : new int[0];
            if (!CheckBoxSelect) SyncSelectionFromDisplay();
            return Enumerable.Range(0, rows.Count).Where(h => selected.Contains(rows[h])).ToArray();
        }
        internal void SyncSelectionFromDisplay()
        {
            if (CheckBoxSelect || !Display.IsHandleCreated) return;
            selected.Clear();
            foreach (DataGridViewRow r in Display.SelectedRows) if (r.Index < rows.Count) selected.Add(rows[r.Index]);
            foreach (DataGridViewCell c in Display.SelectedCells) if (c.RowIndex >= 0 && c.RowIndex < rows.Count) selected.Add(rows[c.RowIndex]);
        }
        public int SelectedRowsCount => GetSelectedRows().Length;
        public bool IsRowSelected(int rowHandle) => OptionsSelection.MultiSelect ? GetSelectedRows().Contains(rowHandle) : rowHandle == focused;
        public void SelectRow(int rowHandle) { int i = DataIndex(rowHandle); if (i < 0) return; if (selected.Add(i)) { Display.SyncSelection(); SelectionDone(System.ComponentModel.CollectionChangeAction.Add, rowHandle); } }
        public void UnselectRow(int rowHandle) { int i = DataIndex(rowHandle); if (selected.Remove(i)) { Display.SyncSelection(); SelectionDone(System.ComponentModel.CollectionChangeAction.Remove, rowHandle); } }
        public void SelectRange(int startRowHandle, int endRowHandle) { for (int h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++) { int i = DataIndex(h); if (i >= 0) selected.Add(i); } Display.SyncSelection(); SelectionDone(System.ComponentModel.CollectionChangeAction.Refresh, -1); }
        public void SelectRows(int startRowHandle, int endRowHandle) => SelectRange(startRowHandle, endRowHandle);
        public void ClearSelection() { selected.Clear(); Display.SyncSelection(); SelectionDone(System.ComponentModel.CollectionChangeAction.Refresh, -1); }
        public void SelectAll() { foreach (var i in rows) selected.Add(i); Display.SyncSelection(); SelectionDone(System.ComponentModel.CollectionChangeAction.Refresh, -1); }
        internal void ToggleCheckSelection(int rowHandle, bool value) { if (value) SelectRow(rowHandle); else UnselectRow(rowHandle); }
        internal void OnDisplaySelectionChanged() => SelectionDone(System.ComponentModel.CollectionChangeAction.Refresh, -1);
        /// <summary>A selection changed: the footer's selection summaries follow it, then the screen is told.</summary>
        void SelectionDone(System.ComponentModel.CollectionChangeAction action, int rowHandle) { UpdateFooter(); SelectionChanged?.Invoke(this, new Data.SelectionChangedEventArgs(action, rowHandle)); }
        internal bool IsDataIndexSelected(int dataIndex) => selected.Contains(dataIndex);
        public void MakeRowVisible(int rowHandle) => Display.MakeRowVisible(rowHandle);
        /// <summary>
        /// invalidate is ignored in this stub.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate) => Display.MakeRowVisible(rowHandle);
        public override void Focus() => Display.FocusSafe();
        public bool IsEditing => Display.IsCurrentCellInEditMode;
        public BaseEdit ActiveEditor => Display.ActiveEditor;
        public void ShowEditor() => Display.BeginEditSafe();
        public void HideEditor() => Display.CancelEditSafe();
        public void CloseEditor() => Display.EndEditSafe();
        /// <summary>
        /// This returns true every time, even when validation rejects the value; in DevExpress,
        /// PostEditor returns false when the value could not be posted.
        /// </summary>
        public bool PostEditor() { Display.CommitSafe(); return true; }
        bool ValidateCurrentRow()
        {
            if (ValidateRow == null || !IsValidRowHandle(focused)) return true;
            var e = new ValidateRowEventArgs(focused, GetFocusedRow());
            ValidateRow(this, e);
            if (!e.Valid)
            {
                var ie = new InvalidRowExceptionEventArgs(e.ErrorText, null, focused, e.Row);
                InvalidRowException?.Invoke(this, ie);
                if (ie.ExceptionMode == ExceptionMode.DisplayError && !string.IsNullOrEmpty(ie.ErrorText)) MessageBox.Show(ie.ErrorText, ie.WindowCaption);
            }
            return e.Valid;
        }
        /// <summary>A row left: a line typed on the new item row is then sorted and grouped with the others, once the click has focused its row (the editor it opened stays open).</summary>
        internal void OnRowLeaving() { ValidateCurrentRow(); if (typing != null) Display.BeginInvoke(new Action(() => { typing = null; var editing = IsEditing; RefreshData(); if (editing && !IsEditing) ShowEditor(); })); }
        readonly Dictionary<(int, GridColumn), string> columnErrors = new Dictionary<(int, GridColumn), string>();
        public void SetColumnError(GridColumn column, string errorText) { int i = DataIndex(focused); if (string.IsNullOrEmpty(errorText)) columnErrors.Remove((i, column)); else columnErrors[(i, column)] = errorText; Display.InvalidateRowSafe(focused); }
        /// <summary>
        /// The error type is dropped, so every error shows alike; DevExpress picks the icon from
        /// the ErrorType.
        /// </summary>
        public void SetColumnError(GridColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType type) => SetColumnError(column, errorText);
        internal string GetCellError(int dataIndex, GridColumn column) => columnErrors.TryGetValue((dataIndex, column), out var t) ? t : null;

        // ---- rows added/deleted ----
        public void AddNewRow()
        {
            object item = null;
            // While the line is added it is the focused row (the list's add handlers fill the focused row).
            int prev = focused;
            focused = GridControl.NewItemRowHandle;
            addingNew = true;
            try
            {
                if (List is IBindingList bl && bl.AllowNew) { item = bl.AddNew(); (item as IEditableObject)?.EndEdit(); }
                else if (!(List.IsFixedSize || List.IsReadOnly))
                {
                    var t = List.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0];
                    if (t != null && t.GetConstructor(Type.EmptyTypes) != null) { item = Activator.CreateInstance(t); List.Add(item); }
                }
            }
            finally { addingNew = false; }
            if (item == null) { focused = prev; return; }
            RefreshData();
            int h = IndexOfRow(item);
            if (h >= 0) { FocusedRowHandle = h; InitNewRow?.Invoke(this, new InitNewRowEventArgs(h)); }
        }
        public void DeleteRow(int rowHandle)
        {
            int i = DataIndex(rowHandle);
            if (i < 0) return;
            var row = list[i];
            RowDeleting?.Invoke(this, new RowObjectEventArgs(rowHandle, row));
            if (row is DataRowView drv) drv.Delete(); else if (!List.IsFixedSize && !List.IsReadOnly) List.RemoveAt(i);
            RefreshData();
            RowDeleted?.Invoke(this, new RowObjectEventArgs(rowHandle, row));
        }
        public void DeleteSelectedRows()
        {
            var items = GetSelectedRows().Select(h => GetRow(h)).Where(r => r != null).ToList();
            foreach (var r in items) { int h = IndexOfRow(r); if (h >= 0) DeleteRow(h); }
        }
        public void RefreshRow(int rowHandle) { Display.InvalidateRowSafe(rowHandle); UpdateFooter(); }
        public void RefreshRowCell(int rowHandle, GridColumn column) => Display.InvalidateRowSafe(rowHandle);
        public void InvalidateRow(int rowHandle) => Display.InvalidateRowSafe(rowHandle);
        public override void Invalidate() => Display.InvalidateSafe();
        public void ClearSorting() { foreach (var c in Columns) c.SortOrder = Data.ColumnSortOrder.None; RefreshData(); }
        public GridColumn[] SortedColumns => Columns.Where(c => c.SortOrder != Data.ColumnSortOrder.None).ToArray();

        // ---- filters ----
        string findFilterText = "";
        public string FindFilterText { get => findFilterText; set { findFilterText = value ?? ""; if (!IsUpdating) RefreshData(); } }
        Data.Filtering.CriteriaOperator activeFilterCriteria;
        public Data.Filtering.CriteriaOperator ActiveFilterCriteria { get => activeFilterCriteria; set { activeFilterCriteria = value; if (!IsUpdating) { RefreshData(); ColumnFilterChanged?.Invoke(this, EventArgs.Empty); } } }
        public string ActiveFilterString { get => ReferenceEquals(activeFilterCriteria, null) ? "" : activeFilterCriteria.ToString(); set => ActiveFilterCriteria = string.IsNullOrEmpty(value) ? null : Data.Filtering.CriteriaOperator.Parse(value); }
        /// <summary>
        /// Setting this does not refresh the rows, so a change shows only at the next RefreshData;
        /// in DevExpress, turning the filter off or on re-filters the view at once.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;
        public ViewFilter ActiveFilter => new ViewFilter(this);
        public void ClearColumnsFilter() { ActiveFilterCriteria = null; }

        // ---- summaries ----
        internal virtual void UpdateFooter() { }
        internal object ComputeSummary(GridSummaryItem item, GridColumn column)
        {
            var field = string.IsNullOrEmpty(item.FieldName) ? column?.FieldName : item.FieldName;
            var col = Columns.ColumnByFieldName(field) ?? column;
            IEnumerable<int> handles = Enumerable.Range(0, rows.Count);
            if (item.Mode == Data.SummaryMode.Selection || (item.Mode == Data.SummaryMode.Mixed && SelectedRowsCount > 1)) handles = GetSelectedRows();
            var values = handles.Select(h => col != null ? GetRowCellValue(h, col) : GetFieldValue(GetRow(h), field)).Where(v => v != null && !(v is DBNull)).ToList();
            decimal num(object v) { try { return Convert.ToDecimal(v); } catch { return 0; } }
            switch (item.SummaryType)
            {
                case Data.SummaryItemType.Count: return handles.Count();
                case Data.SummaryItemType.Sum: return values.Sum(num);
                case Data.SummaryItemType.Average: return values.Count == 0 ? 0m : values.Average(num);
                case Data.SummaryItemType.Min: return values.Count == 0 ? null : values.OrderBy(v => v, Comparer<object>.Create(CompareValues)).First();
                case Data.SummaryItemType.Max: return values.Count == 0 ? null : values.OrderBy(v => v, Comparer<object>.Create(CompareValues)).Last();
                case Data.SummaryItemType.Custom:
                    if (CustomSummaryCalculate == null) return null;
                    var start = new Data.CustomSummaryEventArgs(item, Data.CustomSummaryProcess.Start, GridControl.InvalidRowHandle, null, true);
                    CustomSummaryCalculate(this, start);
                    object total = start.TotalValue;
                    foreach (var h in handles)
                    {
                        var e = new Data.CustomSummaryEventArgs(item, Data.CustomSummaryProcess.Calculate, h, col != null ? GetRowCellValue(h, col) : null, true) { TotalValue = total, Row = GetRow(h) };
                        CustomSummaryCalculate(this, e); total = e.TotalValue;
                    }
                    var fin = new Data.CustomSummaryEventArgs(item, Data.CustomSummaryProcess.Finalize, GridControl.InvalidRowHandle, null, true) { TotalValue = total };
                    CustomSummaryCalculate(this, fin);
                    return fin.TotalValue;
                default: return null;
            }
        }
        public void UpdateTotalSummary() => UpdateFooter();
        public DataControllerStub DataController => new DataControllerStub(this);

        // ---- columns shown ----
        internal void OnColumnsChanged() { if (!IsUpdating) RebuildDisplayColumns(); }
        internal void OnColumnChanged(GridColumn c) { if (!IsUpdating) RebuildDisplayColumns(); }
        internal void OnColumnEditChanged(GridColumn c) { if (!IsUpdating) Display.SetColumnReadOnly(c); }
        internal void OnColumnMoved(GridColumn c) { }
        internal void OnColumnWidth(GridColumn c) { if (!IsUpdating) Display.SetColumnWidth(c); }
        protected override void OnEndUpdate() { RebuildDisplayColumns(); }
        internal void RebuildDisplayColumns() { Display.SyncColumns(); Display.SyncRows(); UpdateFooter(); }
        internal void BestFitColumn(GridColumn c) => Display.BestFit(c);

        // ---- export ----
        public void ExportToXlsx(string path) => Export.GridExporter.ToXlsx(this, path);
        /// <summary>
        /// The options are ignored in this stub; DevExpress applies export options to the file it
        /// writes.
        /// </summary>
        public void ExportToXlsx(string path, object options) => ExportToXlsx(path);
        public void ExportToXls(string path) => Export.GridExporter.ToXls(this, path);
        public void ExportToXls(string path, object options) => ExportToXls(path);
        public void ExportToCsv(string path) => Export.GridExporter.ToCsv(this, path);
        public void ExportToCsv(string path, object options) => ExportToCsv(path);
        public void ExportToText(string path) => Export.GridExporter.ToCsv(this, path, '\t');
        public void ExportToHtml(string path) => Export.GridExporter.ToHtml(this, path);
        public void ExportToPdf(string path) => Export.GridExporter.ToPdf(this, path);
        public void ExportToXlsx(System.IO.Stream stream) => Export.GridExporter.ToXlsx(this, stream);
        public void ExportToXls(System.IO.Stream stream) => Export.GridExporter.ToXls(this, stream);
        public void CopyToClipboard()
        {
            var cols = VisibleColumnsOrdered.ToList();
            var text = string.Join(Environment.NewLine, GetSelectedRows().Select(h => string.Join("\t", cols.Select(c => GetRowCellDisplayText(h, c)))));
            if (text.Length > 0) Clipboard.SetText(text);
        }
        public void ShowPrintPreview() => GridControl?.ShowPrintPreview();
        public void Print() => GridControl?.Print();

        // ---- layout ----
        public override void SaveLayoutToStream(System.IO.Stream stream)
        {
            // Only these six column settings are saved, in an XML shape of this code's own;
            // DevExpress serializes many more view settings in its own layout format.
            var doc = new System.Xml.Linq.XElement("layout", Columns.Select(c => new System.Xml.Linq.XElement("column",
                new System.Xml.Linq.XAttribute("name", c.Name), new System.Xml.Linq.XAttribute("field", c.FieldName), new System.Xml.Linq.XAttribute("visible", c.Visible),
                new System.Xml.Linq.XAttribute("index", c.VisibleIndex), new System.Xml.Linq.XAttribute("width", c.Width), new System.Xml.Linq.XAttribute("sort", (int)c.SortOrder))));
            doc.Save(stream);
        }
        public override void RestoreLayoutFromStream(System.IO.Stream stream)
        {
            var doc = System.Xml.Linq.XElement.Load(stream);
            BeginUpdate();
            try
            {
                foreach (var e in doc.Elements("column"))
                {
                    var c = Columns.ColumnByName((string)e.Attribute("name")) ?? Columns.ColumnByFieldName((string)e.Attribute("field"));
                    if (c == null) continue;
                    c.Width = (int)e.Attribute("width"); c.VisibleIndex = (int)e.Attribute("index"); c.Visible = (bool)e.Attribute("visible");
                    c.SortOrder = (Data.ColumnSortOrder)(int)e.Attribute("sort");
                }
            }
            finally { EndUpdate(); }
            RefreshData();
        }

        // ---- events ----
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedRowObjectChangedEventHandler FocusedRowObjectChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event Data.SelectionChangedEventHandler SelectionChanged;
        public event RowFilterEventHandler CustomRowFilter;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event EventHandler ColumnFilterChanged;
        public event InitNewRowEventHandler InitNewRow;
        public event RowObjectEventHandler RowDeleting;
        public event RowObjectEventHandler RowDeleted;
        public event RowObjectEventHandler RowUpdated;
        public event Data.CustomSummaryEventHandler CustomSummaryCalculate;
        public event EventHandler EndSorting;
        public event EventHandler StartSorting;
        public event DragObjectDropEventHandler DragObjectDrop;
        public event ColumnEventHandler ColumnChanged;
        public event EventHandler ColumnPositionChanged;
        public event Grid.CustomRowCellEditEventHandler CustomRowCellEdit;
        public event Grid.CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        internal bool RaiseShowingEditor() { var e = new CancelEventArgs(); ShowingEditor?.Invoke(this, e); return !e.Cancel; }
        internal void RaiseShownEditor() => ShownEditor?.Invoke(this, EventArgs.Empty);
        internal void RaiseHiddenEditor() => HiddenEditor?.Invoke(this, EventArgs.Empty);
        internal BaseContainerValidateEditorEventArgs RaiseValidatingEditor(object value)
        {
            var e = new BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor?.Invoke(this, e);
            if (!e.Valid)
            {
                var ie = new InvalidValueExceptionEventArgs(e.ErrorText, null, e.Value);
                InvalidValueException?.Invoke(this, ie);
                if (ie.ExceptionMode == ExceptionMode.DisplayError && !string.IsNullOrEmpty(ie.ErrorText)) MessageBox.Show(ie.ErrorText, ie.WindowCaption);
            }
            return e;
        }
        internal void RaiseCellValueChanging(int rowHandle, GridColumn column, object value) => CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        internal void RaiseCellValueChanged(int rowHandle, GridColumn column) { CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column))); RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, GetRow(rowHandle))); UpdateFooter(); }
        internal void RaiseColumnPositionChanged(GridColumn c) => ColumnPositionChanged?.Invoke(c, EventArgs.Empty);
        internal void RaiseSortEvents(bool start) { if (start) StartSorting?.Invoke(this, EventArgs.Empty); else EndSorting?.Invoke(this, EventArgs.Empty); }
        internal RepositoryItem GetCellEditor(int rowHandle, GridColumn column, bool forEditing)
        {
            var item = column.ColumnEdit;
            if (CustomRowCellEdit != null) { var e = new Grid.CustomRowCellEditEventArgs(rowHandle, column, item); CustomRowCellEdit(this, e); item = e.RepositoryItem; }
            if (forEditing && CustomRowCellEditForEditing != null) { var e = new Grid.CustomRowCellEditEventArgs(rowHandle, column, item); CustomRowCellEditForEditing(this, e); item = e.RepositoryItem; }
            return item;
        }
        internal bool CanEditColumn(GridColumn c) => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;
        internal bool HasCustomDraw => this is Grid.GridView g && g.HasCustomDrawCell;
    }

    public class GridColumnReadOnlyCollection : System.Collections.ObjectModel.ReadOnlyCollection<GridColumn>
    {
        public GridColumnReadOnlyCollection(IList<GridColumn> list) : base(list) { }
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, Data.ColumnSortOrder order) { Column = column; SortOrder = order; }
        public GridColumn Column { get; }
        public Data.ColumnSortOrder SortOrder { get; }
    }
    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        readonly ColumnView view;
        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }
        public void Clear() => view.ClearSorting();
        public void Add(GridColumn column, Data.ColumnSortOrder order) { column.SortIndex = view.Columns.Count(c => c.SortOrder != Data.ColumnSortOrder.None); column.SortOrder = order; }
        public int Count => view.SortedColumns.Length;
        public IEnumerator<GridColumnSortInfo> GetEnumerator() => view.SortedColumns.Select(c => new GridColumnSortInfo(c, c.SortOrder)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
    /// <summary>The active filter of a view.</summary>
    public class ViewFilter
    {
        readonly ColumnView view;
        internal ViewFilter(ColumnView view) { this.view = view; }
        public void Clear() => view.ActiveFilterCriteria = null;
        public bool IsEmpty => ReferenceEquals(view.ActiveFilterCriteria, null);
        public string Expression => view.ActiveFilterString;
    }
    /// <summary>What the callers read of the view's data controller.</summary>
    public class DataControllerStub
    {
        readonly ColumnView view;
        internal DataControllerStub(ColumnView view) { this.view = view; }
        public object GetRow(int rowHandle) => view.GetRow(rowHandle);
        public object GetListSourceRow(int listSourceRow) => listSourceRow >= 0 && listSourceRow < view.List.Count ? view.List[listSourceRow] : null;
        public void RefreshData() => view.RefreshData();
        public TotalSummaryItems TotalSummary => new TotalSummaryItems(view);
        /// <summary>Recomputes the footer (the callers reach it by reflection after a cell change).</summary>
        void CalcTotalSummaryItem(object item) => view.UpdateFooter();
        public class TotalSummaryItems
        {
            readonly ColumnView view;
            internal TotalSummaryItems(ColumnView view) { this.view = view; }
            /// <summary>
            /// Clear does nothing in this stub, so the column summaries stay; DevExpress empties
            /// the total summary collection.
            /// </summary>
            public void Clear() { }
            public int Count => view.Columns.Sum(c => c.Summary.Count);
            public GridSummaryItem this[int index] => view.Columns.SelectMany(c => c.Summary).ElementAtOrDefault(index);
        }
    }
}
