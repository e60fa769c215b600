// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid: shows its MainView over DataSource; holds the views and repository items the designer sets.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = -2147483648;
        public const int NewItemRowHandle = -2147483647;
        public const int AutoFilterRowHandle = -2147483646;
        object dataSource;
        string dataMember = "";
        BaseView mainView;
        bool initializing;
        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            Size = new Size(400, 200);
        }
        public ViewRepositoryCollection ViewCollection { get; }
        public ViewRepositoryCollection Views => ViewCollection;
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridLevelTree LevelTree { get; } = new GridLevelTree { IsRootLevel = true };
        readonly Panel detailHost = new Panel { Dock = DockStyle.Bottom, Height = 180, Visible = false };
        readonly Splitter detailSplitter = new Splitter { Dock = DockStyle.Bottom, Visible = false };
        /// <summary>Shows a detail view (under the main view) for the expanded master row.</summary>
        internal void ShowDetail(ColumnView detail, Views.Grid.GridView master)
        {
            detailHost.Controls.Clear();
            var d = detail.DisplayControl; d.Dock = DockStyle.Fill; d.Font = Font;
            detailHost.Controls.Add(d);
            if (detail is Views.Grid.GridView g) { detailHost.Controls.Add(g.FooterPanel); g.FooterPanel.BringToFront(); d.BringToFront(); }
            detailHost.Height = Math.Max(80, Math.Min(Height / 2, master.DetailHeight > 0 ? master.DetailHeight : 180));
            detailHost.Visible = detailSplitter.Visible = true;
        }
        internal void HideDetail(Views.Grid.GridView master) { detailHost.Controls.Clear(); detailHost.Visible = detailSplitter.Visible = false; if (focusedView != null && focusedView.ParentView != null) focusedView = null; }
        public EmbeddedNavigator EmbeddedNavigator { get; } = new EmbeddedNavigator();
        public object MenuManager { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public bool UseDisabledStatePainter { get; set; } = true;
        public Views.Base.BaseView DefaultView => MainView;
        BaseView focusedView;
        /// <summary>The view the user last clicked or entered (a detail view among them), or the one set; the main view at first.</summary>
        public Views.Base.BaseView FocusedView { get => focusedView ?? MainView; set => focusedView = value; }
        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; if (!initializing) OnDataSourceChanged(); DataSourceChanged?.Invoke(this, EventArgs.Empty); }
        }
        public string DataMember { get => dataMember; set { dataMember = value ?? ""; if (!initializing) OnDataSourceChanged(); } }
        void OnDataSourceChanged() => (mainView as BaseView)?.OnDataSourceChanged();
        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                focusedView = null;
                if (value != null) { if (value.GridControl != this) value.GridControl = this; }
                ShowView();
                if (!initializing && value != null) value.OnDataSourceChanged();
            }
        }
        void ShowView()
        {
            SuspendLayout();
            Controls.Clear();
            if (mainView != null)
            {
                var d = mainView.DisplayControl;
                d.Dock = DockStyle.Fill;
                d.Font = Font;
                if (ContextMenuStrip != null) d.ContextMenuStrip = ContextMenuStrip;
                Controls.Add(d);
                Controls.Add(detailSplitter);
                Controls.Add(detailHost);
                if (mainView is Views.Grid.GridView gv)
                {
                    Controls.Add(gv.FooterPanel);
                    Controls.Add(gv.FindBox);
                    Controls.Add(gv.CaptionLabel);
                    gv.FooterPanel.BringToFront(); gv.CaptionLabel.SendToBack(); detailHost.SendToBack(); detailSplitter.BringToFront(); d.BringToFront();
                }
            }
            ResumeLayout();
        }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); if (mainView != null) mainView.DisplayControl.Font = Font; }
        protected override void OnContextMenuStripChanged(EventArgs e) { base.OnContextMenuStripChanged(e); if (mainView != null) mainView.DisplayControl.ContextMenuStrip = ContextMenuStrip; }
        public void BeginInit() => initializing = true;
        public void EndInit()
        {
            initializing = false;
            foreach (var v in ViewCollection) if (v.IsLoading) v.EndInit();
            ShowView();
            OnDataSourceChanged();
        }
        public void BeginUpdate() => mainView?.BeginUpdate();
        public void EndUpdate() { mainView?.EndUpdate(); mainView?.RefreshData(); }
        public void RefreshDataSource() { foreach (var v in ViewCollection) v.RefreshData(); }
        public void ForceInitialize() { if (initializing) EndInit(); }
        public new bool Focus() { mainView?.Focus(); return base.Focus(); }
        public event EventHandler DataSourceChanged;
        internal void RaiseClickFromView(EventArgs e) => OnClick(e);
        internal void RaiseDoubleClickFromView(EventArgs e) => OnDoubleClick(e);
        internal void RaiseMouseFromView(int kind, MouseEventArgs e)
        {
            if (kind == 0) OnMouseDown(e); else if (kind == 1) OnMouseUp(e); else { OnMouseMove(e); ShowToolTipAt(e.Location); }
        }
        object toolTipObject;
        /// <summary>Asks the tool tip controller what is under the mouse (GetActiveObjectInfo) and shows its text.</summary>
        void ShowToolTipAt(Point p)
        {
            var ctl = ToolTipController;
            if (ctl == null) return;
            var info = ctl.RaiseGetActiveObjectInfo(this, p);
            if (info == null) { if (toolTipObject != null) { toolTipObject = null; ctl.HideHint(); } return; }
            if (Equals(info.Object, toolTipObject)) return;
            toolTipObject = info.Object;
            var text = string.IsNullOrEmpty(info.Title) ? info.Text : info.Title + Environment.NewLine + info.Text;
            ctl.ShowHint(text ?? info.SuperTip?.ToString() ?? "", PointToScreen(new Point(p.X + 12, p.Y + 16)));
        }
        internal void RaiseKeyFromView(KeyEventArgs e) => OnKeyDown(e);
        internal void RaiseDragFromView(int kind, DragEventArgs e) { if (kind == 0) OnDragDrop(e); else if (kind == 1) OnDragEnter(e); else OnDragOver(e); }
        public override bool AllowDrop { get => base.AllowDrop; set { base.AllowDrop = value; if (mainView != null) mainView.DisplayControl.AllowDrop = value; } }
        // export and print of the main view
        public void ExportToXlsx(string path) => (mainView as ColumnView)?.ExportToXlsx(path);
        /// <summary>
        /// The options argument is ignored in this stub and the grid is exported as with no
        /// options, unlike DevExpress, where export options change the output.
        /// </summary>
        public void ExportToXlsx(string path, object options) => ExportToXlsx(path);
        public void ExportToXls(string path) => (mainView as ColumnView)?.ExportToXls(path);
        /// <summary>
        /// As with XLSX, the options argument is ignored here.
        /// </summary>
        public void ExportToXls(string path, object options) => ExportToXls(path);
        public void ExportToXlsx(System.IO.Stream stream) => (mainView as ColumnView)?.ExportToXlsx(stream);
        public void ExportToXls(System.IO.Stream stream) => (mainView as ColumnView)?.ExportToXls(stream);
        public void ExportToCsv(string path) => (mainView as ColumnView)?.ExportToCsv(path);
        /// <summary>
        /// The CSV export options are ignored here as well.
        /// </summary>
        public void ExportToCsv(string path, object options) => ExportToCsv(path);
        public void ExportToPdf(string path) => (mainView as ColumnView)?.ExportToPdf(path);
        public void ExportToHtml(string path) => (mainView as ColumnView)?.ExportToHtml(path);
        public void ExportToText(string path) => (mainView as ColumnView)?.ExportToText(path);
        /// <summary>Prints the main view's rows as a text table with the WinForms print dialog.</summary>
        public void Print() { using (var d = new PrintDialog { Document = CreateDocument() }) if (d.ShowDialog() == DialogResult.OK) d.Document.Print(); }
        public void ShowPrintPreview() { using (var p = new PrintPreviewDialog { Document = CreateDocument(), Width = 900, Height = 700 }) p.ShowDialog(); }
        System.Drawing.Printing.PrintDocument CreateDocument()
        {
            var lines = Export.GridExporter.TextLines(mainView as ColumnView);
            int next = 0;
            var doc = new System.Drawing.Printing.PrintDocument();
            doc.BeginPrint += (s, e) => next = 0;
            doc.PrintPage += (s, e) =>
            {
                using (var f = new Font("Courier New", 8))
                {
                    float y = e.MarginBounds.Top, h = f.GetHeight(e.Graphics);
                    while (next < lines.Count && y + h < e.MarginBounds.Bottom) { e.Graphics.DrawString(lines[next++], f, Brushes.Black, e.MarginBounds.Left, y); y += h; }
                    e.HasMorePages = next < lines.Count;
                }
            };
            return doc;
        }
    }

    /// <summary>A grid with a split: the callers read its Grid.</summary>
    public class GridSplitContainer : XtraEditors.SplitContainerControl
    {
        GridControl grid;
        public GridControl Grid { get => grid; set { grid = value; if (value != null) { value.Dock = DockStyle.Fill; Panel1.Controls.Add(value); } } }
        public void Initialize() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum GridMenuType { User, Column, Group, Summary, Row, AutoFilter }

    public class GridOptionsView : ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowPreview { get; set; }
        public bool AllowCellMerge { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        NewItemRowPosition newItemRowPosition;
        public NewItemRowPosition NewItemRowPosition { get => newItemRowPosition; set { newItemRowPosition = value; Owner?.OnColumnsChanged(); } }
        public GroupFooterShowMode GroupFooterShowMode { get; set; } = GroupFooterShowMode.VisibleIfExpanded;
        public DefaultBoolean ShowPreviewRowLines { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public XtraEditors.WaitAnimationOptions WaitAnimationOptions { get; set; }
    }
    public enum GroupDrawMode { Default, Standard, Office2003, Office }
    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool AllowZoomDetail { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
        public bool AllowExpandEmptyDetails { get; set; }
    }
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public DefaultBoolean AllowMergedGrouping { get; set; }
    }
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool EnableGroupRowMenu { get; set; }
        public bool ShowGroupSummaryEditorItem { get; set; }
        public void Reset() { EnableColumnMenu = EnableFooterMenu = EnableGroupPanelMenu = true; EnableGroupRowMenu = false; }
    }
    public class GridOptionsHint { public bool ShowFooterHints { get; set; } = true; }
    public class GridOptionsNavigation { public bool EnterMoveNextColumn { get; set; } }
    public class GridOptionsEditForm { public int PopupEditFormWidth { get; set; } = 500; }
    public class GridOptionsSelection : ColumnViewOptionsSelection
    {
        GridMultiSelectMode mode;
        public GridMultiSelectMode MultiSelectMode { get => mode; set { mode = value; Owner?.OnColumnsChanged(); } }
        public int CheckBoxSelectorColumnWidth { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
    }
    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
    }

    /// <summary>The table view: rows and columns, footer summaries, row styles, custom drawing and the row/column menus.</summary>
    public class GridView : ColumnView
    {
        internal readonly FlowLayoutPanel FooterPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Visible = false, WrapContents = true, BackColor = SystemColors.Control };
        internal readonly Label CaptionLabel = new Label { Dock = DockStyle.Top, Visible = false, TextAlign = ContentAlignment.MiddleCenter, Height = 20 };
        /// <summary>The find panel: its text filters the rows (FindFilterText).</summary>
        internal readonly TextBox FindBox = new TextBox { Dock = DockStyle.Top, Visible = false };
        bool findPanelShown;
        public GridView() { OptionsView.Owner = this; FindBox.TextChanged += (s, e) => FindFilterText = FindBox.Text; }
        public GridView(GridControl grid) : this() { GridControl = grid; }
        protected override ColumnViewOptionsSelection CreateOptionsSelection() => new GridOptionsSelection();
        public new GridOptionsSelection OptionsSelection => (GridOptionsSelection)base.OptionsSelection;
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public string GroupPanelText { get; set; } = "";
        public string NewItemRowText { get; set; } = "";
        public int IndicatorWidth { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public int FooterPanelHeight { get; set; } = -1;
        public string PreviewFieldName { get; set; } = "";
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public int GroupCount => Columns.Count(c => c.GroupIndex >= 0);
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get => OptionsView.ShowButtonMode; set => OptionsView.ShowButtonMode = value; }
        public bool IsLastRow => FocusedRowHandle == RowCount - 1;
        /// <summary>Focuses the first row whose focused-column (or any shown column) text starts with text.</summary>
        public void StartIncrementalSearch(string text)
        {
            var cols = FocusedColumn != null ? new[] { FocusedColumn } : VisibleColumnsOrdered.ToArray();
            for (int h = 0; h < RowCount; h++)
                if (cols.Any(c => (GetRowCellDisplayText(h, c) ?? "").StartsWith(text ?? "", StringComparison.CurrentCultureIgnoreCase))) { FocusedRowHandle = h; MakeRowVisible(h); return; }
        }
        public void UpdateGroupSummary() => UpdateFooter();
        public int GetRelationCount(int rowHandle) => GridControl == null ? 0 : GridControl.LevelTree.Nodes.Count;
        public int GetRelationIndex(int rowHandle, string relationName) { var n = GridControl?.LevelTree.Nodes; if (n == null) return -1; for (int i = 0; i < n.Count; i++) if (n[i].RelationName == relationName) return i; return -1; }
        public void ExportToRtf(string path) { var lines = Export.GridExporter.TextLines(this); var sb = new System.Text.StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Courier New;}}\f0\fs16 "); foreach (var l in lines) { foreach (var ch in l) sb.Append(ch == '\\' || ch == '{' || ch == '}' ? "\\" + ch : ch > 127 ? "\\u" + (int)ch + "?" : ch.ToString()); sb.Append(@"\par "); } sb.Append("}"); System.IO.File.WriteAllText(path, sb.ToString()); }
        public event EventHandler EndGrouping;
        public event EventHandler StartGrouping;
        public override void RefreshData() { base.RefreshData(); if (GroupCount > 0) { StartGrouping?.Invoke(this, EventArgs.Empty); EndGrouping?.Invoke(this, EventArgs.Empty); } }
        public void BestFitColumns() { Display.BestFitAll(); foreach (DataGridViewColumn dc in Display.Columns.Cast<DataGridViewColumn>().ToList()) if (dc.Tag is GridColumn c) c.Width = dc.Width; }
        /// <summary>
        /// The row-limit flag is ignored here, and all rows are fitted as in the overload without
        /// arguments.
        /// </summary>
        public void BestFitColumns(bool useRowsLimit) => BestFitColumns();
        /// <summary>
        /// This has an empty body in this stub, unlike DevExpress, which expands every group row;
        /// this view makes no group rows.
        /// </summary>
        public void ExpandAllGroups() { }
        /// <summary>
        /// This has an empty body in this stub, unlike DevExpress, which collapses every group row.
        /// </summary>
        public void CollapseAllGroups() { }
        /// <summary>
        /// This always gives null in this stub, unlike DevExpress, which gives the grouping value
        /// of a group row.
        /// </summary>
        public object GetGroupRowValue(int rowHandle) => null;
        public object GetGroupRowValue(int rowHandle, GridColumn column) => null;
        // ---- master-detail: one expanded master row at a time; its detail (the level's view) is shown under the grid ----
        int expandedRow = GridControl.InvalidRowHandle, expandedRelation = -1;
        GridLevelNodeCollection Levels => ParentView == null ? GridControl?.LevelTree.Nodes : (ParentLevel?.Nodes);
        /// <summary>New rows close the detail of the row expanded before (it showed the old rows' children).</summary>
        internal override void OnDataSourceChanged()
        {
            if (expandedRow != GridControl.InvalidRowHandle) { expandedRow = GridControl.InvalidRowHandle; expandedRelation = -1; RootGrid?.HideDetail(this); }
            base.OnDataSourceChanged();
        }
        internal GridLevelNode ParentLevel;
        public void ExpandMasterRow(int rowHandle) => ExpandMasterRow(rowHandle, 0);
        public void ExpandMasterRow(int rowHandle, string relationName) { var i = GetRelationIndex(rowHandle, relationName); if (i >= 0) ExpandMasterRow(rowHandle, i); }
        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            var levels = Levels;
            if (!IsValidRowHandle(rowHandle) || levels == null || relationIndex < 0 || relationIndex >= levels.Count || !OptionsDetail.EnableMasterViewMode) return;
            var can = new MasterRowCanExpandEventArgs(rowHandle, relationIndex);
            MasterRowExpanding?.Invoke(this, can);
            if (!can.Allow) return;
            var node = levels[relationIndex];
            var detail = node.LevelTemplate as ColumnView;
            if (detail == null) return;
            var args = new MasterRowGetChildListEventArgs(rowHandle, relationIndex);
            MasterRowGetChildList?.Invoke(this, args);
            var child = args.ChildList ?? ChildList(GetRow(rowHandle), node.RelationName);
            detail.ParentView = this;
            detail.SourceRowHandle = rowHandle;
            if (detail is GridView dg) dg.ParentLevel = node;
            expandedRow = rowHandle; expandedRelation = relationIndex;
            detail.SetOwnDataSource(child ?? new List<object>());
            RootGrid?.ShowDetail(detail, this);
            MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
        }
        internal GridControl RootGrid { get { BaseView v = this; while (v.ParentView != null) v = v.ParentView; return v.GridControl ?? GridControl; } }
        static object ChildList(object row, string relation)
        {
            if (row is System.Data.DataRowView drv && drv.Row.Table.ChildRelations.Contains(relation)) return drv.CreateChildView(relation);
            if (row is System.Data.DataRowView drv2 && drv2.Row.Table.ChildRelations.Count > 0 && string.IsNullOrEmpty(relation)) return drv2.CreateChildView(drv2.Row.Table.ChildRelations[0]);
            return row == null || string.IsNullOrEmpty(relation) ? null : ColumnView.GetFieldValue(row, relation);
        }
        public void CollapseMasterRow(int rowHandle) => CollapseMasterRow(rowHandle, expandedRelation < 0 ? 0 : expandedRelation);
        public void CollapseMasterRow(int rowHandle, int relationIndex)
        {
            if (rowHandle != expandedRow) return;
            var can = new MasterRowCanExpandEventArgs(rowHandle, relationIndex);
            MasterRowCollapsing?.Invoke(this, can);
            if (!can.Allow) return;
            expandedRow = GridControl.InvalidRowHandle; expandedRelation = -1;
            RootGrid?.HideDetail(this);
            MasterRowCollapsed?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
        }
        public bool GetMasterRowExpanded(int rowHandle) => rowHandle == expandedRow && rowHandle != GridControl.InvalidRowHandle;
        public void SetMasterRowExpanded(int rowHandle, bool expand) { if (expand) ExpandMasterRow(rowHandle); else CollapseMasterRow(rowHandle); }
        public void SetMasterRowExpanded(int rowHandle, int relationIndex, bool expand) { if (expand) ExpandMasterRow(rowHandle, relationIndex); else CollapseMasterRow(rowHandle, relationIndex); }
        /// <summary>
        /// This stub gives back the level's template view itself. DevExpress gives back a clone of
        /// the template made for that master row, so handlers that tell the template from the clone
        /// see the two as one here.
        /// </summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex) => GetMasterRowExpanded(rowHandle) && relationIndex == expandedRelation ? Levels?[relationIndex].LevelTemplate : null;
        public BaseView GetVisibleDetailView(int rowHandle) => GetDetailView(rowHandle, expandedRelation);
        public bool IsMasterRow(int rowHandle) => IsValidRowHandle(rowHandle) && IsMasterView;
        internal bool IsMasterView => OptionsDetail.EnableMasterViewMode && (Levels?.Count ?? 0) > 0;
        internal void ToggleMasterRow(int rowHandle) { if (GetMasterRowExpanded(rowHandle)) CollapseMasterRow(rowHandle); else ExpandMasterRow(rowHandle, 0); }
        /// <summary>
        /// This always gives false here, unlike DevExpress, where group rows have negative handles
        /// and give true.
        /// </summary>
        public override bool IsGroupRow(int rowHandle) => false;
        public GridViewInfo GetViewInfo() => new GridViewInfo(this);
        /// <summary>What is under a point given in the grid control's coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo { HitPoint = pt, View = this };
            var d = Display;
            var local = d.Parent != null ? d.Parent.PointToScreen(pt) : pt;
            if (d.IsHandleCreated) local = d.PointToClient(local); else local = pt;
            DataGridView.HitTestInfo ht;
            try { ht = d.HitTest(local.X, local.Y); } catch { return info; }
            info.Column = d.ColumnAt(ht.ColumnIndex);
            switch (ht.Type)
            {
                case DataGridViewHitTestType.Cell: info.RowHandle = ht.RowIndex; info.HitTest = GridHitTest.RowCell; break;
                case DataGridViewHitTestType.RowHeader: info.RowHandle = ht.RowIndex; info.HitTest = GridHitTest.RowIndicator; break;
                case DataGridViewHitTestType.ColumnHeader: info.HitTest = GridHitTest.Column; break;
                case DataGridViewHitTestType.TopLeftHeader: info.HitTest = GridHitTest.ColumnButton; break;
                case DataGridViewHitTestType.None: info.HitTest = GridHitTest.EmptyRow; break;
                default: info.HitTest = GridHitTest.None; break;
            }
            return info;
        }
        public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

        // ---- row styles and custom draw ----
        /// <summary>The row's appearance (row, format conditions, RowStyle, RowCellStyle); true when RowCellStyle gave the cell its back colour.</summary>
        internal bool ApplyRowStyles(int rowHandle, GridColumn column, AppearanceObject a)
        {
            if (Appearance.Row.Options.UseBackColor || Appearance.Row.Options.UseForeColor || Appearance.Row.Options.UseFont) a.Assign(Appearance.Row);
            var row = GetRow(rowHandle);
            var value = GetRowCellValue(rowHandle, column);
            foreach (var fc in FormatConditions)
            {
                if (!fc.ApplyToRow && fc.Column != null && fc.Column != column) continue;
                var v = fc.Column != null ? GetRowCellValue(rowHandle, fc.Column) : value;
                if (fc.Matches(v, row)) Merge(a, fc.Appearance);
            }
            if (RowStyle != null) { var e = new RowStyleEventArgs(rowHandle, a); RowStyle(this, e); }
            if (RowCellStyle == null) return false;
            var (used, back) = (a.Options.UseBackColor, a.BackColor);
            RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, value, a));
            return a.Options.UseBackColor && (!used || a.BackColor != back);
        }
        static void Merge(AppearanceObject a, AppearanceObject b)
        {
            if (b.Options.UseBackColor || b.BackColor != Color.Empty) a.BackColor = b.BackColor;
            if (b.Options.UseForeColor || b.ForeColor != Color.Empty) a.ForeColor = b.ForeColor;
            if (b.Options.UseFont && b.Font != null) a.Font = b.Font;
        }
        internal bool HasCustomDrawCell => CustomDrawCell != null;
        internal bool HasCustomDrawRowIndicator => CustomDrawRowIndicator != null;
        internal void DrawCell(DataGridViewCellPaintingEventArgs e, GridColumn column)
        {
            var a = new AppearanceObject();
            a.BackColor = (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
            a.ForeColor = (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            a.Font = e.CellStyle.Font;
            var args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, e.RowIndex, column, GetRowCellValue(e.RowIndex, column), Convert.ToString(e.FormattedValue), a);
            CustomDrawCell(this, args);
            if (args.Handled) { e.Handled = true; return; }
            e.CellStyle.BackColor = a.BackColor; e.CellStyle.ForeColor = a.ForeColor; if (a.Font != null) e.CellStyle.Font = a.Font;
            if (args.DisplayText != Convert.ToString(e.FormattedValue) && !(e.Value is bool))
            {
                using (var back = new SolidBrush((e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionBackColor : a.BackColor)) e.Graphics.FillRectangle(back, e.CellBounds);
                e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
                TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, Rectangle.Inflate(e.CellBounds, -2, 0), a.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ? TextFormatFlags.Right : TextFormatFlags.Left));
                e.Handled = true;
            }
        }
        internal void DrawRowIndicator(DataGridViewCellPaintingEventArgs e)
        {
            var info = new Utils.Drawing.IndicatorObjectInfoArgs { RowHandle = e.RowIndex, DisplayText = "", Bounds = e.CellBounds };
            var args = new RowIndicatorCustomDrawEventArgs(e.Graphics, e.CellBounds, e.RowIndex, info, Appearance.Row);
            CustomDrawRowIndicator(this, args);
            if (args.Handled) { e.Handled = true; return; }
            if (!string.IsNullOrEmpty(info.DisplayText))
            {
                e.PaintBackground(e.CellBounds, false);
                TextRenderer.DrawText(e.Graphics, info.DisplayText, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                e.Handled = true;
            }
        }
        internal void RaiseRowClick(DataGridViewCellMouseEventArgs e, GridColumn column)
        {
            var hit = new GridHitInfo { RowHandle = e.RowIndex, Column = column, HitTest = e.ColumnIndex < 0 ? GridHitTest.RowIndicator : GridHitTest.RowCell, View = this };
            // The cell's mouse position is made relative to the grid control.
            Point p = Point.Empty;
            try { var r = e.ColumnIndex >= 0 ? Display.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false) : Display.GetRowDisplayRectangle(e.RowIndex, false); p = Display.Parent != null ? Display.Parent.PointToClient(Display.PointToScreen(new Point(r.X + e.X, r.Y + e.Y))) : new Point(r.X + e.X, r.Y + e.Y); } catch { }
            hit.HitPoint = p;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta), e.RowIndex, column));
            RowClick?.Invoke(this, new RowClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta), e.RowIndex) { HitInfo = hit });
        }
        internal void RaiseColumnWidthChanged(GridColumn c) => ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(c));

        // ---- popup menu ----
        internal void ShowPopupMenu(Point p)
        {
            var hit = CalcHitInfo(Display.Parent != null ? Display.Parent.PointToClient(Display.PointToScreen(p)) : p);
            var type = hit.InColumn ? GridMenuType.Column : hit.InRow ? GridMenuType.Row : GridMenuType.User;
            var menu = type == GridMenuType.Column ? (Menu.GridViewMenu)new Menu.GridViewColumnMenu(this, hit.Column) : new Menu.GridViewMenu(this);
            if (type == GridMenuType.Column && !OptionsMenu.EnableColumnMenu) return;
            var e = new PopupMenuShowingEventArgs(menu, hit, type, p);
            PopupMenuShowing?.Invoke(this, e);
            if (!e.Allow || menu.Items.Count == 0 || !menu.Items.Any(i => i.Visible)) return;
            menu.ToContextMenuStrip().Show(Display, p);
        }

        // ---- footer ----
        internal override void UpdateFooter()
        {
            CaptionLabel.Visible = OptionsView.ShowViewCaption;
            FindBox.Visible = OptionsFind.AlwaysVisible || findPanelShown;
            CaptionLabel.Text = ViewCaption;
            FooterPanel.Visible = OptionsView.ShowFooter;
            if (!OptionsView.ShowFooter) return;
            FooterPanel.SuspendLayout();
            FooterPanel.Controls.Clear();
            foreach (var c in VisibleColumnsOrdered)
                foreach (var s in c.Summary)
                {
                    if (s.SummaryType == Data.SummaryItemType.None) continue;
                    s.SummaryValue = ComputeSummary(s, c);
                    string text = s.GetDisplayText(s.SummaryValue, false);
                    if (CustomDrawFooterCell != null)
                    {
                        using (var bmp = new Bitmap(1, 1)) using (var g = Graphics.FromImage(bmp))
                        {
                            var info = new Views.Grid.ViewInfo.FooterCellInfoArgs { DisplayText = text, Value = s.SummaryValue, SummaryItem = s };
                            var ea = new FooterCellCustomDrawEventArgs(g, Rectangle.Empty, c, info, Appearance.FooterPanel);
                            CustomDrawFooterCell(this, ea);
                            text = info.DisplayText;
                        }
                    }
                    FooterPanel.Controls.Add(new Label { AutoSize = true, Text = c.GetCaption() + ": " + text, Margin = new Padding(6, 3, 6, 3) });
                }
            FooterPanel.ResumeLayout();
        }

        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event RowObjectCustomDrawEventHandler CustomDrawFooter;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event MasterRowCanExpandEventHandler MasterRowExpanding;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event CustomMasterRowEventHandler MasterRowCollapsed;
        public event MasterRowCanExpandEventHandler MasterRowCollapsing;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler LeftCoordChanged;
    }
    public enum ScrollVisibility { Never, Always, Auto }

    public class RowClickEventArgs : DXMouseEventArgs
    {
        public RowClickEventArgs(DXMouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public GridHitInfo HitInfo { get; internal set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
    public class RowCellClickEventArgs : DXMouseEventArgs
    {
        public RowCellClickEventArgs(DXMouseEventArgs e, int rowHandle, GridColumn column) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue => Column?.View?.GetRowCellValue(RowHandle, Column);
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; CellValue = cellValue; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; }
        public GridRowCellState State { get; set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    [Flags] public enum GridRowCellState { Default = 0, Focused = 1, Selected = 2, FocusedCell = 4, Dirty = 8, GridFocused = 16, Even = 32, Odd = 64 }
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public GridRowCellState State { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(Graphics g, Rectangle bounds, AppearanceObject appearance) { Graphics = g; Cache = new Utils.Drawing.GraphicsCache(g); Bounds = bounds; Appearance = appearance; }
        public Graphics Graphics { get; }
        public Utils.Drawing.GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
        /// <summary>
        /// This only marks the event handled and draws nothing, unlike DevExpress, where
        /// DefaultDraw paints the element the default way before setting Handled.
        /// </summary>
        public void DefaultDraw() => Handled = true;
    }
    public class RowIndicatorCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowIndicatorCustomDrawEventArgs(Graphics g, Rectangle bounds, int rowHandle, Utils.Drawing.IndicatorObjectInfoArgs info, AppearanceObject appearance) : base(g, bounds, appearance) { RowHandle = rowHandle; Info = info; }
        public int RowHandle { get; }
        public Utils.Drawing.IndicatorObjectInfoArgs Info { get; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
    public class FooterCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public FooterCellCustomDrawEventArgs(Graphics g, Rectangle bounds, GridColumn column, ViewInfo.FooterCellInfoArgs info, AppearanceObject appearance) : base(g, bounds, appearance) { Column = column; Info = info; info.Bounds = bounds; info.Graphics = g; }
        public ViewInfo.FooterCellPainter Painter { get; } = new ViewInfo.FooterCellPainter();
        public GridColumn Column { get; }
        public ViewInfo.FooterCellInfoArgs Info { get; }
        public int RowHandle => GridControl.InvalidRowHandle;
    }
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);
    public class RowObjectCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowObjectCustomDrawEventArgs(Graphics g, Rectangle bounds, int rowHandle, AppearanceObject appearance) : base(g, bounds, appearance) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Menu.GridViewMenu menu, GridHitInfo hitInfo, GridMenuType type, Point point) { Menu = menu; HitInfo = hitInfo; MenuType = type; Point = point; }
        public Menu.GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; }
        public GridMenuType MenuType { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
        public bool Handled { get; set; }
        public ColumnView View => HitInfo?.View;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class MasterRowCanExpandEventArgs : EventArgs
    {
        public MasterRowCanExpandEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void MasterRowCanExpandEventHandler(object sender, MasterRowCanExpandEventArgs e);
    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
    }
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);
    public class MasterRowGetChildListEventArgs : CustomMasterRowEventArgs { public MasterRowGetChildListEventArgs(int h, int r) : base(h, r) { } public IList ChildList { get; set; } }
    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column, ColumnEdge, ColumnFilterButton, ColumnPanel, ColumnButton, RowIndicator, RowCell, Row, RowEdge, RowDetail, RowDetailIndent, RowPreview, RowFooter, RowGroupButton, RowGroupCheckSelector, GroupPanel, GroupPanelColumn, GroupPanelColumnFilterButton, Footer, FooterCell, EmptyRow, FilterPanel, CellButton, VScrollBar, HScrollBar, Band, BandEdge, BandPanel }
    /// <summary>What a point of the grid falls on.</summary>
    public class GridHitInfo
    {
        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public Point HitPoint { get; set; }
        public ColumnView View { get; set; }
        public bool InRow => RowHandle != GridControl.InvalidRowHandle && (HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row);
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InColumnPanel => HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel;
        public bool IsValid => HitTest != GridHitTest.None;
        public bool InBandPanel => HitTest == GridHitTest.BandPanel;
    }
    public class GridViewInfo
    {
        readonly GridView view;
        internal GridViewInfo(GridView view) { this.view = view; }
        public GridHitInfo CalcHitInfo(Point p) => view.CalcHitInfo(p);
        public Rectangle Bounds => view.Display.Bounds;
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            int ci = -1; foreach (DataGridViewColumn dc in view.Display.Columns) if (dc.Tag == column) ci = dc.Index;
            try { return ci >= 0 && rowHandle >= 0 ? new GridCellInfo { RowHandle = rowHandle, Column = column, Bounds = view.Display.GetCellDisplayRectangle(ci, rowHandle, false) } : null; } catch { return null; }
        }
        public GridCellInfo GetGridCellInfo(GridHitInfo hit) => GetGridCellInfo(hit.RowHandle, hit.Column);
    }
    public class GridCellInfo { public int RowHandle { get; set; } public GridColumn Column { get; set; } public Rectangle Bounds { get; set; } public Rectangle CellValueRect => Bounds; }
    public class FooterCellInfoArgs
    {
        public string DisplayText { get; set; }
        public object Value { get; set; }
        public GridSummaryItem SummaryItem { get; set; }
        public Rectangle Bounds { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject BackAppearance { get; } = new AppearanceObject();
        internal Graphics Graphics;
    }
    /// <summary>Draws a footer cell: its background and its text.</summary>
    public class FooterCellPainter
    {
        public void DrawObject(FooterCellInfoArgs info)
        {
            if (info?.Graphics == null || info.Bounds.IsEmpty) return;
            using (var b = new SolidBrush(info.BackAppearance.Options.UseBackColor ? info.BackAppearance.BackColor : SystemColors.Control)) info.Graphics.FillRectangle(b, info.Bounds);
            TextRenderer.DrawText(info.Graphics, info.DisplayText, info.BackAppearance.Font ?? Control.DefaultFont, info.Bounds, info.BackAppearance.Options.UseForeColor ? info.BackAppearance.ForeColor : SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
    }
}
