// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        GridBand ownerBand;
        public GridBand OwnerBand { get => ownerBand; set { if (ownerBand == value) return; ownerBand?.Columns.Remove(this); ownerBand = value; if (value != null && !value.Columns.Contains(this)) value.Columns.Add(this); } }
        internal void SetOwner(GridBand band) => ownerBand = band;
        public int RowIndex { get; set; }
        public int ColVIndex { get; set; } = -1;
        public int RowCount { get; set; } = 1;
    }
    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view) : base(view) { }
        public new BandedGridColumn this[int index] => (BandedGridColumn)base[index];
        public new BandedGridColumn this[string fieldName] => (BandedGridColumn)base[fieldName];
        public void AddRange(BandedGridColumn[] columns) => base.AddRange(columns);
        public new BandedGridColumn AddField(string fieldName) => (BandedGridColumn)base.AddField(fieldName);
        public new BandedGridColumn AddVisible(string fieldName) => (BandedGridColumn)base.AddVisible(fieldName);
        public new BandedGridColumn AddVisible(string fieldName, string caption) => (BandedGridColumn)base.AddVisible(fieldName, caption);
        public new BandedGridColumn ColumnByFieldName(string fieldName) => (BandedGridColumn)base.ColumnByFieldName(fieldName);
        public new BandedGridColumn ColumnByName(string name) => (BandedGridColumn)base.ColumnByName(name);
    }
    public class GridBandColumnCollection : System.Collections.ObjectModel.Collection<BandedGridColumn>
    {
        readonly GridBand band;
        internal GridBandColumnCollection(GridBand band) { this.band = band; }
        public void AddRange(BandedGridColumn[] columns) { foreach (var c in columns) Add(c); }
        /// <summary>The band's column of that name (or field name); null when it has none.</summary>
        public BandedGridColumn this[string name] => this.FirstOrDefault(c => c.Name == name) ?? this.FirstOrDefault(c => c.FieldName == name);
        protected override void InsertItem(int index, BandedGridColumn item) { base.InsertItem(index, item); item.SetOwner(band); band.View?.Columns.Add(item); band.View?.OnColumnsChanged(); }
        protected override void RemoveItem(int index) { this[index].SetOwner(null); base.RemoveItem(index); band.View?.OnColumnsChanged(); }
    }
    /// <summary>A band: a caption over a group of columns.</summary>
    public class GridBand : Component
    {
        public GridBand() { Columns = new GridBandColumnCollection(this); Children = new GridBandCollection(null, this); }
        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public string CustomizationCaption { get; set; } = "";
        bool visible = true; public bool Visible { get => visible; set { visible = value; View?.OnColumnsChanged(); } }
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int RowCount { get; set; } = 1;
        public object Tag { get; set; }
        public FixedStyle Fixed { get; set; }
        public string ToolTip { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridBandColumnCollection Columns { get; }
        public GridBandCollection Children { get; }
        public GridBand ParentBand { get; internal set; }
        public BandedGridView View { get; internal set; }
        public bool HasChildren => Children.Count > 0;
        public int Index => (ParentBand?.Children ?? View?.Bands)?.IndexOf(this) ?? -1;
        public GridBandImageOptions ImageOptions { get; } = new GridBandImageOptions();
        internal IEnumerable<BandedGridColumn> ShownColumns()
        {
            if (!Visible) yield break;
            foreach (var b in Children) foreach (var c in b.ShownColumns()) yield return c;
            foreach (var c in Columns.Where(c => c.Visible).Select((c, i) => (c, i)).OrderBy(x => x.c.ColVIndex < 0 ? x.i : x.c.ColVIndex).Select(x => x.c)) yield return c;
        }
        internal void SetView(BandedGridView v) { View = v; foreach (var b in Children) { b.ParentBand = this; b.SetView(v); } }
    }
    public class GridBandImageOptions { public Image Image { get; set; } public int ImageIndex { get; set; } = -1; }
    public class GridBandCollection : System.Collections.ObjectModel.Collection<GridBand>
    {
        readonly BandedGridView view; readonly GridBand parent;
        internal GridBandCollection(BandedGridView view, GridBand parent) { this.view = view; this.parent = parent; }
        public void AddRange(GridBand[] bands) { foreach (var b in bands) Add(b); }
        public GridBand Add() { var b = new GridBand(); Add(b); return b; }
        public new GridBand Add(GridBand band) { base.Add(band); return band; }
        public GridBand this[string name] => this.FirstOrDefault(b => b.Name == name || b.Caption == name);
        protected override void InsertItem(int index, GridBand item)
        {
            base.InsertItem(index, item);
            item.ParentBand = parent;
            item.SetView(view ?? parent?.View);
            (view ?? parent?.View)?.OnColumnsChanged();
        }
        protected override void RemoveItem(int index) { base.RemoveItem(index); (view ?? parent?.View)?.OnColumnsChanged(); }
    }

    /// <summary>A grid view whose columns sit under bands; shown as the bands' columns in band order.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this, null);
            // The column headers take a band row above them, where the bands' captions are drawn over their columns.
            Display.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            Display.ColumnHeadersHeight = 2 * BandRowHeight;
            Display.FontChanged += (s, e) => Display.ColumnHeadersHeight = 2 * BandRowHeight;
            Display.CellPainting += PaintColumnHeader;
            Display.Paint += (s, e) => PaintBands(e.Graphics);
        }
        int BandRowHeight => (Display.ColumnHeadersDefaultCellStyle.Font ?? Display.Font).Height + 8;
        /// <summary>A column's header, in the header's lower part (the band row is above it).</summary>
        void PaintColumnHeader(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || !(Display.Columns[e.ColumnIndex].Tag is BandedGridColumn)) return;
            e.PaintBackground(e.CellBounds, false);
            var r = new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y + BandRowHeight, e.CellBounds.Width - 4, e.CellBounds.Height - BandRowHeight);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, r, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }
        /// <summary>Each band's caption over its shown columns, with the band's header appearance (or the band panel's).</summary>
        void PaintBands(Graphics g)
        {
            if (!Display.ColumnHeadersVisible) return;
            var spans = new List<(GridBand band, Rectangle r)>();
            foreach (var dc in Display.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex))
            {
                var r = Display.GetCellDisplayRectangle(dc.Index, -1, false);
                if (!(dc.Tag is BandedGridColumn c) || c.OwnerBand == null || r.Width <= 0) continue;
                r = new Rectangle(r.X, r.Y, r.Width, BandRowHeight);
                if (spans.Count > 0 && spans[spans.Count - 1].band == c.OwnerBand && spans[spans.Count - 1].r.Right == r.X) spans[spans.Count - 1] = (c.OwnerBand, Rectangle.Union(spans[spans.Count - 1].r, r));
                else spans.Add((c.OwnerBand, r));
            }
            foreach (var (band, r) in spans)
            {
                var a = band.AppearanceHeader; var p = Appearance.BandPanel;
                var back = a.Options.UseBackColor ? a.BackColor : p.Options.UseBackColor ? p.BackColor : Display.ColumnHeadersDefaultCellStyle.BackColor;
                var fore = a.Options.UseForeColor ? a.ForeColor : p.Options.UseForeColor ? p.ForeColor : Display.ColumnHeadersDefaultCellStyle.ForeColor;
                var font = a.Options.UseFont ? a.Font : p.Options.UseFont ? p.Font : Display.ColumnHeadersDefaultCellStyle.Font ?? Display.Font;
                var h = a.Options.UseTextOptions ? a.TextOptions.HAlignment : HorzAlignment.Center;
                using (var b = new SolidBrush(back.IsEmpty ? SystemColors.Control : back)) g.FillRectangle(b, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(g, band.Caption, font, Rectangle.Inflate(r, -2, 0), fore.IsEmpty ? SystemColors.ControlText : fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                    | (h == HorzAlignment.Near ? TextFormatFlags.Left : h == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter));
            }
        }
        public BandedGridView(GridControl grid) : this() { GridControl = grid; }
        protected override GridColumnCollection CreateColumnCollection() => new BandedGridColumnCollection(this);
        internal override GridColumn CreateColumn() => new BandedGridColumn();
        public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;
        public GridBandCollection Bands { get; }
        public new ViewInfo.BandedGridHitInfo CalcHitInfo(Point pt)
        {
            var h = base.CalcHitInfo(pt);
            var b = new ViewInfo.BandedGridHitInfo { HitTest = h.HitTest, RowHandle = h.RowHandle, Column = h.Column, HitPoint = h.HitPoint, View = this };
            b.Band = (h.Column as BandedGridColumn)?.OwnerBand;
            // the band row: the band over the column there, or the panel where no column is
            var local = Display.IsHandleCreated && Display.Parent != null ? Display.PointToClient(Display.Parent.PointToScreen(pt)) : pt;
            if (Display.ColumnHeadersVisible && local.Y >= 0 && local.Y <= BandRowHeight && (h.HitTest == GridHitTest.Column || h.HitTest == GridHitTest.EmptyRow)) { b.HitTest = b.Band != null ? GridHitTest.Band : GridHitTest.BandPanel; b.Column = null; }
            return b;
        }
        public new ViewInfo.BandedGridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));
        internal override IEnumerable<GridColumn> VisibleColumnsOrdered
        {
            get
            {
                if (Bands.Count == 0) return base.VisibleColumnsOrdered;
                var shown = Bands.Select((b, i) => (b, i)).OrderBy(x => x.b.VisibleIndex).ThenBy(x => x.i).SelectMany(x => x.b.ShownColumns()).Cast<GridColumn>().ToList();
                return shown;
            }
        }
    }
    /// <summary>
    /// AdvBandedGridView adds nothing to BandedGridView here, unlike DevExpress, where the advanced
    /// banded view can arrange a band's columns in several rows.
    /// </summary>
    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView() { }
        public AdvBandedGridView(GridControl grid) : base(grid) { }
    }
}
namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class BandedGridHitInfo : Grid.ViewInfo.GridHitInfo { public GridBand Band { get; set; } public bool InBand => Band != null; public bool InBandPanel2 => Band != null; public new bool InBandPanel => HitTest == Grid.ViewInfo.GridHitTest.Band || HitTest == Grid.ViewInfo.GridHitTest.BandPanel; }
}
