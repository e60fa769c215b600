/*
 * Dialog with an export tab and an import tab for system parameters, grouped under four tab keys:
 * "Geral", "Cliente", "Fornecedor" and "Medicoes". On export, the checked tabs, the chosen folder
 * and the chosen format build a file path. ParameterExportService then writes the current setting
 * values for those tabs' fields to that path. On import, a browsed or dropped file is read by
 * ParameterImportService and compared against the values returned by _getCurrentTabs, and the
 * result is shown in a grid. Confirming gathers the changes into ImportedValues and closes the
 * dialog with OK; the form never applies them itself, so the caller reads them afterwards.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Settings;
using Setting = ContractOne.DI.Settings.Setting;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Text.Json;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;
using EditTextButton = Obberel.UI.EditTextButton;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Settings;

/// <summary>
/// Formulário para exportar e importar parâmetros do sistema.
/// </summary>
public class ParameterTransferForm : Form, IFormLanguage
{
    /// <summary>
    /// Field names per tab key; it drives the count labels, the export button state and the fields
    /// passed to export.
    /// </summary>
    private readonly IDictionary<string, string[]> _fieldsByTab;
    /// <summary>
    /// Source of the current values the imported file is compared against; it is called again on
    /// every file load.
    /// </summary>
    private readonly Func<Dictionary<string, Dictionary<string, object>>> _getCurrentTabs;
    //Fields
    private System.ComponentModel.IContainer? components;

    private DevExpress.XtraTab.XtraTabControl tabTransfer;
    private DevExpress.XtraTab.XtraTabPage pageExport;
    private DevExpress.XtraTab.XtraTabPage pageImport;
    private GroupControl groupTabs;
    private CheckEdit chkGeneral;
    private CheckEdit chkCustomer;
    private CheckEdit chkSupplier;
    private CheckEdit chkMeasurement;
    private LabelControl lblGeneralCount;
    private LabelControl lblCustomerCount;
    private LabelControl lblSupplierCount;
    private LabelControl lblMeasurementCount;
    private EditTextButton txtExportPath;
    private LabelControl lblExportFormat;
    private ComboBoxEdit cboExportFormat;
    private TextEdit txtImportPath;
    private LabelControl lblExportDescription;
    private LabelControl lblSelection;
    private LabelControl lblExportPath;
    private LabelControl lblFileName;
    private LabelControl lblImportDescription;
    private LabelControl lblComparison;
    private LabelControl lblImportSummary;
    private Button btnSelectAll;
    private Button btnClearSelection;
    private Button btnExport;
    private Button btnBrowseFile;
    private Button btnImport;
    private Button btnClose;
    private DataGrid grdComparison;
    private GridView viewComparison;
    private GridColumn colTab;
    private GridColumn colParameter;
    private GridColumn colCurrent;
    private GridColumn colIncoming;
    private GridColumn colStatus;

    /// <summary>
    /// Rows from the last comparison, kept so ImportClick can pull the changes without re-reading
    /// the file.
    /// </summary>
    private List<ParameterComparison> _comparisons = new();

    /// <summary>
    /// Responsável por inicializar uma nova instância de <see cref="ParameterTransferForm"/>.
    /// </summary>
    public ParameterTransferForm()
        : this(new Dictionary<string, string[]>(), null)
    { }

    /// <summary>
    /// Valores confirmados na importação.
    /// </summary>
    public IReadOnlyDictionary<string, object> ImportedValues { get; private set; } = new Dictionary<string, object>();

    /// <summary>
    /// Responsável por inicializar uma nova instância de <see cref="ParameterTransferForm"/> com o modelo de abas.
    /// </summary>
    /// <param name="fieldsByTab">Parâmetros exportáveis por aba.</param>
    /// <param name="getCurrentTabs">Função usada para recarregar os valores exportáveis das abas visíveis na comparação.</param>
    public ParameterTransferForm(IDictionary<string, string[]> fieldsByTab,
        Func<Dictionary<string, Dictionary<string, object>>>? getCurrentTabs = null)
    {
        // The parameterless constructor passes an empty map, so no tab key is found and the export
        // button never becomes enabled.
        _fieldsByTab = fieldsByTab;
        // The default lambda reads Setting.GetSetting() each time it runs, so a comparison
        // reflects settings at load time, not at construction.
        _getCurrentTabs = getCurrentTabs
            ?? (() => ParameterExportService.GetTabValues(
                Setting.GetSetting(),
                _fieldsByTab,
                ParameterFieldMap.GetProperties()));

        // Controls must exist before SetAllText and the drop wiring touch them.
        this.InitializeComponent();
        this.SetAllText();
        // Only the import page and its descendants accept dropped files.
        ConfigureImportDrop(pageImport);
    }

    /// <inheritdoc/>
    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        // Recentres after the form is shown, after any size changes made since construction.
        CenterToScreen();
    }

    /// <inheritdoc/>
    public void SetAllText()
    {
        this.SetText();
        pageExport.SetText();
        pageImport.SetText();
        lblExportDescription.SetText();
        btnSelectAll.SetText();
        btnClearSelection.SetText();
        groupTabs.Text = LanguageExtension.i18n("Abas disponíveis");
        chkGeneral.Properties.Caption = LanguageExtension.i18n("Geral");
        chkCustomer.Properties.Caption = LanguageExtension.i18n("Cliente");
        chkSupplier.Properties.Caption = LanguageExtension.i18n("Fornecedor");
        chkMeasurement.Properties.Caption = LanguageExtension.i18n("Medições");
        lblExportPath.SetText();
        lblExportFormat.SetText();
        txtExportPath.SetToolTip();
        btnExport.SetText();
        lblImportDescription.SetText();
        btnBrowseFile.SetText();
        lblComparison.SetText();
        lblImportSummary.SetText();
        btnImport.SetText();
        btnClose.SetText();
        colTab.Caption = LanguageExtension.i18n("Aba");
        colParameter.Caption = LanguageExtension.i18n("Parâmetro");
        colCurrent.Caption = LanguageExtension.i18n("Valor atual");
        colIncoming.Caption = LanguageExtension.i18n("Valor do arquivo");
        colStatus.Caption = LanguageExtension.i18n("Situação");
        // Counts, file name and selection are recomputed here, which also sets the export button's
        // initial state: "Geral" starts checked but the path is empty, so it starts disabled.
        UpdateParameterCounts();
        UpdateFileName();
        UpdateSelection();
    }

    //Events
    private void UpdateParameterCounts()
    {
        lblGeneralCount.Text = GetParameterCountText("Geral");
        lblCustomerCount.Text = GetParameterCountText("Cliente");
        lblSupplierCount.Text = GetParameterCountText("Fornecedor");
        // The key is "Medicoes" without the accent, matching GetSelectedTabs, while the caption
        // shown is "Medições".
        lblMeasurementCount.Text = GetParameterCountText("Medicoes");
    }

    private string GetParameterCountText(string tabName)
    {
        // A tab key missing from the map counts as zero parameters instead of throwing.
        var fields = _fieldsByTab.TryGetValue(tabName, out var value) ? value : Array.Empty<string>();
        // Only fields accepted by ParameterTransferScope are counted, and each name once; for
        // example, ["A", "A", "B"] with both supported shows 2.
        var quantity = fields.Where(ParameterTransferScope.SupportsField).Distinct().Count();
        return LanguageExtension.i18n("{0} parâmetros", quantity);
    }

    private void UpdateSelection()
    {
        var selected = GetSelectedTabs().ToArray();
        lblSelection.Text = LanguageExtension.i18n("{0} aba(s) selecionada(s)", selected.Length);
        // Export needs at least one checked tab, every checked tab known to _fieldsByTab, and a
        // non-blank folder; the folder's existence is not checked here.
        btnExport.Enabled = selected.Length > 0
            && selected.All(tab => _fieldsByTab.ContainsKey(tab))
            && !string.IsNullOrWhiteSpace(txtExportPath.Text);
    }

    /// <summary>
    /// The combo holds "JSON" and "XML"; a case-insensitive match on "Xml" picks XML, and any other
    /// text, including empty, falls back to JSON.
    /// </summary>
    private ParameterExportFormat SelectedFormat =>
        string.Equals(cboExportFormat.Text, nameof(ParameterExportFormat.Xml), StringComparison.OrdinalIgnoreCase)
            ? ParameterExportFormat.Xml
            : ParameterExportFormat.Json;

    /// <summary>
    /// The format reaches the export only through this extension; for example, choosing "XML"
    /// yields a name ending in ".xml".
    /// </summary>
    private string ExportFileName =>
        $"ContractPlus_Parametros_{DateTime.Today:yyyyMMdd}.{SelectedFormat.ToString().ToLowerInvariant()}";

    private void UpdateFileName()
    {
        lblFileName.Text = LanguageExtension.i18n("Arquivo: {0}", ExportFileName);
    }

    private void ExportFormatChanged(object sender, EventArgs e)
    {
        UpdateFileName();
    }

    /// <summary>
    /// Yields the internal tab keys in fixed order for the checked boxes; these keys index
    /// _fieldsByTab.
    /// </summary>
    private IEnumerable<string> GetSelectedTabs()
    {
        if (chkGeneral.Checked) yield return "Geral";
        if (chkCustomer.Checked) yield return "Cliente";
        if (chkSupplier.Checked) yield return "Fornecedor";
        if (chkMeasurement.Checked) yield return "Medicoes";
    }

    private void ExportClick(object sender, EventArgs e)
    {
        try
        {
            var selected = GetSelectedTabs().ToArray();
            // Validation runs before the path is combined, so a bad selection or folder ends in
            // the error dialog and nothing is written.
            ParameterExportService.ValidateExport(selected, txtExportPath.Text);
            var filePath = Path.Combine(txtExportPath.Text, ExportFileName);
            // Declining to overwrite an existing file ends the export silently, without any
            // message.
            if (File.Exists(filePath) && !FormHelper.UserConfirm(this, LanguageExtension.i18n("O arquivo já existe. Deseja substituí-lo?")))
                return;
            // Narrows the field map to the checked tabs only; each key is already known, because
            // the button requires it.
            var tabFields = selected.ToDictionary(tab => tab, tab => _fieldsByTab[tab]);
            ParameterExportService.Export(Setting.GetSetting(), tabFields, filePath, ParameterFieldMap.GetProperties());
            ShowSucessfullMessage(LanguageExtension.i18n("Parâmetros exportados para: {0}", filePath));
        }
        catch (Exception ex)
        {
            // Any failure from validation, confirmation or writing is shown as an error and the
            // dialog stays open.
            ShowMessageError(ex, false);
        }
    }

    private void SelectionChanged(object sender, EventArgs e) => UpdateSelection();

    private void SelectAllClick(object sender, EventArgs e) => SetSelection(true);

    private void ClearSelectionClick(object sender, EventArgs e) => SetSelection(false);

    private void SetSelection(bool selected)
    {
        foreach (var checkbox in new[] { chkGeneral, chkCustomer, chkSupplier, chkMeasurement })
        {
            // Each change raises CheckedChanged, so UpdateSelection runs once per box whose state
            // actually changes.
            checkbox.Checked = selected;
        }
    }

    private void BrowseFolderClick(object sender, EventArgs e)
    {
        // Starts browsing from the typed folder; a cancelled dialog leaves the path unchanged.
        using var folderBrowser = new FolderBrowserDialog
        {
            Description = LanguageExtension.i18n("Selecione a pasta para salvar os parâmetros"),
            SelectedPath = txtExportPath.Text
        };
        // Setting the text raises EditValueChanged, which re-evaluates the export button.
        if (folderBrowser.ShowDialog(this) == DialogResult.OK) txtExportPath.Text = folderBrowser.SelectedPath;
    }

    private void BrowseFileClick(object sender, EventArgs e)
    {
        using var fileDialog = new OpenFileDialog
        {
            Title = LanguageExtension.i18n("Selecionar arquivo de parâmetros"),
            Filter = LanguageExtension.i18n("Arquivo de parâmetros (*.json;*.xml)|*.json;*.xml"),
            CheckFileExists = true,
            Multiselect = false
        };
        // CheckFileExists makes the dialog reject missing files before LoadComparison sees them.
        if (fileDialog.ShowDialog(this) == DialogResult.OK) LoadComparison(fileDialog.FileName);
    }

    /// <summary>
    /// Recurses into child controls, so a drop on the grid, labels or buttons also reaches the
    /// import handlers.
    /// </summary>
    private void ConfigureImportDrop(Control control)
    {
        control.AllowDrop = true;
        control.DragEnter += ImportDragEnter;
        control.DragDrop += ImportDragDrop;
        foreach (Control child in control.Controls) ConfigureImportDrop(child);
    }

    /// <summary>
    /// Passes the dropped path array, or null when absent, to the import service, which picks the
    /// usable file or returns null.
    /// </summary>
    private static string? GetDroppedFile(IDataObject? data) =>
        ParameterImportService.GetDropFilePath(data?.GetData(DataFormats.FileDrop) as string[]);

    private void ImportDragEnter(object sender, DragEventArgs e)
    {
        // The copy effect is offered only when the source allows copying and yields a usable file;
        // otherwise the cursor shows no-drop.
        var canDrop = (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy;
        e.Effect = canDrop && GetDroppedFile(e.Data) != null ? DragDropEffects.Copy : DragDropEffects.None;
    }

    private void ImportDragDrop(object sender, DragEventArgs e)
    {
        var filePath = GetDroppedFile(e.Data);
        // Both checks are repeated on drop because DragEnter's decision is not carried over.
        if (filePath != null && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            LoadComparison(filePath);
    }

    private void LoadComparison(string filePath)
    {
        // Clearing first means a failed read leaves an empty grid and a disabled import button,
        // not the previous file's rows.
        ResetComparison();
        try
        {
            var imported = ParameterImportService.Read(filePath);
            // Current values are fetched after the file is read, so an unreadable file skips this
            // call.
            var current = _getCurrentTabs.Invoke();
            ShowComparison(imported, current, filePath);
        }
        catch (Exception ex)
        {
            // Read or compare errors are shown without closing the dialog.
            ShowMessageError(ex, false);
        }
    }

    private void ResetComparison()
    {
        // Emptying the stored rows keeps ImportClick from using a previous file's comparison.
        _comparisons.Clear();
        btnImport.Enabled = false;
        grdComparison.DataSource = null;
        txtImportPath.Text = string.Empty;
        lblImportSummary.Text = LanguageExtension.i18n("Nenhum parâmetro carregado.");
    }

    private void ShowComparison(Dictionary<string, Dictionary<string, JsonElement>> importedTabs,
        Dictionary<string, Dictionary<string, object>> currentTabs, string sourceName)
    {
        var descriptions = ParameterFieldMap.GetDescriptions();
        // Field descriptions and types from ParameterFieldMap let the service label rows and
        // interpret the raw JSON elements against current values.
        var comparisons = ParameterImportService.Compare(importedTabs, currentTabs, descriptions, ParameterFieldMap.GetTypes());
        _comparisons = comparisons;
        // Import is enabled only when at least one row can be applied; rows with only warnings or
        // no differences don't enable it.
        btnImport.Enabled = comparisons.Any(comparison => comparison.CanApply);
        grdComparison.DataSource = comparisons;
        txtImportPath.Text = sourceName;
        // The summary shows the total rows, the rows that differ and the rows with warnings,
        // counted separately, so a row may count in both.
        lblImportSummary.Text = LanguageExtension.i18n("{0} parâmetros; {1} diferenças; {2} avisos.",
            comparisons.Count, comparisons.Count(comparison => comparison.IsDifferent),
            comparisons.Count(comparison => comparison.HasWarning));
    }

    private void ImportClick(object sender, EventArgs e)
    {
        // If no changes come back, the form stays open with no result set and ImportedValues is
        // left empty.
        ImportedValues = ParameterImportService.GetChanges(_comparisons);
        if (ImportedValues.Count == 0) return;
        // Setting OK before Close lets the caller tell a confirmed import from closing via
        // btnClose, which carries Cancel.
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// btnClose also has DialogResult Cancel and is the CancelButton, so Escape closes the dialog
    /// too.
    /// </summary>
    private void CloseClick(object sender, EventArgs e) => Close();

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        // Releases designer-owned components only on explicit disposal, not during finalization.
        if (disposing) components?.Dispose();
        base.Dispose(disposing);
    }

    #region Designer
    /// <summary>
    /// Initializes and assembles all view components on the form.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        tabTransfer = new DevExpress.XtraTab.XtraTabControl();
        pageExport = new DevExpress.XtraTab.XtraTabPage();
        pageImport = new DevExpress.XtraTab.XtraTabPage();
        lblExportDescription = new LabelControl();
        btnSelectAll = new Button();
        btnClearSelection = new Button();
        groupTabs = new GroupControl();
        chkGeneral = new CheckEdit();
        chkCustomer = new CheckEdit();
        chkSupplier = new CheckEdit();
        chkMeasurement = new CheckEdit();
        lblGeneralCount = new LabelControl();
        lblCustomerCount = new LabelControl();
        lblSupplierCount = new LabelControl();
        lblMeasurementCount = new LabelControl();
        lblSelection = new LabelControl();
        lblExportPath = new LabelControl();
        txtExportPath = new EditTextButton();
        lblFileName = new LabelControl();
        btnExport = new Button();
        lblExportFormat = new LabelControl();
        cboExportFormat = new ComboBoxEdit();
        lblImportDescription = new LabelControl();
        txtImportPath = new TextEdit();
        btnBrowseFile = new Button();
        lblComparison = new LabelControl();
        grdComparison = new DataGrid();
        viewComparison = new GridView();
        colTab = new GridColumn();
        colParameter = new GridColumn();
        colCurrent = new GridColumn();
        colIncoming = new GridColumn();
        colStatus = new GridColumn();
        lblImportSummary = new LabelControl();
        btnImport = new Button();
        btnClose = new Button();
        ((System.ComponentModel.ISupportInitialize)tabTransfer).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupTabs).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkGeneral.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkCustomer.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkSupplier.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkMeasurement.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtExportPath.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cboExportFormat.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtImportPath.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grdComparison).BeginInit();
        ((System.ComponentModel.ISupportInitialize)viewComparison).BeginInit();
        SuspendLayout();
        tabTransfer.SuspendLayout();
        pageExport.SuspendLayout();
        pageImport.SuspendLayout();
        groupTabs.SuspendLayout();
        // 
        // tabTransfer
        // 
        tabTransfer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tabTransfer.Location = new System.Drawing.Point(12, 12);
        tabTransfer.Name = nameof(tabTransfer);
        tabTransfer.Size = new System.Drawing.Size(636, 408);
        tabTransfer.TabIndex = 0;
        tabTransfer.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { pageExport, pageImport });
        tabTransfer.SelectedTabPage = pageExport;
        // 
        // pageExport
        // 
        pageExport.Name = nameof(pageExport);
        pageExport.Size = new System.Drawing.Size(634, 380);
        pageExport.Text = "Exportar";
        // 
        // pageImport
        // 
        pageImport.Name = nameof(pageImport);
        pageImport.Size = new System.Drawing.Size(634, 380);
        pageImport.Text = "Importar";
        // 
        // lblExportDescription
        // 
        lblExportDescription.Location = new System.Drawing.Point(12, 14);
        lblExportDescription.Text = "Selecione as abas dos parâmetros que deseja exportar.";
        // 
        // btnSelectAll
        // 
        btnSelectAll.Location = new System.Drawing.Point(12, 42);
        btnSelectAll.Size = new System.Drawing.Size(100, 23);
        btnSelectAll.TabIndex = 0;
        btnSelectAll.Text = "Marcar todas";
        btnSelectAll.Click += SelectAllClick;
        // 
        // btnClearSelection
        // 
        btnClearSelection.Location = new System.Drawing.Point(118, 42);
        btnClearSelection.Size = new System.Drawing.Size(110, 23);
        btnClearSelection.TabIndex = 1;
        btnClearSelection.Text = "Desmarcar todas";
        btnClearSelection.Click += ClearSelectionClick;
        // 
        // groupTabs
        // 
        groupTabs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        groupTabs.Controls.AddRange(new Control[] { chkGeneral, chkCustomer, chkSupplier, chkMeasurement, lblGeneralCount, lblCustomerCount, lblSupplierCount, lblMeasurementCount });
        groupTabs.Location = new System.Drawing.Point(12, 76);
        groupTabs.Size = new System.Drawing.Size(606, 135);
        groupTabs.Text = "Abas disponíveis";
        groupTabs.TabIndex = 2;
        // 
        // chkGeneral
        // 
        chkGeneral.Checked = true;
        chkGeneral.Location = new System.Drawing.Point(12, 28);
        chkGeneral.Properties.Caption = "Geral";
        chkGeneral.CheckedChanged += SelectionChanged;
        chkGeneral.TabIndex = 0;
        // 
        // chkCustomer
        // 
        chkCustomer.Location = new System.Drawing.Point(12, 53);
        chkCustomer.Properties.Caption = "Cliente";
        chkCustomer.CheckedChanged += SelectionChanged;
        chkCustomer.TabIndex = 1;
        // 
        // chkSupplier
        // 
        chkSupplier.Location = new System.Drawing.Point(12, 78);
        chkSupplier.Properties.Caption = "Fornecedor";
        chkSupplier.CheckedChanged += SelectionChanged;
        chkSupplier.TabIndex = 2;
        // 
        // chkMeasurement
        // 
        chkMeasurement.Location = new System.Drawing.Point(12, 103);
        chkMeasurement.Properties.Caption = "Medições";
        chkMeasurement.CheckedChanged += SelectionChanged;
        chkMeasurement.TabIndex = 3;
        // 
        // lblGeneralCount
        // 
        lblGeneralCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        lblGeneralCount.AutoSizeMode = LabelAutoSizeMode.None;
        lblGeneralCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lblGeneralCount.Appearance.Options.UseTextOptions = true;
        lblGeneralCount.Location = new System.Drawing.Point(414, 28);
        lblGeneralCount.Size = new System.Drawing.Size(180, 20);
        // 
        // lblCustomerCount
        // 
        lblCustomerCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        lblCustomerCount.AutoSizeMode = LabelAutoSizeMode.None;
        lblCustomerCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lblCustomerCount.Appearance.Options.UseTextOptions = true;
        lblCustomerCount.Location = new System.Drawing.Point(414, 53);
        lblCustomerCount.Size = new System.Drawing.Size(180, 20);
        // 
        // lblSupplierCount
        // 
        lblSupplierCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        lblSupplierCount.AutoSizeMode = LabelAutoSizeMode.None;
        lblSupplierCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lblSupplierCount.Appearance.Options.UseTextOptions = true;
        lblSupplierCount.Location = new System.Drawing.Point(414, 78);
        lblSupplierCount.Size = new System.Drawing.Size(180, 20);
        // 
        // lblMeasurementCount
        // 
        lblMeasurementCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        lblMeasurementCount.AutoSizeMode = LabelAutoSizeMode.None;
        lblMeasurementCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lblMeasurementCount.Appearance.Options.UseTextOptions = true;
        lblMeasurementCount.Location = new System.Drawing.Point(414, 103);
        lblMeasurementCount.Size = new System.Drawing.Size(180, 20);
        // 
        // lblSelection
        // 
        lblSelection.Location = new System.Drawing.Point(12, 221);
        // 
        // lblExportFormat
        // 
        lblExportFormat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        lblExportFormat.Location = new System.Drawing.Point(360, 221);
        lblExportFormat.Text = "Formato";
        // 
        // cboExportFormat
        // 
        cboExportFormat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        cboExportFormat.Location = new System.Drawing.Point(470, 218);
        cboExportFormat.Name = "cboExportFormat";
        cboExportFormat.Properties.Items.AddRange(new object[] { "JSON", "XML" });
        cboExportFormat.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        cboExportFormat.Size = new System.Drawing.Size(148, 20);
        cboExportFormat.SelectedItem = "JSON";
        cboExportFormat.SelectedIndexChanged += ExportFormatChanged;
        cboExportFormat.TabIndex = 3;
        // 
        // lblExportPath
        // 
        lblExportPath.Location = new System.Drawing.Point(12, 253);
        lblExportPath.Text = "Salvar em (obrigatório)";
        // 
        // txtExportPath
        // 
        txtExportPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtExportPath.Location = new System.Drawing.Point(12, 274);
        txtExportPath.Name = nameof(txtExportPath);
        txtExportPath.Properties.Buttons.Clear();
        txtExportPath.Properties.Buttons.AddRange(new EditorButton(ButtonPredefines.Ellipsis));
        txtExportPath.Size = new System.Drawing.Size(606, 20);
        txtExportPath.TabIndex = 4;
        txtExportPath.ButtonClick += BrowseFolderClick;
        txtExportPath.ToolTip = "Procurar...";
        txtExportPath.EditValueChanged += SelectionChanged;
        // 
        // lblFileName
        // 
        lblFileName.Location = new System.Drawing.Point(12, 306);
        lblFileName.Text = "Arquivo: ContractPlus_Parametros_aaaammdd.json";
        // 
        // btnExport
        // 
        btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnExport.Enabled = false;
        btnExport.Location = new System.Drawing.Point(488, 339);
        btnExport.Size = new System.Drawing.Size(130, 23);
        btnExport.Text = "Exportar parâmetros";
        btnExport.Click += ExportClick;
        btnExport.TabIndex = 5;
        pageExport.Controls.AddRange(new Control[] { lblExportDescription, btnSelectAll, btnClearSelection, groupTabs, lblSelection, lblExportFormat, cboExportFormat, lblExportPath, txtExportPath, lblFileName, btnExport });
        // 
        // lblImportDescription
        // 
        lblImportDescription.Location = new System.Drawing.Point(12, 14);
        lblImportDescription.Text = "Arraste um arquivo JSON ou XML para esta aba ou use Procurar Arquivo.";
        // 
        // txtImportPath
        // 
        txtImportPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtImportPath.Location = new System.Drawing.Point(12, 43);
        txtImportPath.Properties.ReadOnly = true;
        txtImportPath.Size = new System.Drawing.Size(470, 20);
        txtImportPath.TabIndex = 0;
        // 
        // btnBrowseFile
        // 
        btnBrowseFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnBrowseFile.Location = new System.Drawing.Point(488, 42);
        btnBrowseFile.Size = new System.Drawing.Size(130, 23);
        btnBrowseFile.Text = "Procurar Arquivo...";
        btnBrowseFile.TabIndex = 1;
        btnBrowseFile.Click += BrowseFileClick;
        // 
        // lblComparison
        // 
        lblComparison.Location = new System.Drawing.Point(12, 85);
        lblComparison.Text = "Confira os valores antes de confirmar a importação";
        // 
        // grdComparison
        // 
        grdComparison.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        grdComparison.Location = new System.Drawing.Point(12, 108);
        grdComparison.MainView = viewComparison;
        grdComparison.Size = new System.Drawing.Size(606, 211);
        grdComparison.TabIndex = 2;
        grdComparison.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewComparison });
        // 
        // viewComparison
        // 
        viewComparison.Columns.AddRange(new GridColumn[] { colTab, colParameter, colCurrent, colIncoming, colStatus });
        viewComparison.GridControl = grdComparison;
        viewComparison.OptionsBehavior.Editable = false;
        viewComparison.OptionsView.ShowGroupPanel = false;
        viewComparison.OptionsView.ShowIndicator = false;
        // 
        // colTab
        // 
        colTab.Caption = "Aba";
        colTab.FieldName = "Tab";
        colTab.Visible = true;
        colTab.VisibleIndex = 0;
        colTab.Width = 85;
        // 
        // colParameter
        // 
        colParameter.Caption = "Parâmetro";
        colParameter.FieldName = "Parameter";
        colParameter.Visible = true;
        colParameter.VisibleIndex = 1;
        colParameter.Width = 275;
        // 
        // colCurrent
        // 
        colCurrent.Caption = "Valor atual";
        colCurrent.FieldName = "CurrentValue";
        colCurrent.Visible = true;
        colCurrent.VisibleIndex = 2;
        // 
        // colIncoming
        // 
        colIncoming.Caption = "Valor do arquivo";
        colIncoming.FieldName = "IncomingValue";
        colIncoming.Visible = true;
        colIncoming.VisibleIndex = 3;
        // 
        // colStatus
        // 
        colStatus.Caption = "Situação";
        colStatus.FieldName = "Status";
        colStatus.Visible = true;
        colStatus.VisibleIndex = 4;
        // 
        // lblImportSummary
        // 
        lblImportSummary.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblImportSummary.Location = new System.Drawing.Point(12, 344);
        lblImportSummary.Text = "Nenhum parâmetro carregado.";
        // 
        // btnImport
        // 
        btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnImport.Enabled = false;
        btnImport.Location = new System.Drawing.Point(468, 339);
        btnImport.Size = new System.Drawing.Size(150, 23);
        btnImport.Text = "Confirmar importação";
        btnImport.Click += ImportClick;
        btnImport.TabIndex = 3;
        pageImport.Controls.AddRange(new Control[] { lblImportDescription, txtImportPath, btnBrowseFile, lblComparison, grdComparison, lblImportSummary, btnImport });
        // 
        // btnClose
        // 
        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnClose.DialogResult = DialogResult.Cancel;
        btnClose.Location = new System.Drawing.Point(12, 431);
        btnClose.Size = new System.Drawing.Size(75, 23);
        btnClose.Text = "Fechar";
        btnClose.Click += CloseClick;
        btnClose.TabIndex = 1;
        // 
        // Form
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(660, 466);
        CancelButton = btnClose;
        Controls.AddRange(new Control[] { tabTransfer, btnClose });
        IconOptions.ShowIcon = false;
        MinimumSize = new System.Drawing.Size(676, 505);
        Name = "ParameterTransferForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Exportar/Importar parâmetros";
        ((System.ComponentModel.ISupportInitialize)tabTransfer).EndInit();
        ((System.ComponentModel.ISupportInitialize)groupTabs).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkGeneral.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkCustomer.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkSupplier.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkMeasurement.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtExportPath.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cboExportFormat.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtImportPath.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)grdComparison).EndInit();
        ((System.ComponentModel.ISupportInitialize)viewComparison).EndInit();
        groupTabs.ResumeLayout(false);
        pageExport.ResumeLayout(false);
        pageExport.PerformLayout();
        pageImport.ResumeLayout(false);
        pageImport.PerformLayout();
        tabTransfer.ResumeLayout(false);
        ResumeLayout(false);
    }
    #endregion
}
