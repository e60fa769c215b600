// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn { public bool AllowEdit { get; set; } = true; public bool ReadOnly { get; set; } public bool AllowSort { get; set; } = true; public bool AllowFocus { get; set; } = true; public bool AllowMove { get; set; } = true; public bool AllowSize { get; set; } = true; public bool FixedWidth { get; set; } public bool ShowInCustomizationForm { get; set; } = true; }
    /// <summary>A column of a TreeList: FieldName of the data row, Caption, Visible/VisibleIndex, ColumnEdit.</summary>
    public class TreeListColumn : Component
    {
        bool visible; int visibleIndex = -1;
        public TreeList TreeList { get; internal set; }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public bool Visible { get => visible; set { visible = value; if (value && visibleIndex < 0) visibleIndex = TreeList?.Columns.Count(c => c.visible && c != this) ?? 0; if (!value) visibleIndex = -1; TreeList?.LayoutColumns(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; TreeList?.LayoutColumns(); } }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public int AbsoluteIndex => TreeList?.Columns.IndexOf(this) ?? -1;
        public object Tag { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public Data.UnboundColumnType UnboundType { get; set; }
        public Data.ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        public string GetCaption() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
        public void BestFit() => TreeList?.BestFitColumns();
    }
    public class TreeListColumnCollection : System.Collections.ObjectModel.Collection<TreeListColumn>
    {
        readonly TreeList owner;
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }
        public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
        public TreeListColumn AddField(string fieldName) { var c = new TreeListColumn { FieldName = fieldName, Caption = fieldName }; Add(c); return c; }
        public TreeListColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public TreeListColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        public TreeListColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
        public TreeListColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? ColumnByName(fieldName);
        protected override void InsertItem(int index, TreeListColumn item) { item.TreeList = owner; base.InsertItem(index, item); owner.LayoutColumns(); }
        protected override void RemoveItem(int index) { this[index].TreeList = null; base.RemoveItem(index); owner.LayoutColumns(); }
        protected override void ClearItems() { foreach (var c in this) c.TreeList = null; base.ClearItems(); owner.LayoutColumns(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: its data row (or its own values), its children, and whether they are shown.</summary>
    public class TreeListNode
    {
        bool expanded;
        internal object Row;
        internal object[] Values;
        internal TreeListNode(TreeList tree, TreeListNode parent) { TreeList = tree; ParentNode = parent; Nodes = new TreeListNodes(tree, this); }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; }
        public TreeListNode RootNode => ParentNode == null ? this : ParentNode.RootNode;
        public int Id { get; internal set; }
        public object Tag { get; set; }
        public bool HasChildren => Nodes.Count > 0;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public bool Expanded { get => expanded; set { expanded = value; TreeList?.Rebuild(); } }
        internal void SetExpandedSilently(bool value) => expanded = value;
        public bool Checked { get; set; }
        public CheckState CheckState { get; set; }
        public bool Visible { get; set; } = true;
        public bool Selected { get => TreeList?.Selection.Contains(this) ?? false; set { if (value) TreeList?.Selection.Add(this); else TreeList?.Selection.Remove(this); } }
        public bool Focused => TreeList?.FocusedNode == this;
        public TreeListNode FirstNode => Nodes.FirstOrDefault();
        public TreeListNode LastNode => Nodes.LastOrDefault();
        public object GetValue(object columnOrField)
        {
            var col = columnOrField as TreeListColumn ?? (columnOrField is int i ? TreeList.Columns.ElementAtOrDefault(i) : null);
            var field = col?.FieldName ?? Convert.ToString(columnOrField);
            if (Values != null) { var idx = TreeList.Columns.IndexOf(col ?? TreeList.Columns.ColumnByFieldName(field)); return idx >= 0 && idx < Values.Length ? Values[idx] : null; }
            var v = XtraGrid.Views.Base.ColumnView.GetFieldValue(Row, field);
            return v is DBNull ? null : v;
        }
        public object this[object columnOrField] { get => GetValue(columnOrField); set => SetValue(columnOrField, value); }
        public string GetDisplayText(object columnOrField)
        {
            var col = columnOrField as TreeListColumn ?? TreeList.Columns[Convert.ToString(columnOrField)];
            var v = GetValue(columnOrField);
            if (col?.ColumnEdit != null) return col.ColumnEdit.GetDisplayText(v);
            return col != null && col.Format.FormatType != FormatType.None ? col.Format.GetDisplayText(v) : Convert.ToString(v);
        }
        public void SetValue(object columnOrField, object value)
        {
            var col = columnOrField as TreeListColumn ?? (columnOrField is int i ? TreeList.Columns.ElementAtOrDefault(i) : TreeList.Columns[Convert.ToString(columnOrField)]);
            var field = col?.FieldName ?? Convert.ToString(columnOrField);
            if (Values != null) { var idx = TreeList.Columns.IndexOf(col); if (idx >= 0) { if (idx >= Values.Length) Array.Resize(ref Values, idx + 1); Values[idx] = value; } }
            else if (Row is DataRowView drv && drv.Row.Table.Columns.Contains(field)) drv.Row[field] = XtraGrid.Views.Base.ColumnView.ConvertTo(value, drv.Row.Table.Columns[field].DataType) ?? DBNull.Value;
            else if (Row != null) { var p = TypeDescriptor.GetProperties(Row).Find(field, true); if (p != null && !p.IsReadOnly) p.SetValue(Row, XtraGrid.Views.Base.ColumnView.ConvertTo(value, p.PropertyType)); }
            TreeList?.RefreshNode(this);
        }
        public void ExpandAll() { expanded = true; foreach (var n in Nodes) n.ExpandAll(); TreeList?.Rebuild(); }
        public void CollapseAll() { expanded = false; foreach (var n in Nodes) n.CollapseAll(); TreeList?.Rebuild(); }
        internal IEnumerable<TreeListNode> Descendants() { foreach (var n in Nodes) { yield return n; foreach (var d in n.Descendants()) yield return d; } }
    }
    public class TreeListNodes : System.Collections.ObjectModel.Collection<TreeListNode>
    {
        readonly TreeList tree; readonly TreeListNode parent;
        internal TreeListNodes(TreeList tree, TreeListNode parent) { this.tree = tree; this.parent = parent; }
        public TreeListNode ParentNode => parent;
        public TreeListNode FirstNode => this.FirstOrDefault();
        public TreeListNode LastNode => this.LastOrDefault();
        public TreeListNode Add(object[] values) => tree.AppendNode(values, parent);
    }
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public class StyleFormatCondition : XtraGrid.StyleFormatCondition
    {
        public StyleFormatCondition() { }
        public StyleFormatCondition(XtraGrid.FormatConditionEnum condition, TreeListColumn column, object tag, object val1, object val2, bool applyToRow)
        { Condition = condition; TreeListColumn = column; Tag = tag; Value1 = val1; Value2 = val2; ApplyToRow = applyToRow; }
        public StyleFormatCondition(XtraGrid.FormatConditionEnum condition, TreeListColumn column, object tag, object val1) : this(condition, column, tag, val1, null, false) { }
        public new TreeListColumn Column { get => TreeListColumn; set => TreeListColumn = value; }
        internal TreeListColumn TreeListColumn;
    }
    public class StyleFormatConditionCollection : System.Collections.ObjectModel.Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] items) { foreach (var i in items) Add(i); }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }
    public enum HitInfoType { None, Cell, Button, Column, ColumnEdge, Empty, RowIndicator, Row, StateImage, SelectImage, Band }
    /// <summary>
    /// Of these options, only Editable, ReadOnly, AllowExpandOnDblClick and AutoPopulateColumns are
    /// read here. DragNodes and AllowIncrementalSearch do nothing, whereas in DevExpress they
    /// enable dragging nodes and finding a node by typing.
    /// </summary>
    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } public bool DragNodes { get; set; } public bool AllowExpandOnDblClick { get; set; } = true; public bool AutoPopulateColumns { get; set; } = true; public bool AllowIncrementalSearch { get; set; } }
    /// <summary>
    /// Only AutoWidth, ShowIndicator and ShowColumns are applied, in Rebuild. ShowButtons is
    /// ignored, and the expand glyph is drawn for every node with children. EnableAppearanceEvenRow
    /// and ShowAutoFilterRow also have no effect, unlike DevExpress, which uses them for even-row
    /// styling and a filter row.
    /// </summary>
    public class TreeListOptionsView { public bool AutoWidth { get; set; } = true; public bool ShowIndicator { get; set; } = true; public bool ShowColumns { get; set; } = true; public bool ShowButtons { get; set; } = true; public bool EnableAppearanceEvenRow { get; set; } public bool ShowAutoFilterRow { get; set; } }
    /// <summary>
    /// None of these selection options is read here, and the grid is always created with
    /// MultiSelect off. In DevExpress, MultiSelect lets several nodes be selected at once.
    /// </summary>
    public class TreeListOptionsSelection { public bool MultiSelect { get; set; } public bool EnableAppearanceFocusedCell { get; set; } = true; public bool EnableAppearanceFocusedRow { get; set; } = true; public bool InvertSelection { get; set; } }
    /// <summary>
    /// These appearances are never applied to the grid; cell styling comes only from
    /// FormatConditions and NodeCellStyle. DevExpress paints rows, focused rows, headers and even
    /// or odd rows with them.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject(); public AppearanceObject FocusedRow { get; } = new AppearanceObject(); public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject(); public AppearanceObject HideSelectionRow { get; } = new AppearanceObject(); public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject(); public AppearanceObject OddRow { get; } = new AppearanceObject(); public AppearanceObject Empty { get; } = new AppearanceObject();
    }
    public class TreeListHitInfo
    {
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public HitInfoType HitInfoType { get; set; }
        public Point MousePoint { get; set; }
        public bool InRow => Node != null;
        public bool InRowCell => Node != null && Column != null;
    }
    public class NodeEventArgs : EventArgs { public NodeEventArgs(TreeListNode node) { Node = node; } public TreeListNode Node { get; } }
    public class FocusedNodeChangedEventArgs : NodeEventArgs { public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; } public TreeListNode OldNode { get; } }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public class BeforeFocusNodeEventArgs : NodeEventArgs { public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; } public TreeListNode OldNode { get; } public bool CanFocus { get; set; } = true; }
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
    public class CellValueChangedEventArgs : NodeEventArgs { public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; } public TreeListColumn Column { get; } public object Value { get; } }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs { public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; } public TreeListColumn Column { get; } public AppearanceObject Appearance { get; } }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
    public class CustomDrawNodeIndicatorEventArgs : EventArgs
    {
        public CustomDrawNodeIndicatorEventArgs(Graphics g, Rectangle bounds, TreeListNode node) { Graphics = g; Cache = new Utils.Drawing.GraphicsCache(g); Bounds = bounds; Node = node; }
        public Graphics Graphics { get; } public Utils.Drawing.GraphicsCache Cache { get; } public Rectangle Bounds { get; } public TreeListNode Node { get; }
        public bool Handled { get; set; }
        public Utils.Drawing.IndicatorObjectInfoArgs Info { get; } = new Utils.Drawing.IndicatorObjectInfoArgs();
        public int ImageIndex { get => Info.ImageIndex; set => Info.ImageIndex = value; }
        public object ObjectArgs => Info;
    }
    public delegate void CustomDrawNodeIndicatorEventHandler(object sender, CustomDrawNodeIndicatorEventArgs e);

    /// <summary>A tree of rows with columns, on a DataGridView: DataSource rows linked by KeyFieldName/ParentFieldName, or nodes appended.</summary>
    public class TreeList : Control, ISupportInitialize
    {
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersWidth = 24, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = SystemColors.Window, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2 };
        readonly List<TreeListNode> shown = new List<TreeListNode>();
        object dataSource;
        TreeListNode focused;
        int nextId, updates;
        bool building;
        internal readonly HashSet<TreeListNode> Selection = new HashSet<TreeListNode>();
        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Controls.Add(grid);
            grid.CellFormatting += Grid_CellFormatting;
            grid.CellMouseClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex == 0 && e.X < Indent(shown[e.RowIndex]) + 4) { var n = shown[e.RowIndex]; if (n.HasChildren) n.Expanded = !n.Expanded; } };
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && OptionsBehavior.AllowExpandOnDblClick && !OptionsBehavior.Editable) { var n = shown[e.RowIndex]; if (n.HasChildren) n.Expanded = !n.Expanded; } };
            grid.CurrentCellChanged += (s, e) => { if (!building && grid.CurrentCell != null && grid.CurrentCell.RowIndex < shown.Count) SetFocused(shown[grid.CurrentCell.RowIndex], false); };
            grid.CellBeginEdit += (s, e) => { var c = grid.Columns[e.ColumnIndex].Tag as TreeListColumn; if (c == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly) e.Cancel = true; };
            grid.CellEndEdit += (s, e) =>
            {
                if (e.RowIndex >= shown.Count || !(grid.Columns[e.ColumnIndex].Tag is TreeListColumn c)) return;
                var node = shown[e.RowIndex];
                var v = grid[e.ColumnIndex, e.RowIndex].Value;
                if (Equals(node.GetValue(c), v)) return;
                node.SetValue(c, v);
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, c, v));
            };
            grid.DataError += (s, e) => { e.ThrowException = false; };
            grid.CellPainting += (s, e) =>
            {
                if (e.ColumnIndex == 0 && e.RowIndex >= 0 && e.RowIndex < shown.Count && !(grid.Columns[0] is DataGridViewCheckBoxColumn))
                {
                    // The first column shows the level (indent) and the expand/collapse glyph before the text.
                    var n = shown[e.RowIndex];
                    bool sel = (e.State & DataGridViewElementStates.Selected) != 0;
                    using (var back = new SolidBrush(sel ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor)) e.Graphics.FillRectangle(back, e.CellBounds);
                    e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
                    int indent = Indent(n);
                    var fore = sel ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                    if (n.HasChildren) TextRenderer.DrawText(e.Graphics, n.Expanded ? "\u25BE" : "\u25B8", e.CellStyle.Font, new Rectangle(e.CellBounds.X + indent - 14, e.CellBounds.Y, 14, e.CellBounds.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, new Rectangle(e.CellBounds.X + indent, e.CellBounds.Y, Math.Max(0, e.CellBounds.Width - indent), e.CellBounds.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    e.Handled = true;
                    return;
                }
                if (e.ColumnIndex >= 0 || e.RowIndex < 0 || CustomDrawNodeIndicator == null) return;
                var a = new CustomDrawNodeIndicatorEventArgs(e.Graphics, e.CellBounds, shown[e.RowIndex]);
                a.Info.RowHandle = e.RowIndex; a.Info.Bounds = e.CellBounds;
                CustomDrawNodeIndicator(this, a);
                if (a.Handled) { e.Handled = true; return; }
                if (!string.IsNullOrEmpty(a.Info.DisplayText))
                {
                    e.PaintBackground(e.CellBounds, false);
                    TextRenderer.DrawText(e.Graphics, a.Info.DisplayText, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    e.Handled = true;
                }
            };
            grid.MouseDown += (s, e) => OnMouseDown(Translate(e));
            grid.MouseUp += (s, e) => OnMouseUp(Translate(e));
            grid.MouseMove += (s, e) => OnMouseMove(Translate(e));
            grid.MouseClick += (s, e) => OnMouseClick(Translate(e));
            grid.Click += (s, e) => OnClick(e);
            grid.DoubleClick += (s, e) => OnDoubleClick(e);
            grid.KeyDown += (s, e) => OnKeyDown(e);
            grid.DragDrop += (s, e) => OnDragDrop(e);
            grid.DragOver += (s, e) => OnDragOver(e);
            grid.DragEnter += (s, e) => OnDragEnter(e);
            Size = new Size(300, 200);
        }
        MouseEventArgs Translate(MouseEventArgs e) { var p = PointToClient(grid.PointToScreen(e.Location)); return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta); }
        public override bool AllowDrop { get => base.AllowDrop; set { base.AllowDrop = value; grid.AllowDrop = value; } }
        protected override void OnContextMenuStripChanged(EventArgs e) { base.OnContextMenuStripChanged(e); grid.ContextMenuStrip = ContextMenuStrip; }
        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public StyleFormatConditions.StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditions.StyleFormatConditionCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        /// <summary>
        /// ShowButtonMode is stored but never read. In DevExpress it decides when cell editor
        /// buttons are displayed.
        /// </summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        /// <summary>
        /// Values of 3 or less are ignored, and the getter returns the grid's actual row header
        /// width. In DevExpress, -1 means an automatically computed indicator width.
        /// </summary>
        public int IndicatorWidth { get => grid.RowHeadersWidth; set { if (value > 3) grid.RowHeadersWidth = value; } }
        /// <summary>
        /// RowHeight is stored but never applied to the grid rows, unlike DevExpress, where it sets
        /// the height of node rows.
        /// </summary>
        public int RowHeight { get; set; } = -1;
        public string DataMember { get; set; } = "";
        public object MenuManager { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public object DataSource { get => dataSource; set { dataSource = value; if (updates == 0) LoadData(); } }
        /// <summary>
        /// FocusedColumn is a plain property here: setting it does not move the grid's current
        /// cell, and editing does not update it. DevExpress focuses that column's cell.
        /// </summary>
        public TreeListColumn FocusedColumn { get; set; }
        public TreeListNode FocusedNode { get => focused; set => SetFocused(value, true); }
        public object EditingValue => grid.IsCurrentCellInEditMode ? grid.CurrentCell?.EditedFormattedValue : FocusedNode?.GetValue(FocusedColumn);
        public IEnumerable<TreeListNode> AllNodes() { foreach (var n in Nodes) { yield return n; foreach (var d in n.Descendants()) yield return d; } }
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event CellValueChangedEventHandler CellValueChanged;
        /// <summary>
        /// CellValueChanging is never raised in this stub. DevExpress raises it while an editor's
        /// value changes, before CellValueChanged.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanging;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CustomDrawNodeIndicatorEventHandler CustomDrawNodeIndicator;
        void SetFocused(TreeListNode node, bool sync)
        {
            if (node == focused) return;
            var b = new BeforeFocusNodeEventArgs(focused, node);
            BeforeFocusNode?.Invoke(this, b);
            if (!b.CanFocus) { SyncCurrent(); return; }
            var old = focused; focused = node;
            if (sync) { for (var p = node?.ParentNode; p != null; p = p.ParentNode) if (!p.Expanded) { p.Expanded = true; } SyncCurrent(); }
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
        }
        void SyncCurrent()
        {
            int i = shown.IndexOf(focused);
            if (i < 0 || grid.Columns.Count == 0) return;
            building = true;
            try { grid.CurrentCell = grid[grid.CurrentCell?.ColumnIndex ?? 0, i]; } catch { } finally { building = false; }
        }
        public void BeginInit() => updates++;
        public void EndInit() { if (updates > 0) updates--; if (updates == 0) LoadData(); }
        public void BeginUpdate() => updates++;
        public void EndUpdate() { if (updates > 0) updates--; if (updates == 0) Rebuild(); }
        public void RefreshDataSource() => LoadData();
        public void ForceInitialize() => LoadData();
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(ResolveList()))
                Columns.Add(new TreeListColumn { FieldName = p.Name, Caption = p.DisplayName, Visible = !(p.Name == KeyFieldName || p.Name == ParentFieldName) });
        }
        IList ResolveList()
        {
            var src = dataSource;
            if (src is DataSet ds) src = ds.Tables.Count > 0 ? (string.IsNullOrEmpty(DataMember) ? ds.Tables[0] : ds.Tables[DataMember]) : null;
            if (src is DataTable dt) return dt.DefaultView;
            if (src is IListSource ls) return ls.GetList();
            return src as IList ?? (src is IEnumerable e ? e.Cast<object>().ToList() : new List<object>());
        }
        void LoadData()
        {
            if (dataSource == null) { Rebuild(); return; }
            var oldKey = focused?.GetValue(KeyFieldName);
            Nodes.Clear(); nextId = 0; focused = null;
            var list = ResolveList();
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns();
            var byKey = new Dictionary<object, TreeListNode>();
            var all = new List<(TreeListNode node, object parent)>();
            foreach (var row in list)
            {
                var n = new TreeListNode(this, null) { Row = row, Id = nextId++ };
                var key = Norm(XtraGrid.Views.Base.ColumnView.GetFieldValue(row, KeyFieldName));
                if (key != null && !byKey.ContainsKey(key)) byKey[key] = n;
                all.Add((n, Norm(XtraGrid.Views.Base.ColumnView.GetFieldValue(row, ParentFieldName))));
            }
            foreach (var (node, parent) in all)
            {
                if (parent != null && byKey.TryGetValue(parent, out var p) && p != node) { node.ParentNode = p; p.Nodes.Add(node); }
                else Nodes.Add(node);
            }
            Rebuild();
            var again = oldKey == null ? null : FindNodeByKeyID(oldKey);
            SetFocused(again ?? Nodes.FirstOrDefault(), true);
        }
        static object Norm(object v) => v == null || v is DBNull ? null : v is string s ? (object)s : (v is IConvertible ? (object)Convert.ToDecimal(v) : v);
        /// <summary>Adds a node with its values (in column order) under parent.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var n = new TreeListNode(this, parentNode) { Id = nextId++ };
            if (nodeData is object[] values) n.Values = values; else n.Row = nodeData;
            (parentNode?.Nodes ?? Nodes).Add(n);
            if (updates == 0) Rebuild();
            return n;
        }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId));
        public TreeListNode FindNodeByID(int id) => AllNodes().FirstOrDefault(n => n.Id == id);
        public TreeListNode FindNodeByKeyID(object keyID) => FindNodeByFieldValue(KeyFieldName, keyID);
        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue) => AllNodes().FirstOrDefault(n => Equals(Norm(n.GetValue(fieldName)), Norm(cellValue)));
        public object GetDataRecordByNode(TreeListNode node) => node?.Row;
        public object GetFocusedRow() => focused?.Row;
        public object GetRow(int nodeId) => FindNodeByID(nodeId)?.Row;
        public void ExpandAll() { foreach (var n in AllNodes()) SetExpanded(n, true); Rebuild(); }
        public void CollapseAll() { foreach (var n in AllNodes()) SetExpanded(n, false); Rebuild(); }
        static void SetExpanded(TreeListNode n, bool v) => n.SetExpandedSilently(v);
        public void BestFitColumns() { try { grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); } catch { } }
        public void PostEditor() { try { grid.EndEdit(); } catch { } }
        public void CloseEditor() => PostEditor();
        public void ShowEditor() { try { grid.BeginEdit(true); } catch { } }
        public void HideEditor() { try { grid.CancelEdit(); } catch { } }
        public void ExportToXls(string path) => ExportTo(path, false);
        public void ExportToXlsx(string path) => ExportTo(path, true);
        void ExportTo(string path, bool xlsx)
        {
            var table = new DataTable();
            var cols = VisibleColumns().ToList();
            foreach (var c in cols) table.Columns.Add(c.GetCaption() + (table.Columns.Contains(c.GetCaption()) ? c.AbsoluteIndex.ToString() : ""));
            foreach (var n in AllNodes()) table.Rows.Add(cols.Select((c, i) => (object)(new string(' ', i == 0 ? n.Level * 2 : 0) + n.GetDisplayText(c))).ToArray());
            var g = new XtraGrid.GridControl();
            var v = new XtraGrid.Views.Grid.GridView(g);
            g.MainView = v; g.DataSource = table;
            if (xlsx) v.ExportToXlsx(path); else v.ExportToXls(path);
        }
        /// <summary>What is under a point (client coordinates).</summary>
        public TreeListHitInfo CalcHitInfo(Point p)
        {
            var info = new TreeListHitInfo { MousePoint = p };
            var gp = grid.PointToClient(PointToScreen(p));
            var ht = grid.HitTest(gp.X, gp.Y);
            if (ht.RowIndex >= 0 && ht.RowIndex < shown.Count) info.Node = shown[ht.RowIndex];
            if (ht.ColumnIndex >= 0) info.Column = grid.Columns[ht.ColumnIndex].Tag as TreeListColumn;
            // Only Cell, Column, RowIndicator and Empty are ever reported, so Button, StateImage
            // and the other kinds never occur. DevExpress reports, for example, Button over a
            // node's expand button.
            info.HitInfoType = ht.Type == DataGridViewHitTestType.Cell ? HitInfoType.Cell : ht.Type == DataGridViewHitTestType.ColumnHeader ? HitInfoType.Column : ht.Type == DataGridViewHitTestType.RowHeader ? HitInfoType.RowIndicator : HitInfoType.Empty;
            return info;
        }
        IEnumerable<TreeListColumn> VisibleColumns() => Columns.Where(c => c.Visible).Select((c, i) => (c, i)).OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c);
        internal void LayoutColumns() { if (updates == 0) Rebuild(); }
        int Indent(TreeListNode n) => 14 * n.Level + 14;
        internal void RefreshNode(TreeListNode n) { int i = shown.IndexOf(n); if (i >= 0) try { grid.InvalidateRow(i); } catch { } }
        internal void Rebuild()
        {
            if (updates > 0 || building) return;
            building = true;
            try
            {
                grid.Rows.Clear();
                grid.Columns.Clear();
                foreach (var c in VisibleColumns())
                {
                    DataGridViewColumn dc = c.ColumnEdit is BaseRepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    // Every column is made NotSortable, so OptionsColumn.AllowSort, SortOrder and
                    // SortIndex have no effect. DevExpress sorts nodes by clicking headers or by a
                    // column's SortOrder.
                    dc.HeaderText = c.GetCaption(); dc.Tag = c; dc.Width = c.Width; dc.FillWeight = Math.Max(1, c.Width); dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dc.ReadOnly = !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
                    grid.Columns.Add(dc);
                }
                grid.AutoSizeColumnsMode = OptionsView.AutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                grid.ColumnHeadersVisible = OptionsView.ShowColumns;
                grid.RowHeadersVisible = OptionsView.ShowIndicator;
                shown.Clear();
                void walk(IEnumerable<TreeListNode> nodes) { foreach (var n in nodes) { if (!n.Visible) continue; shown.Add(n); if (n.Expanded) walk(n.Nodes); } }
                walk(Nodes);
                if (grid.Columns.Count > 0)
                    foreach (var n in shown)
                        grid.Rows.Add(grid.Columns.Cast<DataGridViewColumn>().Select(dc => dc is DataGridViewCheckBoxColumn ? (object)(((BaseRepositoryItemCheckEdit)((TreeListColumn)dc.Tag).ColumnEdit).IsChecked(n.GetValue(dc.Tag))) : n.GetValue(dc.Tag)).ToArray());
            }
            finally { building = false; }
            SyncCurrent();
        }
        void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= shown.Count || !(grid.Columns[e.ColumnIndex].Tag is TreeListColumn c)) return;
            var n = shown[e.RowIndex];
            if (!(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                e.Value = n.GetDisplayText(c); e.FormattingApplied = true;
            }
            var a = new AppearanceObject();
            foreach (var fc in FormatConditions)
            {
                var col = fc.TreeListColumn ?? c;
                if ((fc.ApplyToRow || col == c) && fc.Matches(n.GetValue(col), n.Row)) { if (fc.Appearance.Options.UseForeColor || fc.Appearance.ForeColor != Color.Empty) a.ForeColor = fc.Appearance.ForeColor; if (fc.Appearance.Options.UseBackColor || fc.Appearance.BackColor != Color.Empty) a.BackColor = fc.Appearance.BackColor; if (fc.Appearance.Font != null) a.Font = fc.Appearance.Font; }
            }
            NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(n, c, a));
            if (a.Options.UseBackColor) e.CellStyle.BackColor = a.BackColor;
            if (a.Options.UseForeColor) e.CellStyle.ForeColor = a.ForeColor;
            if (a.Options.UseFont && a.Font != null) e.CellStyle.Font = a.Font;
        }
    }
}

