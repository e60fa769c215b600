// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.Data
{
    /// <summary>Gives display names to a data source and its fields.</summary>
    public interface IDisplayNameProvider
    {
        string GetDataSourceDisplayName();
        string GetFieldDisplayName(string[] fieldAccessors);
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { PrintLayout, Draft, Simple, ReadingLayout }
    public enum RichEditRulerVisibility { Auto, Visible, Hidden }
    public enum DocumentLayoutUnit { Document, Twip, Pixel, Point, Inch, Millimeter, Centimeter }
    /// <summary>A document format; the numbers are the ones the callers build formats from.</summary>
    public struct DocumentFormat : IEquatable<DocumentFormat>
    {
        readonly int value;
        public DocumentFormat(int value) { this.value = value; }
        public static readonly DocumentFormat Undefined = new DocumentFormat(0), PlainText = new DocumentFormat(1), Rtf = new DocumentFormat(2), Html = new DocumentFormat(3),
            OpenXml = new DocumentFormat(4), Mht = new DocumentFormat(5), WordML = new DocumentFormat(6), OpenDocument = new DocumentFormat(7), ePub = new DocumentFormat(9),
            Doc = new DocumentFormat(10), Docm = new DocumentFormat(12), Dotx = new DocumentFormat(13), Dotm = new DocumentFormat(14), Dot = new DocumentFormat(15),
            FlatOpc = new DocumentFormat(16), FlatOpcTemplate = new DocumentFormat(17), FlatOpcMacroEnabled = new DocumentFormat(18), FlatOpcMacroEnabledTemplate = new DocumentFormat(19);
        internal int Value => value;
        public bool Equals(DocumentFormat other) => value == other.value;
        public override bool Equals(object obj) => obj is DocumentFormat f && Equals(f);
        public override int GetHashCode() => value;
        public static bool operator ==(DocumentFormat a, DocumentFormat b) => a.value == b.value;
        public static bool operator !=(DocumentFormat a, DocumentFormat b) => a.value != b.value;
        public override string ToString() => value.ToString();
    }
    public class RulerOptions { public RichEditRulerVisibility Visibility { get; set; } }
    public class RichEditControlOptions
    {
        public RulerOptions HorizontalRuler { get; } = new RulerOptions();
    }

    /// <summary>A text editor on a RichTextBox: Text/RtfText, the Document API over it, services, load and save in the formats asked.</summary>
    public class RichEditControl : Control
    {
        internal readonly RichTextBox Box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, AcceptsTab = true, DetectUrls = false };
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        Document document;
        bool highlighting;
        public RichEditControl()
        {
            Controls.Add(Box);
            Size = new Size(300, 200);
            Box.TextChanged += (s, e) =>
            {
                if (highlighting) return;
                OnTextChanged(EventArgs.Empty);
                ContentChanged?.Invoke(this, EventArgs.Empty);
                ModifiedChanged?.Invoke(this, EventArgs.Empty);
                RunHighlight();
            };
            Box.KeyDown += (s, e) => OnKeyDown(e);
            Box.KeyPress += (s, e) => OnKeyPress(e);
            Box.Click += (s, e) => OnClick(e);
            Box.DragDrop += (s, e) => OnDragDrop(e);
            Box.DragEnter += (s, e) => OnDragEnter(e);
            Box.DragOver += (s, e) => OnDragOver(e);
        }
        protected virtual Document CreateDocument() => new Document(this);
        public Document Document => document ?? (document = CreateDocument());
        public override string Text { get => Box.Text; set { Box.Text = value ?? ""; } }
        public string RtfText { get => Box.Rtf; set => Box.Rtf = value; }
        public string HtmlText { get => "<html><body><pre>" + System.Net.WebUtility.HtmlEncode(Box.Text) + "</pre></body></html>"; set => Box.Text = Regex.Replace(System.Net.WebUtility.HtmlDecode(Regex.Replace(value ?? "", "<br ?/?>|</p>", "\n")), "<[^>]+>", ""); }
        public bool ReadOnly { get => Box.ReadOnly; set => Box.ReadOnly = value; }
        public bool Modified { get => Box.Modified; set => Box.Modified = value; }
        public RichEditViewType ActiveViewType { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public object MenuManager { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public override bool AllowDrop { get => Box.AllowDrop; set { Box.AllowDrop = value; base.AllowDrop = value; } }
        public event EventHandler ContentChanged;
        public event EventHandler ModifiedChanged;
        public event EventHandler DocumentLoaded;
        public event EventHandler EmptyDocumentCreated;
        protected void RaiseDocumentLoaded() => DocumentLoaded?.Invoke(this, EventArgs.Empty);
        public void ReplaceService<T>(T service) where T : class { services[typeof(T)] = service; RunHighlight(); }
        public void AddService(Type type, object service) => services[type] = service;
        public void RemoveService(Type type) => services.Remove(type);
        public T GetService<T>() where T : class => services.TryGetValue(typeof(T), out var s) ? (T)s : null;
        void RunHighlight()
        {
            if (!(GetService<Services.ISyntaxHighlightService>() is Services.ISyntaxHighlightService h)) return;
            highlighting = true;
            try { h.Execute(); } finally { highlighting = false; }
        }
        internal void Highlight(Action paint)
        {
            bool was = highlighting; highlighting = true;
            int start = Box.SelectionStart, len = Box.SelectionLength;
            try { paint(); } finally { Box.Select(start, len); highlighting = was; }
        }
        public bool LoadDocument()
        {
            using (var d = new OpenFileDialog { Filter = "Rich Text (*.rtf)|*.rtf|Text (*.txt)|*.txt|All files|*.*" })
            {
                if (d.ShowDialog(this) != DialogResult.OK) return false;
                LoadDocument(d.FileName);
                return true;
            }
        }
        public void LoadDocument(string path) { using (var s = File.OpenRead(path)) LoadDocument(s, path.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) ? DocumentFormat.PlainText : path.EndsWith(".htm", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".html", StringComparison.OrdinalIgnoreCase) ? DocumentFormat.Html : DocumentFormat.Rtf); }
        public void LoadDocument(string path, DocumentFormat format) { using (var s = File.OpenRead(path)) LoadDocument(s, format); }
        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            var text = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            if (text.StartsWith(NativeMarker))
            {
                // Native documents keep the exact text beside the RTF: an RTF reader that drops characters does not lose them.
                var parts = text.Split(new[] { '\n' }, 3);
                var plain = Encoding.UTF8.GetString(Convert.FromBase64String(parts.Length > 1 ? parts[1].Trim() : ""));
                try { if (parts.Length > 2) Box.Rtf = parts[2]; } catch (ArgumentException) { }
                if (Box.Text.Replace("\r", "") != plain.Replace("\r", "")) Box.Text = plain;
            }
            else if (format == DocumentFormat.Html) HtmlText = text;
            else if (text.TrimStart().StartsWith(@"{\rtf")) Box.Rtf = text;
            else Box.Text = text;
            Box.Modified = false;
            RaiseDocumentLoaded();
        }
        public void SaveDocument(string path, DocumentFormat format) { using (var s = File.Create(path)) SaveDocument(s, format); }
        /// <summary>Writes the document in the format asked: RTF (also for the native formats), text, HTML, PDF or a plain .docx.</summary>
        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            switch (format.Value)
            {
                case 1: Write(stream, Box.Text); break;
                case 3: case 5: Write(stream, HtmlText); break;
                case 11: XtraPrinting.SimplePdf.Write(stream, Box.Lines); break;
                case 4: case 12: case 13: case 14: WriteDocx(stream, Box.Lines); break;
                case 100: Write(stream, NativeMarker + "\n" + Convert.ToBase64String(Encoding.UTF8.GetBytes(Box.Text)) + "\n" + Box.Rtf); break;
                default: Write(stream, Box.Rtf); break;
            }
        }
        const string NativeMarker = "SNAP-DOCUMENT 1";
        static void Write(Stream s, string text) { var b = new UTF8Encoding(false).GetBytes(text ?? ""); s.Write(b, 0, b.Length); }
        static void WriteDocx(Stream stream, IEnumerable<string> lines)
        {
            string x(string t) => System.Security.SecurityElement.Escape(t ?? "");
            var body = string.Concat(lines.Select(l => "<w:p><w:r><w:t xml:space=\"preserve\">" + x(l) + "</w:t></w:r></w:p>"));
            var files = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>",
                ["_rels/.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>",
                ["word/document.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>" + body + "</w:body></w:document>",
            };
            using (var zip = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Create, true))
                foreach (var f in files) using (var w = new StreamWriter(zip.CreateEntry(f.Key).Open(), new UTF8Encoding(false))) w.Write(f.Value);
        }
        public void Print() { }
        public void ShowPrintPreview() { }
        public new bool Focus() => Box.Focus();
        public void SelectAll() => Box.SelectAll();
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    /// <summary>Colours the document's text; run by the editor after each change.</summary>
    public interface ISyntaxHighlightService
    {
        void Execute();
        void ForceExecute();
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public abstract class RichEditCommand
    {
        protected RichEditCommand(XtraRichEdit.RichEditControl control) { Control = control; }
        public XtraRichEdit.RichEditControl Control { get; }
        public abstract void Execute();
    }
    /// <summary>Toggles showing field codes of a Snap document.</summary>
    public class ShowAllFieldCodesCommand : RichEditCommand
    {
        public ShowAllFieldCodesCommand(XtraRichEdit.RichEditControl control) : base(control) { }
        public override void Execute() { if (Control is Snap.SnapControl s) s.ShowFieldCodes = !s.ShowFieldCodes; }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentPosition
    {
        public DocumentPosition(int position) { ToInt = position; }
        internal SubDocument Owner;
        /// <summary>The (sub)document this position is in, for edits.</summary>
        public SubDocument BeginUpdateDocument() { Owner?.BeginUpdate(); return Owner; }
        public void EndUpdateDocument(SubDocument document) => document?.EndUpdate();
        public int ToInt { get; }
        int IntValue => ToInt;
        public override string ToString() => ToInt.ToString();
        public static implicit operator int(DocumentPosition p) => p.ToInt;
    }
    public class DocumentRange
    {
        public DocumentRange(int start, int length) { Start = new DocumentPosition(start); End = new DocumentPosition(start + length); Length = length; }
        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
        public int Length { get; }
        public bool Contains(DocumentPosition p) => p.ToInt >= Start.ToInt && p.ToInt <= End.ToInt;
    }
    public class CharacterProperties
    {
        internal DocumentRange Range;
        public Color? ForeColor { get; set; }
        public Color? BackColor { get; set; }
        public bool? Bold { get; set; }
        public bool? Italic { get; set; }
        public string FontName { get; set; }
        public float? FontSize { get; set; }
    }
    public class SyntaxHighlightProperties { public Color? ForeColor { get; set; } public Color? BackColor { get; set; } }
    public class SyntaxHighlightToken
    {
        public SyntaxHighlightToken(int start, int length, SyntaxHighlightProperties properties) { Start = start; Length = length; Properties = properties; }
        public int Start { get; } public int Length { get; } public int End => Start + Length;
        public SyntaxHighlightProperties Properties { get; }
    }
    public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }
    /// <summary>A field of the document: text of the form {code}.</summary>
    public class Field
    {
        internal Field(DocumentRange range, DocumentRange codeRange, string code) { Range = range; CodeRange = codeRange; Code = code; }
        public DocumentRange Range { get; }
        public DocumentRange CodeRange { get; }
        internal string Code { get; }
    }
    public class FieldCollection : System.Collections.ObjectModel.ReadOnlyCollection<Field> { public FieldCollection(IList<Field> l) : base(l) { } }
    /// <summary>The editor's text seen as a document: ranges, text edits, character colours.</summary>
    public class SubDocument
    {
        internal readonly XtraRichEdit.RichEditControl Owner;
        internal SubDocument(XtraRichEdit.RichEditControl owner) { Owner = owner; }
        RichTextBox Box => Owner.Box;
        public string Text { get => Box.Text; set => Box.Text = value; }
        public string RtfText { get => Box.Rtf; set => Box.Rtf = value; }
        public virtual DocumentRange Range => new DocumentRange(0, Box.TextLength);
        public DocumentPosition CaretPosition => new DocumentPosition(Box.SelectionStart) { Owner = this };
        public event EventHandler ModifiedChanged { add => Owner.ModifiedChanged += value; remove => Owner.ModifiedChanged -= value; }
        public bool Modified { get => Box.Modified; set => Box.Modified = value; }
        public DocumentRange CreateRange(int start, int length) => new DocumentRange(start, length);
        public DocumentRange CreateRange(DocumentPosition start, int length) => new DocumentRange(start.ToInt, length);
        public string GetText(DocumentRange range) => range.Start.ToInt >= Box.TextLength ? "" : Box.Text.Substring(range.Start.ToInt, Math.Min(range.Length, Box.TextLength - range.Start.ToInt));
        public DocumentRange InsertText(DocumentPosition position, string text) { Box.Select(position.ToInt, 0); Box.SelectedText = text; return new DocumentRange(position.ToInt, text.Length); }
        public DocumentRange AppendText(string text) { int p = Box.TextLength; Box.AppendText(text); return new DocumentRange(p, text.Length); }
        public void Delete(DocumentRange range) { Box.Select(range.Start.ToInt, range.Length); Box.SelectedText = ""; }
        public void Replace(DocumentRange range, string text) { Box.Select(range.Start.ToInt, range.Length); Box.SelectedText = text; }
        public DocumentRange[] FindAll(string text, SearchOptions options)
        {
            var list = new List<DocumentRange>();
            if (string.IsNullOrEmpty(text)) return list.ToArray();
            var pattern = Regex.Escape(text); if ((options & SearchOptions.WholeWord) != 0) pattern = @"\b" + pattern + @"\b";
            foreach (Match m in Regex.Matches(Box.Text, pattern, (options & SearchOptions.CaseSensitive) != 0 ? RegexOptions.None : RegexOptions.IgnoreCase)) list.Add(new DocumentRange(m.Index, m.Length));
            return list.ToArray();
        }
        public DocumentRange[] FindAll(Regex regex) => regex.Matches(Box.Text).Cast<Match>().Select(m => new DocumentRange(m.Index, m.Length)).ToArray();
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public CharacterProperties BeginUpdateCharacters(DocumentRange range) => new CharacterProperties { Range = range };
        public CharacterProperties BeginUpdateCharacters(int start, int length) => BeginUpdateCharacters(new DocumentRange(start, length));
        public void EndUpdateCharacters(CharacterProperties cp)
        {
            Owner.Highlight(() =>
            {
                Box.Select(cp.Range.Start.ToInt, cp.Range.Length);
                if (cp.ForeColor.HasValue) Box.SelectionColor = cp.ForeColor.Value;
                if (cp.BackColor.HasValue) Box.SelectionBackColor = cp.BackColor.Value;
                if (cp.Bold.HasValue || cp.Italic.HasValue || cp.FontName != null || cp.FontSize.HasValue)
                {
                    var f = Box.SelectionFont ?? Box.Font;
                    var style = f.Style; if (cp.Bold.HasValue) style = cp.Bold.Value ? style | FontStyle.Bold : style & ~FontStyle.Bold; if (cp.Italic.HasValue) style = cp.Italic.Value ? style | FontStyle.Italic : style & ~FontStyle.Italic;
                    Box.SelectionFont = new Font(cp.FontName ?? f.FontFamily.Name, cp.FontSize ?? f.Size, style);
                }
            });
        }
        /// <summary>Colours the tokens (the rest of the text keeps the editor's colour).</summary>
        public void ApplySyntaxHighlight(List<SyntaxHighlightToken> tokens)
        {
            Owner.Highlight(() =>
            {
                Box.SelectAll(); Box.SelectionColor = Box.ForeColor; Box.SelectionBackColor = Box.BackColor;
                foreach (var t in tokens)
                {
                    if (t.Start < 0 || t.Start >= Box.TextLength) continue;
                    Box.Select(t.Start, Math.Min(t.Length, Box.TextLength - t.Start));
                    if (t.Properties?.ForeColor != null) Box.SelectionColor = t.Properties.ForeColor.Value;
                    if (t.Properties?.BackColor != null) Box.SelectionBackColor = t.Properties.BackColor.Value;
                }
            });
        }
        public FieldCollection Fields => new FieldCollection(Regex.Matches(Box.Text, @"\{\s*([^{}]*?)\s*\}").Cast<Match>().Select(m => new Field(new DocumentRange(m.Index, m.Length), new DocumentRange(m.Groups[1].Index, m.Groups[1].Length), m.Groups[1].Value)).ToList());
    }
    public class Document : SubDocument
    {
        public Document(XtraRichEdit.RichEditControl owner) : base(owner) { }
    }
}

namespace DevExpress.Snap.Core.API
{
    public static class SnapDocumentFormat
    {
        public static readonly XtraRichEdit.DocumentFormat Snap = new XtraRichEdit.DocumentFormat(100);
        public static readonly XtraRichEdit.DocumentFormat Pdf = new XtraRichEdit.DocumentFormat(11);
    }
    public class DataFieldInfo
    {
        public DataFieldInfo(object source, string[] dataPaths) { Source = source; DataPaths = dataPaths; }
        public DataFieldInfo(object source, string dataPath) : this(source, new[] { dataPath }) { }
        public object Source { get; }
        public string[] DataPaths { get; }
        public string DisplayName { get; set; }
    }
    public class BeforeInsertSnListEventArgs : EventArgs { public BeforeInsertSnListEventArgs(List<DataFieldInfo> fields) { DataFields = fields; } public List<DataFieldInfo> DataFields { get; set; } public DocumentPosition Position { get; set; } }
    public delegate void BeforeInsertSnListEventHandler(object sender, BeforeInsertSnListEventArgs e);
    public class PrepareSnListEventArgs : EventArgs { public PrepareSnListEventArgs(SnapDocument template) { Template = template; } public SnapDocument Template { get; } }
    public delegate void PrepareSnListEventHandler(object sender, PrepareSnListEventArgs e);
    public class DataSourceInfo { public DataSourceInfo(string name, object source) { DataSourceName = name; DataSource = source; } public string DataSourceName { get; } public object DataSource { get; } }
    public class DataSourceInfoCollection : System.Collections.ObjectModel.Collection<DataSourceInfo>
    {
        public DataSourceInfo Add(string name, object dataSource) { var i = new DataSourceInfo(name, dataSource); Add(i); return i; }
        public DataSourceInfo this[string name] => this.FirstOrDefault(d => d.DataSourceName == name);
    }
    /// <summary>A Snap list field: its header and row template are sub-documents.</summary>
    public class SnapList
    {
        internal SnapList(SnapDocument header, SnapDocument rowTemplate, string dataSourceName) { ListHeader = header; RowTemplate = rowTemplate; DataSourceName = dataSourceName; }
        public SnapDocument ListHeader { get; }
        public SnapDocument RowTemplate { get; }
        public string DataSourceName { get; set; }
        public string Name { get; set; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }
    public class SnText { public string DataFieldName { get; set; } }
    /// <summary>The Snap document: data sources, fields ({SNTEXT name} / {SNLIST name}) and the events of list insertion.</summary>
    public class SnapDocument : Document
    {
        internal SnapDocument(XtraRichEdit.RichEditControl owner) : base(owner) { }
        public DataSourceInfoCollection DataSources { get; } = new DataSourceInfoCollection();
        public object DataSource { get; set; }
        public void BeginUpdateDataSource() { }
        public void EndUpdateDataSource() { }
        public event BeforeInsertSnListEventHandler BeforeInsertSnList;
        public event PrepareSnListEventHandler PrepareSnList;
        /// <summary>Inserts a list of the data fields at the end: raises BeforeInsertSnList and PrepareSnList, then writes the list field.</summary>
        public void InsertSnList(List<DataFieldInfo> fields)
        {
            var b = new BeforeInsertSnListEventArgs(fields); BeforeInsertSnList?.Invoke(this, b);
            var start = Range.End.ToInt;
            AppendText("{SNLIST " + string.Join(" ", b.DataFields.Select(f => string.Join(".", f.DataPaths))) + "}");
            PrepareSnList?.Invoke(this, new PrepareSnListEventArgs(this));
        }
        public object ParseField(Field field)
        {
            var code = field.Code ?? "";
            if (code.StartsWith("SNLIST", StringComparison.OrdinalIgnoreCase)) return new SnapList(this, this, code.Substring(6).Trim());
            if (code.StartsWith("SNTEXT", StringComparison.OrdinalIgnoreCase)) return new SnText { DataFieldName = code.Substring(6).Trim() };
            return null;
        }
        public SnText CreateSnText(DocumentPosition position, string dataFieldName) { InsertText(position, "{SNTEXT " + dataFieldName + "}"); return new SnText { DataFieldName = dataFieldName }; }
    }
}

namespace DevExpress.Snap
{
    /// <summary>The Snap editor: a rich edit control whose document holds data sources and Snap fields.</summary>
    public class SnapControl : XtraRichEdit.RichEditControl
    {
        /// <summary>The right-click menu lists the fields of the data sources; picking one inserts it at the caret.</summary>
        public SnapControl()
        {
            var menu = new ContextMenuStrip();
            menu.Opening += (s, e) =>
            {
                menu.Items.Clear();
                foreach (var source in Document.DataSources)
                {
                    var item = new ToolStripMenuItem(source.DataSourceName);
                    var list = source.DataSource is System.Data.DataTable dt ? dt.DefaultView : source.DataSource as IList;
                    if (list != null)
                        foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(list))
                        {
                            var path = source.DataSourceName + "." + p.Name;
                            item.DropDownItems.Add(p.DisplayName, null, (s2, e2) => Document.CreateSnText(Document.CaretPosition, path));
                        }
                    menu.Items.Add(item);
                }
                e.Cancel = menu.Items.Count == 0;
            };
            Box.ContextMenuStrip = menu;
        }
        protected override Document CreateDocument() => new Core.API.SnapDocument(this);
        public new Core.API.SnapDocument Document => (Core.API.SnapDocument)base.Document;
        public bool ShowFieldCodes { get; set; }
        public object DataSource { get => Document.DataSource; set => Document.DataSource = value; }
    }
}

namespace DevExpress.Snap
{
    using DevExpress.XtraReports.Design.Commands;
    /// <summary>Holds the editor's menu commands; subclasses change their status.</summary>
    public class MenuCommandHandler
    {
        protected readonly List<CommandSetItem> commands = new List<CommandSetItem> { new CommandSetItem(DataExplorerCommands.AddDataSource) };
        readonly SnapControl control;
        public MenuCommandHandler(SnapControl control) { this.control = control; }
        public virtual void UpdateCommandStatus() { }
        public void RegisterMenuCommands() { UpdateCommandStatus(); control.AddService(typeof(MenuCommandHandler), this); }
    }
}

namespace DevExpress.XtraReports.Design.Commands
{
    public class CommandSetItem { public CommandSetItem(System.ComponentModel.Design.CommandID id) { CommandID = id; } public System.ComponentModel.Design.CommandID CommandID { get; } public bool Supported { get; set; } = true; public bool Enabled { get; set; } = true; public bool Visible { get; set; } = true; }
}

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>The ribbon: pages of groups; the selected page is held.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        public RibbonControl() { Dock = DockStyle.Top; Height = 24; }
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public RibbonPage SelectedPage { get; set; }
        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public int MaxItemId { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class RibbonBarItems : List<BarItem> { public void AddRange(BarItem[] items) => base.AddRange(items); }
}
