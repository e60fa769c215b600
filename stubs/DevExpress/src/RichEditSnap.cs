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
                OnBoxTextChanged();
                OnTextChanged(EventArgs.Empty);
                ContentChanged?.Invoke(this, EventArgs.Empty);
                // ModifiedChanged is raised on every change of the box's text, even when Modified
                // was already true. DevExpress raises it only when the Modified value itself
                // changes.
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
        /// <summary>
        /// HTML is written as the plain text inside a pre block, and reading HTML strips every tag,
        /// so all formatting is lost both ways. DevExpress keeps formatting in its HTML import and
        /// export.
        /// </summary>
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
        /// <summary>The user (or a caller) changed the box's text.</summary>
        internal virtual void OnBoxTextChanged() { }
        /// <summary>A document was read into the box.</summary>
        internal virtual void OnDocumentTextLoaded() { }
        /// <summary>Runs the writing of a document with its fields shown by their codes (the native format) or by their results.</summary>
        internal virtual void InView(bool fieldCodes, Action write) => write();
        public void ReplaceService<T>(T service) where T : class { services[typeof(T)] = service; RunHighlight(); }
        public void AddService(Type type, object service) => services[type] = service;
        public void RemoveService(Type type) => services.Remove(type);
        /// <summary>
        /// Gives null for any type not added through AddService or ReplaceService. DevExpress also
        /// supplies its own built-in services here.
        /// </summary>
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
        /// <summary>
        /// Only .txt and .htm/.html are told apart by extension; every other file, .docx included,
        /// goes in as RTF. DevExpress chooses among all its supported formats by extension.
        /// </summary>
        public void LoadDocument(string path) { using (var s = File.OpenRead(path)) LoadDocument(s, path.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) ? DocumentFormat.PlainText : path.EndsWith(".htm", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".html", StringComparison.OrdinalIgnoreCase) ? DocumentFormat.Html : DocumentFormat.Rtf); }
        public void LoadDocument(string path, DocumentFormat format) { using (var s = File.OpenRead(path)) LoadDocument(s, format); }
        /// <summary>
        /// The format argument only decides whether the text is read as HTML. Otherwise the content
        /// is read as a UTF-8 string and taken as RTF when it starts with {\rtf, else as plain
        /// text. A .docx stream passed as OpenXml therefore lands in the box as text. DevExpress
        /// reads the stream in the format given.
        /// </summary>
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
            OnDocumentTextLoaded();
            Box.Modified = false;
            RaiseDocumentLoaded();
        }
        public void SaveDocument(string path, DocumentFormat format) { using (var s = File.Create(path)) SaveDocument(s, format); }
        /// <summary>Writes the document in the format asked: RTF (also for the native formats), text, HTML, PDF or a plain .docx.</summary>
        public void SaveDocument(Stream stream, DocumentFormat format) => InView(format.Value == 100, () =>
        {
            switch (format.Value)
            {
                case 1: Write(stream, Box.Text); break;
                case 3: case 5: Write(stream, HtmlText); break;
                // The PDF holds only the box's lines as plain text, with no fonts or colours.
                // DevExpress exports the formatted layout.
                case 11: XtraPrinting.SimplePdf.Write(stream, Box.Lines); break;
                // The package holds one paragraph per line of plain text, with no styles or
                // character formatting. The macro and template formats (12, 13, 14) get the same
                // plain document. DevExpress writes the full formatting, and macros for the
                // macro-enabled formats.
                case 4: case 12: case 13: case 14: WriteDocx(stream, Box.Lines); break;
                case 100: Write(stream, NativeMarker + "\n" + Convert.ToBase64String(Encoding.UTF8.GetBytes(Box.Text)) + "\n" + Box.Rtf); break;
                // Every number with no case of its own is saved as RTF, including WordML,
                // OpenDocument, ePub, Doc and the FlatOpc formats. DevExpress writes each of these
                // in its own format.
                default: Write(stream, Box.Rtf); break;
            }
        });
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
        /// <summary>
        /// Both bodies are empty: nothing is printed and no preview window opens. DevExpress prints
        /// the document and shows a print preview.
        /// </summary>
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
    /// <summary>Shows the codes of all fields of a Snap document in place of their results.</summary>
    public class ShowAllFieldCodesCommand : RichEditCommand
    {
        public ShowAllFieldCodesCommand(XtraRichEdit.RichEditControl control) : base(control) { }
        public override void Execute() { if (Control is Snap.SnapControl s) s.ShowFieldCodes = true; }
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
        /// <summary>
        /// Both bodies are empty, so each edit reaches the box at once. DevExpress batches the
        /// edits made between the two calls and lays out the document once at EndUpdate.
        /// </summary>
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
        /// <summary>
        /// Every piece of text of the form {code} counts as a field, even braces typed as ordinary
        /// text, and nested braces are not matched. DevExpress marks fields with field characters
        /// that plain text cannot form.
        /// </summary>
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
        /// <summary>
        /// Both bodies are empty, so nothing is batched between the calls. DevExpress defers the
        /// list's update until EndUpdate.
        /// </summary>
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
        /// <summary>The fields shown by their results take the data sources' values again.</summary>
        public void EndUpdateDataSource() => (Owner as Snap.SnapControl)?.UpdateResults();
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
        public SnText CreateSnText(DocumentPosition position, string dataFieldName) { InsertText(position, "{SNTEXT " + dataFieldName + "}"); (Owner as Snap.SnapControl)?.UpdateResults(); return new SnText { DataFieldName = dataFieldName }; }
    }
}

namespace DevExpress.Snap
{
    /// <summary>
    /// The Snap editor: a rich edit control whose document holds data sources and Snap fields. A field is written
    /// {SNTEXT path} (the value at a data path: "source.member", or a member of the list's record inside a list) or
    /// {SNLIST path row-template} (the row template laid out once for each record of the list at the path; a path with
    /// spaces is quoted). Unless field codes are shown, the box shows each field's result for the data sources' current
    /// (first) record; the native format keeps the codes and the other formats (PDF among them) the results.
    /// </summary>
    public class SnapControl : XtraRichEdit.RichEditControl
    {
        /// <summary>A field in a text: where its code (or, shown, its result) stands, and the code between its braces.</summary>
        sealed class FieldAt { public int Start, Length; public string Code; }
        /// <summary>The fields shown by their results; null while the box shows the codes (the box is then the template).</summary>
        List<FieldAt> shown = new List<FieldAt>();
        string shownText = "";
        bool showFieldCodes;
        int caret;

        /// <summary>The right-click menu lists the fields of the data sources (lists as sub-menus of their records' fields); picking one inserts it at the caret.</summary>
        public SnapControl()
        {
            var menu = new ContextMenuStrip();
            menu.Opening += (s, e) =>
            {
                menu.Items.Clear();
                foreach (var source in Document.DataSources)
                {
                    var names = source.DataSource as Data.IDisplayNameProvider;
                    var item = new ToolStripMenuItem(names?.GetDataSourceDisplayName() ?? source.DataSourceName);
                    var list = source.DataSource is System.Data.DataTable dt ? dt.DefaultView : source.DataSource as IList;
                    if (list != null)
                        AddFields(item, ListBindingHelper.GetListItemProperties(list), names, new string[0], new List<string> { source.DataSourceName ?? "" });
                    menu.Items.Add(item);
                }
                e.Cancel = menu.Items.Count == 0;
            };
            Box.ContextMenuStrip = menu;
        }

        /// <summary>
        /// The fields of a record (a list's or an object's fields as a sub-menu): those the data source's display names hide
        /// (null) are left out. levels holds the data path of each list level down to this record.
        /// </summary>
        void AddFields(ToolStripMenuItem parent, PropertyDescriptorCollection fields, Data.IDisplayNameProvider names, string[] accessors, List<string> levels)
        {
            foreach (PropertyDescriptor p in fields)
            {
                var fieldAccessors = accessors.Concat(new[] { p.Name }).ToArray();
                var caption = names == null ? p.DisplayName : names.GetFieldDisplayName(fieldAccessors);
                if (caption == null) continue;
                var path = levels.Take(levels.Count - 1).Concat(new[] { levels.Last() + (levels.Last().Length > 0 ? "." : "") + p.Name }).ToList();
                var itemType = p.PropertyType == typeof(string) ? null : p.PropertyType.GetInterfaces().Concat(new[] { p.PropertyType })
                    .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
                if (itemType != null && fieldAccessors.Length < 6)
                {
                    var list = new ToolStripMenuItem(caption);
                    AddFields(list, TypeDescriptor.GetProperties(itemType), names, fieldAccessors, path.Concat(new[] { "" }).ToList());
                    parent.DropDownItems.Add(list);
                }
                else if (Type.GetTypeCode(p.PropertyType) == TypeCode.Object && p.PropertyType != typeof(object) && !p.PropertyType.IsValueType && fieldAccessors.Length < 6)
                {
                    var record = new ToolStripMenuItem(caption);
                    AddFields(record, TypeDescriptor.GetProperties(p.PropertyType), names, fieldAccessors, path);
                    if (record.DropDownItems.Count > 0) parent.DropDownItems.Add(record);
                    else parent.DropDownItems.Add(caption, null, (s, e) => InsertField(path));
                }
                else parent.DropDownItems.Add(caption, null, (s, e) => InsertField(path));
            }
        }

        static string Quote(string name) => Regex.IsMatch(name ?? "", @"[\s{}""]") ? "\"" + name.Replace("\"", "") + "\"" : name;
        static string Unquote(string path) { path = path.Trim(); return path.Length > 1 && path[0] == '"' && path[path.Length - 1] == '"' ? path.Substring(1, path.Length - 2) : path; }

        /// <summary>
        /// Inserts the field at the caret (a field of a list's record as a list with that field in its row template; inside
        /// that list's template when the caret stands in it), as a field dropped from Snap's data explorer is (DragDrop is raised).
        /// </summary>
        void InsertField(List<string> levels)
        {
            int at = Box.SelectionStart;
            var inList = shown == null ? TopFields(Box.Text).FirstOrDefault(f => f.Start < at && at < f.Start + f.Length && Unquote(ListParts(f.Code)?.Item1 ?? "\"\"") == levels[0]) : null;
            if (inList != null && levels.Count > 1) levels = levels.Skip(1).ToList();
            string code = "{SNTEXT " + Quote(levels.Last()) + "}";
            for (int i = levels.Count - 2; i >= 0; i--) code = "{SNLIST " + Quote(levels[i]) + " " + code + (i == levels.Count - 2 ? "\n" : "") + "}";
            var inResult = shown?.FirstOrDefault(f => f.Start < at && at < f.Start + f.Length);
            if (inResult != null) at = inResult.Start + inResult.Length;
            Document.InsertText(new DocumentPosition(at), code);
            UpdateResults();
            OnDragDrop(new DragEventArgs(new DataObject(DataFormats.Text, code), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        protected override Document CreateDocument() => new Core.API.SnapDocument(this);
        public new Core.API.SnapDocument Document => (Core.API.SnapDocument)base.Document;
        public bool ShowFieldCodes
        {
            get => showFieldCodes;
            set { if (showFieldCodes == value) return; showFieldCodes = value; Silently(value ? (Action)ShowCodes : ShowResults); }
        }
        public object DataSource { get => Document.DataSource; set => Document.DataSource = value; }

        /// <summary>Changes the box's text for the view, not for the user: no change events, the modified flag kept, the caret where it stood in the text.</summary>
        void Silently(Action change)
        {
            bool modified = Box.Modified;
            caret = Box.SelectionStart;
            Highlight(change);
            Box.Select(Math.Min(caret, Box.TextLength), 0);
            Box.Modified = modified;
        }

        /// <summary>Replaces a field's code or result; the caret moves with the text after it, or to the end of the field it stood in.</summary>
        void Replace(int start, int length, string text)
        {
            Box.Select(start, length);
            Box.SelectedText = text;
            if (caret >= start + length) caret += text.Length - length;
            else if (caret > start) caret = start + text.Length;
        }

        /// <summary>Puts each field's result in place of its code (the box holds the codes).</summary>
        void ShowResults()
        {
            shown = new List<FieldAt>();
            int shift = 0;
            foreach (var f in TopFields(Box.Text))
            {
                var result = Result(f.Code, null);
                Replace(f.Start + shift, f.Length, result);
                shown.Add(new FieldAt { Start = f.Start + shift, Length = result.Length, Code = f.Code });
                shift += result.Length - f.Length;
            }
            shownText = Box.Text;
        }

        /// <summary>Puts each field's code back in place of its result.</summary>
        void ShowCodes()
        {
            for (int i = shown.Count - 1; i >= 0; i--) Replace(shown[i].Start, shown[i].Length, "{" + shown[i].Code + "}");
            shown = null;
        }

        /// <summary>Lays the fields' results out again from the data (when field codes are not shown).</summary>
        internal void UpdateResults() { if (shown != null) Silently(() => { ShowCodes(); ShowResults(); }); }

        internal override void OnDocumentTextLoaded() { if (!showFieldCodes) Silently(ShowResults); }

        internal override void InView(bool fieldCodes, Action write)
        {
            if (fieldCodes == (shown == null)) { write(); return; }
            Silently(fieldCodes ? (Action)ShowCodes : ShowResults);
            try { write(); } finally { Silently(fieldCodes ? (Action)ShowResults : ShowCodes); }
        }

        /// <summary>
        /// Follows an edit of the results view: fields before it stay, fields after it move, fields it removed whole go,
        /// and a field it runs into takes it in (its result is laid out from the data again).
        /// </summary>
        internal override void OnBoxTextChanged()
        {
            if (shown == null) return;
            string now = Box.Text, was = shownText;
            int caret = Math.Min(Box.SelectionStart, now.Length), s = 0;
            while (s < Math.Min(now.Length - caret, was.Length) && now[now.Length - 1 - s] == was[was.Length - 1 - s]) s++;
            int p = 0;
            while (p < Math.Min(now.Length, was.Length) - s && now[p] == was[p]) p++;
            int removed = was.Length - s - p, added = now.Length - s - p, end = p + removed;
            foreach (var f in shown.ToList())
            {
                int fEnd = f.Start + f.Length;
                if (fEnd <= p) continue;
                if (f.Start >= end) { f.Start += added - removed; continue; }
                if (removed > 0 && f.Start >= p && fEnd <= end) { shown.Remove(f); continue; }
                int start = Math.Min(f.Start, p);
                f.Length = Math.Max(fEnd, end) + added - removed - start;
                f.Start = start;
            }
            shownText = now;
        }

        /// <summary>The Snap fields at the top of a text (a list's own fields are part of its code), with the code between the braces.</summary>
        static List<FieldAt> TopFields(string text)
        {
            var fields = new List<FieldAt>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] != '{') continue;
                int depth = 0, j = i;
                for (; j < text.Length; j++) if (text[j] == '{') depth++; else if (text[j] == '}' && --depth == 0) break;
                if (j == text.Length) continue;
                var code = text.Substring(i + 1, j - i - 1);
                if (!Regex.IsMatch(code, @"^\s*SN(TEXT|LIST)\b", RegexOptions.IgnoreCase)) continue;
                fields.Add(new FieldAt { Start = i, Length = j - i + 1, Code = code });
                i = j;
            }
            return fields;
        }

        /// <summary>A list's data path and row template.</summary>
        static Tuple<string, string> ListParts(string code)
        {
            var m = Regex.Match(code, "^\\s*SNLIST\\s+(\"[^\"]*\"|[^\\s{}]+)\\s?(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return m.Success ? Tuple.Create(m.Groups[1].Value, m.Groups[2].Value) : null;
        }

        /// <summary>A field's result for a record (null: the data sources' current records).</summary>
        string Result(string code, object record)
        {
            var list = ListParts(code);
            if (list == null) return Format(Value(Unquote(Regex.Replace(code, @"^\s*SNTEXT", "", RegexOptions.IgnoreCase)), record));
            var rows = new StringBuilder();
            foreach (var row in Records(Value(Unquote(list.Item1), record)))
            {
                int at = 0;
                foreach (var f in TopFields(list.Item2)) { rows.Append(list.Item2, at, f.Start - at).Append(Result(f.Code, row)); at = f.Start + f.Length; }
                rows.Append(list.Item2, at, list.Item2.Length - at);
            }
            return rows.ToString();
        }

        static string Format(object value) => Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture) ?? "";

        /// <summary>The value at a data path: a member of the list's record, else "source.member" of a data source's current record, else a member of DataSource's.</summary>
        object Value(string path, object record)
        {
            if (record != null && TryMember(record, path, out var value)) return value;
            foreach (var source in Document.DataSources.Where(d => d.DataSourceName != null).OrderByDescending(d => d.DataSourceName.Length))
            {
                if (path == source.DataSourceName) return source.DataSource;
                if (path.StartsWith(source.DataSourceName + ".") && TryMember(Records(source.DataSource).FirstOrDefault(), path.Substring(source.DataSourceName.Length + 1), out value)) return value;
            }
            return DataSource != null && TryMember(Records(DataSource).FirstOrDefault(), path, out value) ? value : null;
        }

        static bool TryMember(object item, string path, out object value)
        {
            value = null;
            if (item == null) return false;
            var members = TypeDescriptor.GetProperties(item);
            var member = members.Find(path, false);
            if (member != null) { value = member.GetValue(item); return true; }
            int dot = path.IndexOf('.');
            member = dot > 0 ? members.Find(path.Substring(0, dot), false) : null;
            return member != null && TryMember(Records(member.GetValue(item)).FirstOrDefault(), path.Substring(dot + 1), out value);
        }

        /// <summary>The records of a list (a table's rows); a single object is one record.</summary>
        static IEnumerable<object> Records(object source)
        {
            if (source == null || source is DBNull) return Enumerable.Empty<object>();
            if (source is System.Data.DataTable table) return table.DefaultView.Cast<object>();
            if (source is IEnumerable list && !(source is string)) return list.Cast<object>();
            return new[] { source };
        }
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
        /// <summary>
        /// Both bodies are empty, so nothing is suspended or laid out between the calls. DevExpress
        /// suspends the ribbon's layout from BeginInit and performs it at EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class RibbonBarItems : List<BarItem> { public void AddRange(BarItem[] items) => base.AddRange(items); }
}
