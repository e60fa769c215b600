// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Utils.Menu
{
    /// <summary>A menu item; shown through a ContextMenuStrip.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public DXMenuItem(string caption, EventHandler click, Image image, DXMenuItemPriority priority) : this(caption, click, image) { }
        public string Caption { get; set; } = "";
        public Image Image { get; set; }
        public DXMenuItemImageOptions ImageOptions { get; } = new DXMenuItemImageOptions();
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public Keys Shortcut { get; set; }
        public event EventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
        internal virtual ToolStripItem ToStripItem()
        {
            var i = new ToolStripMenuItem(Caption, Image ?? ImageOptions.Image) { Enabled = Enabled, Visible = Visible, Tag = Tag };
            i.Click += (s, e) => RaiseClick();
            return i;
        }
    }
    public class DXMenuItemImageOptions { public Image Image { get; set; } public Svg.SvgImage SvgImage { get; set; } }
    public enum DXMenuItemPriority { Low, Normal, High }
    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image) { Checked = check; if (checkedChanged != null) CheckedChanged += checkedChanged; }
        public bool Checked { get; set; }
        public event EventHandler CheckedChanged;
        internal override ToolStripItem ToStripItem()
        {
            var i = new ToolStripMenuItem(Caption, Image) { Checked = Checked, CheckOnClick = true, Enabled = Enabled, Visible = Visible };
            i.Click += (s, e) => { Checked = i.Checked; CheckedChanged?.Invoke(this, EventArgs.Empty); RaiseClick(); };
            return i;
        }
    }
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
        public event EventHandler BeforePopup;
        internal override ToolStripItem ToStripItem()
        {
            var i = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible };
            i.DropDownOpening += (s, e) => BeforePopup?.Invoke(this, EventArgs.Empty);
            foreach (var c in Items) { if (c.BeginGroup && i.DropDownItems.Count > 0) i.DropDownItems.Add(new ToolStripSeparator()); i.DropDownItems.Add(c.ToStripItem()); }
            return i;
        }
    }
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }
        public MenuViewType MenuViewType { get; set; }
        public ContextMenuStrip ToContextMenuStrip()
        {
            var m = new ContextMenuStrip();
            foreach (var c in Items) { if (c.BeginGroup && m.Items.Count > 0) m.Items.Add(new ToolStripSeparator()); m.Items.Add(c.ToStripItem()); }
            return m;
        }
        public void ShowPopup(Control control, Point p) => ToContextMenuStrip().Show(control, p);
    }
    public enum MenuViewType { Menu, RibbonMiniToolbar, Toolbar }
    public class DXMenuItemCollection : System.Collections.ObjectModel.Collection<DXMenuItem>
    {
        public void AddRange(DXMenuItem[] items) { foreach (var i in items) Add(i); }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnGroup, MenuColumnUnGroup, MenuColumnColumnCustomization, MenuColumnBestFit,
        MenuColumnFilter, MenuColumnFilterEditor, MenuColumnClearFilter, MenuColumnBestFitAllColumns, MenuColumnGroupBox, MenuColumnRemoveColumn, MenuColumnShowColumn,
        MenuColumnAutoFilterRowShow, MenuColumnAutoFilterRowHide, MenuColumnFindFilterShow, MenuColumnFindFilterHide, MenuGroupPanelFullExpand, MenuGroupPanelFullCollapse,
        MenuGroupPanelClearGrouping, MenuGroupPanelShow, MenuGroupPanelHide, MenuFooterSum, MenuFooterMin, MenuFooterMax, MenuFooterCount, MenuFooterAverage, MenuFooterNone,
        MenuColumnExpressionEditor, MenuColumnConditionalFormatting, MenuColumnFilterMode, GridGroupPanelText, GridNewRowText, FindControlFindButton, FindControlClearButton,
        FindNullPrompt, FilterPanelCustomizeButton, ColumnViewExceptionMessage, CustomizationCaption, CheckboxSelectorColumnCaption, MenuColumnSortBySummary, PopupFilterAll
    }
    /// <summary>The grid's texts: a localizer subclass may replace them.</summary>
    public class GridLocalizer
    {
        static GridLocalizer active = new GridLocalizer();
        public static GridLocalizer Active { get => active; set => active = value ?? new GridLocalizer(); }
        public virtual string Language => "English";
        public virtual string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.MenuColumnSortAscending: return "Sort Ascending";
                case GridStringId.MenuColumnSortDescending: return "Sort Descending";
                case GridStringId.MenuColumnClearSorting: return "Clear Sorting";
                case GridStringId.MenuColumnBestFit: return "Best Fit";
                case GridStringId.MenuColumnBestFitAllColumns: return "Best Fit (all columns)";
                case GridStringId.MenuColumnClearFilter: return "Clear Filter";
                case GridStringId.MenuColumnFindFilterShow: return "Show Find Panel";
                case GridStringId.MenuColumnColumnCustomization: return "Column Chooser";
                case GridStringId.GridGroupPanelText: return "Drag a column header here to group by that column";
                case GridStringId.GridNewRowText: return "Click here to add a new row";
                // Any id without its own case gets its enum name split into words before each
                // capital that follows a lower-case letter, so MenuFooterSum gives "Menu Footer
                // Sum". DevExpress's English localizer has a proper text for each id instead.
                default: return System.Text.RegularExpressions.Regex.Replace(id.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
            }
        }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>The menu a view shows on right click; PopupMenuShowing handlers add or hide its items.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(Views.Grid.GridView view) { View = view; }
        public Views.Grid.GridView View { get; }
        public void Init(object info) { }
        public void Hide(Localization.GridStringId id) { foreach (var i in Items) if (Equals(i.Tag, id)) i.Visible = false; }
        public void Remove(Localization.GridStringId id) { foreach (var i in Items.Where(i => Equals(i.Tag, id)).ToList()) Items.Remove(i); }
        public DXMenuItem Find(Localization.GridStringId id) => Items.FirstOrDefault(i => Equals(i.Tag, id));
        protected DXMenuItem CreateMenuItem(Localization.GridStringId id, EventHandler click, bool beginGroup = false)
        {
            var i = new DXMenuItem(Localization.GridLocalizer.Active.GetLocalizedString(id), click) { Tag = id, BeginGroup = beginGroup };
            Items.Add(i);
            return i;
        }
    }
    public class GridViewColumnMenu : GridViewMenu
    {
        /// <summary>
        /// This stub fills the column menu with only the three sort items and the two best-fit
        /// items. The DevExpress column menu also offers items such as grouping by the column,
        /// showing the group panel, hiding the column, the column chooser and the filter editor.
        /// </summary>
        public GridViewColumnMenu(Views.Grid.GridView view, GridColumn column) : base(view)
        {
            Column = column;
            if (column == null) return;
            if (view.OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort != Utils.DefaultBoolean.False)
            {
                CreateMenuItem(Localization.GridStringId.MenuColumnSortAscending, (s, e) => Sort(Data.ColumnSortOrder.Ascending));
                CreateMenuItem(Localization.GridStringId.MenuColumnSortDescending, (s, e) => Sort(Data.ColumnSortOrder.Descending));
                CreateMenuItem(Localization.GridStringId.MenuColumnClearSorting, (s, e) => Sort(Data.ColumnSortOrder.None));
            }
            CreateMenuItem(Localization.GridStringId.MenuColumnBestFit, (s, e) => column.BestFit(), true);
            CreateMenuItem(Localization.GridStringId.MenuColumnBestFitAllColumns, (s, e) => view.BestFitColumns());
        }
        public GridColumn Column { get; }
        void Sort(Data.ColumnSortOrder order)
        {
            View.BeginUpdate();
            foreach (var c in View.Columns) if (c.GroupIndex < 0) c.SortOrder = Data.ColumnSortOrder.None;
            Column.SortOrder = order;
            View.EndUpdate();
            View.RefreshData();
        }
    }
    /// <summary>
    /// This stub's footer menu starts with no items. The DevExpress footer menu lists summary
    /// choices such as Sum, Min, Max, Count, Average and None.
    /// </summary>
    public class GridViewFooterMenu : GridViewMenu { public GridViewFooterMenu(Views.Grid.GridView view) : base(view) { } }
    /// <summary>
    /// This stub's group panel menu starts with no items. The DevExpress group panel menu offers
    /// Full Expand, Full Collapse and Clear Grouping, among others.
    /// </summary>
    public class GridViewGroupPanelMenu : GridViewMenu { public GridViewGroupPanelMenu(Views.Grid.GridView view) : base(view) { } }
}

namespace DevExpress.XtraGrid.Export
{
    /// <summary>Writes a view's shown rows and columns (display texts; numbers and dates as values) to xlsx, xls (SpreadsheetML), csv, html or a text pdf.</summary>
    internal static class GridExporter
    {
        static (List<GridColumn> cols, List<object[]> rows) Table(ColumnView view)
        {
            var cols = view.VisibleColumnsOrdered.ToList();
            var rows = new List<object[]>();
            for (int h = 0; h < view.RowCount; h++)
                rows.Add(cols.Select(c =>
                {
                    var v = view.GetRowCellValue(h, c);
                    if (v is DBNull) v = null;
                    bool raw = (v is decimal || v is double || v is float || v is int || v is long || v is short || v is DateTime) && !(c.ColumnEdit is XtraEditors.Repository.RepositoryItemLookUpEditBase) && !(c.ColumnEdit is XtraEditors.Repository.RepositoryItemImageComboBox);
                    return raw ? v : (object)view.GetRowCellDisplayText(h, c);
                }).ToArray());
            return (cols, rows);
        }
        internal static List<string> TextLines(ColumnView view)
        {
            var lines = new List<string>();
            if (view == null) return lines;
            var (cols, rows) = Table(view);
            var texts = rows.Select(r => r.Select(v => v is DateTime d ? d.ToShortDateString() : Convert.ToString(v)).ToArray()).ToList();
            var widths = cols.Select((c, i) => Math.Min(40, Math.Max(c.GetCaption().Length, texts.Select(t => t[i].Length).DefaultIfEmpty(0).Max()))).ToArray();
            string line(IEnumerable<string> cells) => string.Join(" | ", cells.Select((s, i) => (s.Length > widths[i] ? s.Substring(0, widths[i]) : s).PadRight(widths[i])));
            lines.Add(line(cols.Select(c => c.GetCaption())));
            lines.Add(new string('-', widths.Sum() + 3 * Math.Max(0, widths.Length - 1)));
            lines.AddRange(texts.Select(line));
            return lines;
        }
        public static void ToCsv(ColumnView view, string path, char sep = ';')
        {
            var (cols, rows) = Table(view);
            string q(object v) { var s = v is DateTime d ? d.ToShortDateString() : Convert.ToString(v); return s.IndexOfAny(new[] { sep, '"', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s; }
            var sb = new StringBuilder();
            sb.AppendLine(string.Join(sep.ToString(), cols.Select(c => q(c.GetCaption()))));
            foreach (var r in rows) sb.AppendLine(string.Join(sep.ToString(), r.Select(q)));
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }
        public static void ToHtml(ColumnView view, string path)
        {
            var (cols, rows) = Table(view);
            string e(object v) => System.Net.WebUtility.HtmlEncode(v is DateTime d ? d.ToShortDateString() : Convert.ToString(v));
            var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\"><tr>");
            foreach (var c in cols) sb.Append("<th>").Append(e(c.GetCaption())).Append("</th>");
            sb.Append("</tr>");
            foreach (var r in rows) { sb.Append("<tr>"); foreach (var v in r) sb.Append("<td>").Append(e(v)).Append("</td>"); sb.Append("</tr>"); }
            sb.Append("</table></body></html>");
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }
        public static void ToXls(ColumnView view, string path) { using (var s = File.Create(path)) ToXls(view, s); }
        public static void ToXls(ColumnView view, Stream stream)
        {
            var (cols, rows) = Table(view);
            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\"?><?mso-application progid=\"Excel.Sheet\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            sb.Append("<Styles><Style ss:ID=\"d\"><NumberFormat ss:Format=\"Short Date\"/></Style><Style ss:ID=\"h\"><Font ss:Bold=\"1\"/></Style></Styles><Worksheet ss:Name=\"Sheet1\"><Table>");
            sb.Append("<Row>"); foreach (var c in cols) sb.Append("<Cell ss:StyleID=\"h\"><Data ss:Type=\"String\">").Append(Xml(c.GetCaption())).Append("</Data></Cell>"); sb.Append("</Row>");
            foreach (var r in rows)
            {
                sb.Append("<Row>");
                foreach (var v in r)
                {
                    if (v is DateTime d) sb.Append("<Cell ss:StyleID=\"d\"><Data ss:Type=\"DateTime\">").Append(d.ToString("yyyy-MM-ddTHH:mm:ss")).Append("</Data></Cell>");
                    else if (v is IFormattable f && !(v is DateTime)) sb.Append("<Cell><Data ss:Type=\"Number\">").Append(f.ToString(null, System.Globalization.CultureInfo.InvariantCulture)).Append("</Data></Cell>");
                    else sb.Append("<Cell><Data ss:Type=\"String\">").Append(Xml(Convert.ToString(v))).Append("</Data></Cell>");
                }
                sb.Append("</Row>");
            }
            sb.Append("</Table></Worksheet></Workbook>");
            var bytes = Encoding.UTF8.GetBytes(sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }
        static string Xml(string s) => System.Security.SecurityElement.Escape(s ?? "");
        static string ColName(int i) { var s = ""; i++; while (i > 0) { int m = (i - 1) % 26; s = (char)('A' + m) + s; i = (i - 1) / 26; } return s; }
        public static void ToXlsx(ColumnView view, string path) { using (var s = File.Create(path)) ToXlsx(view, s); }
        public static void ToXlsx(ColumnView view, Stream stream)
        {
            var (cols, rows) = Table(view);
            var sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            void row(int ri, object[] values, bool header)
            {
                sheet.Append("<row r=\"").Append(ri).Append("\">");
                for (int i = 0; i < values.Length; i++)
                {
                    var v = values[i]; var rf = ColName(i) + ri;
                    if (v is DateTime d) sheet.Append("<c r=\"").Append(rf).Append("\" s=\"1\"><v>").Append(d.ToOADate().ToString(System.Globalization.CultureInfo.InvariantCulture)).Append("</v></c>");
                    else if (!header && v is IFormattable f) sheet.Append("<c r=\"").Append(rf).Append("\"><v>").Append(f.ToString(null, System.Globalization.CultureInfo.InvariantCulture)).Append("</v></c>");
                    else sheet.Append("<c r=\"").Append(rf).Append("\" t=\"inlineStr\"").Append(header ? " s=\"2\"" : "").Append("><is><t>").Append(Xml(Convert.ToString(v))).Append("</t></is></c>");
                }
                sheet.Append("</row>");
            }
            row(1, cols.Select(c => (object)c.GetCaption()).ToArray(), true);
            for (int i = 0; i < rows.Count; i++) row(i + 2, rows[i], false);
            sheet.Append("</sheetData></worksheet>");
            var files = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/><Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/></Types>",
                ["_rels/.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/><Relationship Id=\"rId2\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles\" Target=\"styles.xml\"/></Relationships>",
                ["xl/styles.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><styleSheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><fonts count=\"2\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font><font><b/><sz val=\"11\"/><name val=\"Calibri\"/></font></fonts><fills count=\"2\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill></fills><borders count=\"1\"><border><left/><right/><top/><bottom/><diagonal/></border></borders><cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs><cellXfs count=\"3\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/><xf numFmtId=\"14\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/><xf numFmtId=\"0\" fontId=\"1\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyFont=\"1\"/></cellXfs></styleSheet>",
                ["xl/worksheets/sheet1.xml"] = sheet.ToString(),
            };
            using (var zip = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Create, true))
                foreach (var f in files)
                    using (var w = new StreamWriter(zip.CreateEntry(f.Key).Open(), new UTF8Encoding(false))) w.Write(f.Value);
        }
        public static void ToPdf(ColumnView view, string path) { using (var s = File.Create(path)) DevExpress.XtraPrinting.SimplePdf.Write(s, TextLines(view)); }
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>Writes lines of text into a plain PDF (Courier, A4 landscape pages).</summary>
    internal static class SimplePdf
    {
        public static void Write(Stream stream, IList<string> lines)
        {
            const int perPage = 50;
            var pages = new List<List<string>>();
            for (int i = 0; i < Math.Max(1, lines.Count); i += perPage) pages.Add(lines.Skip(i).Take(perPage).ToList());
            var objs = new List<string>();
            int pageCount = pages.Count;
            objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objs.Add("<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pageCount).Select(i => (4 + i * 2) + " 0 R")) + "] /Count " + pageCount + " >>");
            objs.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 8 Tf 30 560 Td 10 TL\n");
                foreach (var l in page) content.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                content.Append("ET");
                int contentObj = objs.Count + 2;
                objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents " + contentObj + " 0 R >>");
                var c = content.ToString();
                objs.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(c) + " >>\nstream\n" + c + "\nendstream");
            }
            var enc = Encoding.GetEncoding(1252);
            var ms = new MemoryStream();
            void w(string s) { var b = enc.GetBytes(s); ms.Write(b, 0, b.Length); }
            w("%PDF-1.4\n");
            var offsets = new List<long>();
            for (int i = 0; i < objs.Count; i++) { offsets.Add(ms.Position); w((i + 1) + " 0 obj\n" + objs[i] + "\nendobj\n"); }
            long xref = ms.Position;
            w("xref\n0 " + (objs.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var o in offsets) w(o.ToString("D10") + " 00000 n \n");
            w("trailer\n<< /Size " + (objs.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF");
            ms.Position = 0; ms.CopyTo(stream);
        }
    }
}
