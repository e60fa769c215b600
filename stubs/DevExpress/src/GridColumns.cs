// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }
    public enum FilterPopupMode { Default, List, CheckedList, Date, DateSmart, DateAlt, Excel }
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith }

    public class OptionsColumn
    {
        internal GridColumn Owner;
        bool allowEdit = true, readOnly;
        // Only the shown column's edit flag follows (a handler may set these while the grid opens an editor).
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Owner?.View?.OnColumnEditChanged(Owner); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Owner?.View?.OnColumnEditChanged(Owner); } }
        public bool AllowFocus { get; set; } = true;
        public Utils.DefaultBoolean AllowSort { get; set; } = Utils.DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool TabStop { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; }
        public bool AllowCellMerge { get; set; }
    }
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public FilterPopupMode FilterPopupMode { get; set; }
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    /// <summary>A grid column: FieldName names the row's property/field; Caption, Visible/VisibleIndex, Width, ColumnEdit, DisplayFormat shape the cell.</summary>
    public class GridColumn : Component
    {
        string fieldName = "", caption = "", name = "";
        bool visible;
        int visibleIndex = -1, width = 75;
        RepositoryItem columnEdit;
        public GridColumn() { OptionsColumn.Owner = this; Summary = new GridColumnSummaryItemCollection(this); }
        public ColumnView View { get; internal set; }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public string Name { get => string.IsNullOrEmpty(name) ? fieldName : name; set => name = value ?? ""; }
        public string CustomizationCaption { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = View == null ? 0 : View.Columns.Where(c => c.visible && c != this).Select(c => c.visibleIndex).DefaultIfEmpty(-1).Max() + 1;
                if (!value) visibleIndex = -1;
                Changed();
            }
        }
        public int VisibleIndex
        {
            get => visibleIndex;
            set { visibleIndex = value; visible = value >= 0; View?.OnColumnMoved(this); Changed(); }
        }
        public int Width { get => width; set { width = value; View?.OnColumnWidth(this); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Changed(); } }
        /// <summary>The column's editor, or (none set) the plain text editor the grid edits it with.</summary>
        public RepositoryItem RealColumnEdit => columnEdit ?? (defaultEdit ??= new RepositoryItemTextEdit());
        RepositoryItem defaultEdit;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public Data.UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; } = "";
        public Type UnboundDataType { get; set; }
        public bool IsUnbound => UnboundType != Data.UnboundColumnType.Bound || (View != null && !View.HasField(fieldName));
        public GridColumnSummaryItemCollection Summary { get; }
        public GridColumnSummaryItem SummaryItem => Summary.Count == 0 ? Summary.AddNew() : Summary[0];
        public FixedStyle Fixed { get; set; }
        Data.ColumnSortOrder sortOrder;
        public Data.ColumnSortOrder SortOrder { get => sortOrder; set { sortOrder = value; View?.OnSortChanged(); } }
        public int SortIndex { get; set; } = -1;
        public Data.ColumnSortMode SortMode { get; set; }
        /// <summary>
        /// GroupIndex is only stored here and tells the view nothing, so the rows are not
        /// regrouped, whereas setting it in DevExpress groups the grid at once; Group() below sets
        /// it and then refreshes the view itself.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        public object Tag { get; set; }
        public bool ReadOnly { get => OptionsColumn.ReadOnly; set => OptionsColumn.ReadOnly = value; }
        public Type ColumnType => View?.GetColumnType(this) ?? typeof(object);
        public Image Image { get; set; }
        public GridColumnImageOptions ImageOptions { get; } = new GridColumnImageOptions();
        public GridColumnFilterInfo FilterInfo { get; set; } = new GridColumnFilterInfo();
        public string GetCaption() => string.IsNullOrEmpty(caption) ? SplitName(fieldName) : caption;
        static string SplitName(string s) => System.Text.RegularExpressions.Regex.Replace(s ?? "", "(?<=[a-z])(?=[A-Z])", " ");
        public void BestFit() => View?.BestFitColumn(this);
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        /// <summary>Groups the view by this column (appends it to the grouped columns).</summary>
        public void Group() { if (View == null || GroupIndex >= 0) return; GroupIndex = View.Columns.Count(c => c.GroupIndex >= 0); View.RefreshData(); }
        internal void Changed() => View?.OnColumnChanged(this);
        public override string ToString() => GetCaption();
    }
    public class GridColumnImageOptions { public Image Image { get; set; } public int ImageIndex { get; set; } = -1; public StringAlignment Alignment { get; set; } }
    public class GridColumnFilterInfo
    {
        public GridColumnFilterInfo() { }
        public GridColumnFilterInfo(string filterString) { FilterString = filterString; }
        public string FilterString { get; set; } = "";
        public object Value { get; set; }
    }

    /// <summary>The columns of a view; AddField adds a hidden column, AddVisible a shown one.</summary>
    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        internal readonly ColumnView View;
        public GridColumnCollection(ColumnView view) { View = view; }
        public GridColumn this[int index] => (GridColumn)List[index];
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? ColumnByName(fieldName);
        public virtual GridColumn Add() { var c = View.CreateColumn(); Add(c); return c; }
        public void Add(GridColumn column) { if (!List.Contains(column)) List.Add(column); }
        public void Insert(int index, GridColumn column) => List.Insert(index, column);
        public void AddRange(GridColumn[] columns) { View.BeginUpdate(); try { foreach (var c in columns) Add(c); } finally { View.EndUpdate(); } }
        public GridColumn AddField(string fieldName) { var c = View.CreateColumn(); c.FieldName = fieldName; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }
        public void Remove(GridColumn column) { if (List.Contains(column)) List.Remove(column); }
        public bool Contains(GridColumn column) => List.Contains(column);
        public int IndexOf(GridColumn column) => List.IndexOf(column);
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)) ?? this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
        public void ForEach(Action<GridColumn> action) { foreach (var c in this.ToList()) action(c); }
        public void BeginUpdate() => View.BeginUpdate();
        public void EndUpdate() => View.EndUpdate();
        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).View = View; View.OnColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).View = null; View.OnColumnsChanged(); }
        protected override void OnClearComplete() => View.OnColumnsChanged();
        public new IEnumerator<GridColumn> GetEnumerator() => InnerList.Cast<GridColumn>().GetEnumerator();
        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() => GetEnumerator();
    }

    public class GridColumnSummaryItemCollection : System.Collections.ObjectModel.Collection<GridColumnSummaryItem>
    {
        readonly GridColumn owner;
        public GridColumnSummaryItemCollection(GridColumn owner) { this.owner = owner; }
        public GridColumnSummaryItem Add(Data.SummaryItemType type) => Add(type, owner.FieldName, null);
        public GridColumnSummaryItem Add(Data.SummaryItemType type, string fieldName, string format)
        {
            var i = new GridColumnSummaryItem(type, fieldName, format); Add(i); return i;
        }
        public GridColumnSummaryItem AddNew() { var i = new GridColumnSummaryItem { FieldName = owner.FieldName }; Add(i); return i; }
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i as GridColumnSummaryItem ?? new GridColumnSummaryItem(i.SummaryType, i.FieldName, i.DisplayFormat)); }
        protected override void InsertItem(int index, GridColumnSummaryItem item) { item.Column = owner; base.InsertItem(index, item); owner.Changed(); }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>A footer summary: SummaryType over FieldName, shown with DisplayFormat; SummaryValue is computed by the view.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(Data.SummaryItemType type, string fieldName, string displayFormat) { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public Data.SummaryItemType SummaryType { get; set; } = Data.SummaryItemType.None;
        public string FieldName { get; set; } = "";
        public string DisplayFormat { get; set; }
        public Data.SummaryMode Mode { get; set; }
        public object Tag { get; set; }
        public object SummaryValue { get; internal set; }
        public string GetDisplayText(object value, bool isExport)
        {
            if (value == null) return "";
            var f = string.IsNullOrEmpty(DisplayFormat) ? "{0}" : (DisplayFormat.Contains("{") ? DisplayFormat : "{0:" + DisplayFormat + "}");
            try { return string.Format(f, value); } catch (FormatException) { return Convert.ToString(value); }
        }
    }
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(Data.SummaryItemType type) { SummaryType = type; }
        public GridColumnSummaryItem(Data.SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { }
        public GridColumnSummaryItem(Data.SummaryItemType type, string fieldName, string displayFormat, object tag) : base(type, fieldName, displayFormat) { Tag = tag; }
        public GridColumnSummaryItem(Data.SummaryItemType type, Data.SummaryMode mode, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { Mode = mode; }
        public Columns.GridColumn Column { get; internal set; }
        /// <summary>The column's footer shows this summary (kind and format) of its values.</summary>
        public void SetSummary(Data.SummaryItemType type, string displayFormat) { SummaryType = type; DisplayFormat = displayFormat; }
    }
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(Data.SummaryItemType type, string fieldName, Columns.GridColumn showInColumn, string displayFormat) : base(type, fieldName, displayFormat) { ShowInGroupColumnFooter = showInColumn; }
        public Columns.GridColumn ShowInGroupColumnFooter { get; set; }
    }
    public class GridGroupSummaryItemCollection : System.Collections.ObjectModel.Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i); }
        public GridGroupSummaryItem Add(Data.SummaryItemType type, string fieldName, Columns.GridColumn showIn, string format) { var i = new GridGroupSummaryItem(type, fieldName, showIn, format); Add(i); return i; }
        public GridGroupSummaryItem Add() { var i = new GridGroupSummaryItem(); Add(i); return i; }
    }

    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
    /// <summary>Colours rows/cells whose value meets Condition (Value1/Value2) or Expression.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition() { }
        public StyleFormatCondition(FormatConditionEnum condition, Columns.GridColumn column, object tag, object val1) { Condition = condition; Column = column; Tag = tag; Value1 = val1; }
        /// <summary>The callers give two values and expect the whole row painted (status colours).</summary>
        public StyleFormatCondition(FormatConditionEnum condition, Columns.GridColumn column, object tag, object val1, object val2) : this(condition, column, tag, val1, val2, true) { }
        public StyleFormatCondition(FormatConditionEnum condition, Columns.GridColumn column, object tag, object val1, object val2, bool applyToRow) : this(condition, column, tag, val1) { Value2 = val2; ApplyToRow = applyToRow; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatConditionEnum Condition { get; set; }
        public Columns.GridColumn Column { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public string Expression { get; set; } = "";
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        internal bool Matches(object value, object row)
        {
            if (!Enabled) return false;
            int cmp(object a, object b)
            {
                try { if (a is IComparable ca && b != null) return ca.CompareTo(Convert.ChangeType(b, a.GetType())); } catch { }
                return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.Ordinal);
            }
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return value != null && cmp(value, Value1) == 0;
                case FormatConditionEnum.NotEqual: return value == null || cmp(value, Value1) != 0;
                case FormatConditionEnum.Less: return value != null && cmp(value, Value1) < 0;
                case FormatConditionEnum.LessOrEqual: return value != null && cmp(value, Value1) <= 0;
                case FormatConditionEnum.Greater: return value != null && cmp(value, Value1) > 0;
                case FormatConditionEnum.GreaterOrEqual: return value != null && cmp(value, Value1) >= 0;
                case FormatConditionEnum.Between: return value != null && cmp(value, Value1) >= 0 && cmp(value, Value2) <= 0;
                case FormatConditionEnum.NotBetween: return value != null && (cmp(value, Value1) < 0 || cmp(value, Value2) > 0);
                case FormatConditionEnum.Expression:
                    try { return Equals(Data.Filtering.CriteriaOperator.Parse(Expression).Evaluate(row), true); } catch { return false; }
                default: return false;
            }
        }
    }
    public class StyleFormatConditionCollection : System.Collections.ObjectModel.Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] items) { foreach (var i in items) Add(i); }
    }

    /// <summary>A level of the grid's master-detail tree: RelationName and the view that shows it.</summary>
    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(); }
        public string Name { get; set; } = "";
        public string RelationName { get; set; } = "";
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; }
        public bool IsRootLevel { get; internal set; }
    }
    public class GridLevelNodeCollection : System.Collections.ObjectModel.Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
        public GridLevelNode Add(string relationName, BaseView template) { var n = new GridLevelNode { RelationName = relationName, LevelTemplate = template }; Add(n); return n; }
    }
    public class GridLevelTree : GridLevelNode { }
    public class ViewRepositoryCollection : System.Collections.ObjectModel.Collection<BaseView>
    {
        readonly GridControl owner;
        internal ViewRepositoryCollection(GridControl owner) { this.owner = owner; }
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
        protected override void InsertItem(int index, BaseView item) { base.InsertItem(index, item); if (item.GridControl == null) item.GridControl = owner; }
    }
    public class EmbeddedNavigator { public string Name { get; set; } public Padding Margin { get; set; } public bool Enabled { get; set; } = true; public NavigatorButtons Buttons { get; } = new NavigatorButtons(); }
    public class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton(); public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton(); public NavigatorButton EndEdit { get; } = new NavigatorButton(); public NavigatorButton CancelEdit { get; } = new NavigatorButton();
    }
    public class NavigatorButton { public bool Visible { get; set; } = true; public bool Enabled { get; set; } = true; }
}

namespace DevExpress.Data { public enum ColumnSortMode { Default, Value, DisplayText, Custom } }
