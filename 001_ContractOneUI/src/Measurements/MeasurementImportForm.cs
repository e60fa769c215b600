/*
 * Reads an XML file picked by the user, turns it into measurement import rows through the injected
 * import service, and creates measurements from the rows the user keeps checked; a second tab
 * lists earlier imports and the history of each line. ReadFile fills both the XML grid and the
 * pending import record (file bytes, name, extension and user), and CreateMeasurements consumes
 * that record together with the checked rows, so a read must come before a create. Rows flagged
 * with an error are kept out of the selection by the SelectionChanged, mouse and select-all
 * handlers working together. Import lines in error status can have Quantity and Value edited and
 * be reprocessed from a context menu. The service's start, progress and end events drive a
 * DevExpress splash wait form, and CloseWaitForm also resets the cursor.
 */
namespace ContractOne.UI.Measurements;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Helpers.XmlHelpers;
using DevExpress.Data;
using DevExpress.DataAccess.UI.Native;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DependencyInjection;
using ContractOne.DI.Budget;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Historics;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Extensions;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors.Repository;
using ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;
using ContractOne.UI.Properties;
using System.Globalization;
using ContractOne.DI.Archives;
using ContractOne.DI.Archives.Repositories;
using ContractOne.Infra.Linq2Db;
using Form = Obberel.UI.Form;
using Button = Obberel.UI.Button;
using GroupBox = Obberel.UI.GroupBox;
using ComboBox = Obberel.UI.ComboBox;
using TabControl = Obberel.UI.TabControl;
using DataGrid = Obberel.UI.DataGrid;

/// <summary>
/// Each event handler wraps its work in try/catch and reports failures through the base form's
/// error message, so no exception escapes to the message loop.
/// </summary>
public class MeasurementImportForm : Form, IFormLanguage
{
    /// <summary>
    /// Used only to load the stored file of an import line when the user asks to view it.
    /// </summary>
    private readonly IArchiveRepository _archiveRepository;
    /// <summary>
    /// Does the parsing, measurement creation, listing, reprocessing and history lookups; its
    /// progress events are subscribed in SetEvents.
    /// </summary>
    private readonly IMeasurementImportService _measurementImportService;
    /// <summary>
    /// Kept as a field so ContextMenuStrip_Opening can enable it only when the focused row is a
    /// data row in error status.
    /// </summary>
    private ToolStripMenuItem _mnuGenerateMsr { get; set; }
    /// <summary>
    /// Recomputed by KeepSelection on every mouse down and up; true only when the press lands on
    /// the checkbox selector column header, which tells the SelectionChanged handler that a
    /// select-all happened and every error row must be unselected.
    /// </summary>
    private bool inSelectorColumnHeader;
    /// <summary>
    /// Built by FillMeasurementImport after each successful read and set to null once
    /// CreateMeasurements hands it to the service, at which point the XML grid is also emptied, so
    /// a new read is needed before creating again.
    /// </summary>
    private MeasurementImport _measurementImport { get; set; }
    /// <summary>
    /// Always assigned together with the XML grid's DataSource, so it holds the same list the grid
    /// shows.
    /// </summary>
    private List<MeasurementImportXmlViewModel> _measurementImportXmlViewModelList { get; set; }

    #region Must be auto generated

    private System.ComponentModel.IContainer components = null;
    private TabControl tabControl1;
    private DevExpress.XtraTab.XtraTabPage tabPageFile;
    private SpliContainer spliContainer2;
    private GroupBox groupBox1;
    private Button btnCreateMeasurements;
    private Button btnReadFile;
    private StaticText lbFile;
    private EditTextButton txtFile;
    private EditTextButton txtBtnItemName;
    private EditText txtItemCode;
    private StaticText lbItemCode;
    private DataGrid gridMsrImportXmlVm;
    private DevExpress.XtraGrid.Views.Grid.GridView viewMsrImportXmlVm;
    private DevExpress.XtraTab.XtraTabPage tabPageMsrImport;
    private Button cmdOk;
    private SpliContainer spliContainer1;
    private GroupBox groupBox2;
    private DataGrid gridMsrImportVm;
    private DevExpress.XtraGrid.Views.Grid.GridView viewMsrImportVm;
    private StaticText lbFilterDateAdd;
    private EditDateTime txtStartDate;
    private EditDateTime txtEndDate;
    private StaticText lblEndDate;
    private SpliContainer spliContainer4;
    private GroupBox groupBox3;
    private DataGrid gridHist;
    private DevExpress.XtraGrid.Views.Grid.GridView viewHist;
    private Button btnListImports;
    private Button btnClearDates;
    private LinkLabel linkLabelXml;
    private StaticText lbStatus;
    private ComboBox cboStatus;
    #endregion

    /// <summary>
    /// InitializeComponent must run first because every later call formats or wires controls it
    /// creates; SetEvents comes last because it attaches to the import grid's context menu strip
    /// and the Opening handler uses _mnuGenerateMsr, which the menu-building call creates.
    /// </summary>
    public MeasurementImportForm()
    {
        InitializeComponent();

        // The company database name is only used to build the item chooser query in FormatItems.
        var companyDb = Program.GetCompanyDb();
        // Handed to FormatGridImportViewModel, which registers the MeasurementId column with it.
        var buttonHelper = new Helpers.LinkedButtonHelper();
        _archiveRepository = AppContractOneKernel.Resolve<IArchiveRepository>(this);
        _measurementImportService = AppContractOneKernel.Resolve<IMeasurementImportService>(this);
        _measurementImportXmlViewModelList = new List<MeasurementImportXmlViewModel>();

        // Start and end boxes default to the first and last day of the current month; the clear
        // button reapplies the same values.
        FillDateParamsDefault();
        FormatStatus();
        FormatItems(companyDb);
        FormatGridXmlViewModel();
        FormatGridImportViewModel(buttonHelper);
        FormatGridMsrImportLineHist();
        viewMsrImportVm.CustomColumnDisplayText += ViewMsrImportVm_CustomColumnDisplayText;
        SetAllText();
        CreateContextMenuOnImportXmlViewModel();
        CreateContextMenuOnImportViewModel();
        SetEvents();
    }

    /// <summary>
    /// Only the status description column is changed: its text is passed through i18n so the stored
    /// status reads in the current language; every other column keeps its default text.
    /// </summary>
    private void ViewMsrImportVm_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        if (e.Column.FieldName == MeasurementImportViewModel.FieldsName.StatusDesc)
            e.DisplayText = (e.Value as string).i18n();
    }

    /// <summary>
    /// Wires the runtime handlers; button clicks are wired in InitializeComponent instead.
    /// </summary>
    private void SetEvents()
    {
        // The service's start, progress and end events show, update and close the wait form while
        // it works.
        SetEventsFromService(_measurementImportService);

        linkLabelXml.LinkClicked += LinkLabelXml_LinkClicked;
        txtFile.Click += TxtFile_Click;
        viewMsrImportVm.FocusedRowChanged += ViewMsrImportVm_FocusedRowChanged;
        viewMsrImportVm.ShowingEditor += ViewMsrImportVm_ShowingEditor;
        viewMsrImportVm.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;

        // Both mouse down and mouse up run KeepSelection, so the header flag and the selection
        // snapshot are refreshed on each press and release.
        viewMsrImportXmlVm.MouseDown += gridView1_MouseDown;
        viewMsrImportXmlVm.MouseUp += gridView1_MouseUp;
        viewMsrImportXmlVm.SelectionChanged += ViewMsrImportXmlVm_SelectionChanged;
    }
    
    /// <summary>
    /// Two paths: after a click on the selector header every error row is unselected in bulk;
    /// otherwise only the focused row is checked, and if it has an error and has just become
    /// selected it is unselected again, so error rows can never stay checked.
    /// </summary>
    private void ViewMsrImportXmlVm_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        try
        {
            if (inSelectorColumnHeader)
            {
                SetSelectionRows();
                return;
            }

            // No row model means nothing to correct, so the handler stops without touching the
            // selection.
            var viewModel = viewMsrImportXmlVm.GetSelected<MeasurementImportXmlViewModel>();
            if (viewModel == null) return;

            // Detached while unselecting, because UnselectRow raises SelectionChanged itself and
            // would re-enter this handler; it is reattached right after.
            viewMsrImportXmlVm.SelectionChanged -= ViewMsrImportXmlVm_SelectionChanged;

            if (viewModel.HasError && viewMsrImportXmlVm.IsRowSelected(viewMsrImportXmlVm.FocusedRowHandle))
                viewMsrImportXmlVm.UnselectRow(viewMsrImportXmlVm.FocusedRowHandle);

            viewMsrImportXmlVm.SelectionChanged += ViewMsrImportXmlVm_SelectionChanged;
        }
        catch (System.Exception ex)
        {
            base.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// Walks the XML grid's list and unselects each error row, turning its list position into a row
    /// handle with GetRowHandle; if the DataSource is not a list of these models, as before any
    /// file is read, it does nothing.
    /// </summary>
    private void SetSelectionRows()
    {
        var viewModels = viewMsrImportXmlVm.DataSource as List<MeasurementImportXmlViewModel>;
        if (viewModels == null) return;

        // Detached for the whole loop so each UnselectRow does not call back into the
        // SelectionChanged handler.
        viewMsrImportXmlVm.SelectionChanged -= ViewMsrImportXmlVm_SelectionChanged;

        foreach (var viewModel in viewModels)
        {
            var rowIndex = viewModels.IndexOf(viewModel);

            if (viewModel.HasError)
                viewMsrImportXmlVm.UnselectRow(viewMsrImportXmlVm.GetRowHandle(rowIndex));
        }

        viewMsrImportXmlVm.SelectionChanged += ViewMsrImportXmlVm_SelectionChanged;
    }

    /// <summary>
    /// In checkbox-select mode a click on an ordinary cell can change the selection; this snapshots
    /// the selected rows and the clicked row's state, then restores them once the grid's own
    /// handling is done. Example: rows 0 and 2 checked, click a cell of row 1; if the grid leaves
    /// only row 1 selected, the deferred action reselects 0 and 2 and unselects 1, so the
    /// checkboxes end as before.
    /// </summary>
    private void KeepSelection(MouseEventArgs e, GridView view)
    {
        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = view.CalcHitInfo(e.Location);
        // Reset on every press so a previous header click does not leak into a later selection
        // change.
        inSelectorColumnHeader = false;

        if (hi.InColumn && !hi.InRow)
        {
            // DX$CheckboxSelectorColumn is the field name DevExpress gives the built-in checkbox
            // selector column.
            inSelectorColumnHeader = hi.Column.FieldName == "DX$CheckboxSelectorColumn";
        }

        if (hi.InRow)
        {
            // The column may be null on a row hit outside any data column, hence the
            // null-conditional; clicks on the checkbox column itself are left to the grid.
            var isSelectedColumn = "DX$CheckboxSelectorColumn".Equals(hi.Column?.FieldName);

            if (!isSelectedColumn)
            {
                int[] selRows = view.GetSelectedRows();
                bool selected = view.IsRowSelected(hi.RowHandle);

                // Re-apply the selection after the default selection mechanism takes place.
                // Storing the action as a delegate and invoking it via the BeginInvoke method
                // ensures that the default selection mechanism is executed before it is run.
                BeginInvoke(new Action(() =>
                {
                    for (int i = 0; i < selRows.Length; i++)
                        view.SelectRow(selRows[i]);

                    if (!selected)
                        view.UnselectRow(hi.RowHandle);
                }));
            }

        }
    }

    /// <summary>
    /// MouseUp and MouseDown both forward to KeepSelection with the view that raised the event.
    /// </summary>
    private void gridView1_MouseUp(object sender, MouseEventArgs e)
    {
        var view = sender as GridView;
        KeepSelection(e, view);
    }

    private void gridView1_MouseDown(object sender, MouseEventArgs e)
    {
        var view = sender as GridView;
        KeepSelection(e, view);
    }

    /// <summary>
    /// Lets the user pick a folder where the service writes a model XML; cancelling the folder
    /// dialog does nothing.
    /// </summary>
    private void LinkLabelXml_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try { SaveSheetInDirectory(); }
        catch (Exception ex) { base.ShowMessageError(ex, false); }
    }

    /// <summary>
    /// A click on the file box opens the file dialog and puts the chosen path into it.
    /// </summary>
    private void TxtFile_Click(object sender, EventArgs e)
    {
        try { SetFileNameControl(); }
        catch (Exception ex) { base.ShowMessageError(ex, false); }
    }

    /// <summary>
    /// The history grid follows the focused import line.
    /// </summary>
    private void ViewMsrImportVm_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        try { FillGridMsrImportLineHist(); }
        catch (Exception ex) { base.ShowMessageError(ex, false); }
    }

    /// <summary>
    /// Quantity and Value are editable columns, but this blocks their editor unless the row's
    /// status is error; other columns are not affected here.
    /// </summary>
    private void ViewMsrImportVm_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            var viewModel = viewMsrImportVm.GetSelected<MeasurementImportViewModel>();
            if (viewModel == null) return;

            if (MeasurementImportViewModel.FieldsName.Quantity.Equals(viewMsrImportVm.FocusedColumn.FieldName) ||
                MeasurementImportViewModel.FieldsName.Value.Equals(viewMsrImportVm.FocusedColumn.FieldName))
                e.Cancel = viewModel.IsStatusError() == false;
        }
        catch (System.Exception ex)
        {
            base.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// Enabled only when the focused row is a data row rather than an import group row, a row model
    /// exists and its status is error.
    /// </summary>
    private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            var viewModel = viewMsrImportVm.GetSelected<MeasurementImportViewModel>();
            _mnuGenerateMsr.Enabled = viewMsrImportVm.IsGroupRow(viewMsrImportVm.FocusedRowHandle) == false
                                      && viewModel != null && viewModel.IsStatusError();
        }
        catch (System.Exception ex)
        {
            base.ShowMessageError(ex, false);
        }
    }

    private void FillDateParamsDefault()
    {
        txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
        txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
    }

    /// <summary>
    /// Offers three statuses and preselects None; FillGridMsrImportVm casts the selected value back
    /// to the enum and passes it to the service as a filter.
    /// </summary>
    private void FormatStatus()
    {
        cboStatus.ValidValues.Add(MeasurementImportStatusEnum.None, "Não Definido".i18n());
        cboStatus.ValidValues.Add(MeasurementImportStatusEnum.Imported, "Importado".i18n());
        cboStatus.ValidValues.Add(MeasurementImportStatusEnum.ImportError, "Erro na Importação".i18n());
        cboStatus.Select(MeasurementImportStatusEnum.None);
    }

    /// <summary>
    /// The chooser lists only items whose validFor is Yes and whose SellItem is Y, showing code and
    /// name, and links the code and name boxes; the code box value is the default item code that
    /// ReadFile requires.
    /// </summary>
    private void FormatItems(string companyDb)
    {
        var item = new Item(companyDb);
        var tableQuery = new TableQuery(item);
        tableQuery.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));
        tableQuery.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.SellItem], "Y"));

        var chooseFromListHelper = new Obberel.UI.Helpers.ChooseFromListHelper(txtItemCode, txtBtnItemName, tableQuery,
            Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Itens".i18n());
        chooseFromListHelper.VisbleColumns.Add(Item.FieldsName.ItemCode);
        chooseFromListHelper.VisbleColumns.Add(Item.FieldsName.ItemName);
    }

    /// <summary>
    /// Builds columns from the row model's column definitions, then narrows them, paints error rows
    /// and formats the error message column.
    /// </summary>
    private void FormatGridXmlViewModel()
    {
        var collumns = DBContractOne.CreateObject<MeasurementImportXmlViewModel>().Collumns;
        viewMsrImportXmlVm.FormatGrid(collumns);

        SetVisibleXmlViewModelColumns();
        RemoveXmlViewModelColumns();
        SetXmlViewModelColorStatus();
        GridViewFormatHelper.FormatColumnMessage(viewMsrImportXmlVm, MeasurementImportXmlViewModel.FieldsName.ErrorMessage);
    }

    /// <summary>
    /// Only CNPJ, quantity, value and error message are left visible.
    /// </summary>
    private void SetVisibleXmlViewModelColumns()
    {
        var visibleColumns = new List<string>
        {
            MeasurementImportXmlViewModel.FieldsName.Cnpj,
            MeasurementImportXmlViewModel.FieldsName.Quantity,
            MeasurementImportXmlViewModel.FieldsName.Value,
            MeasurementImportXmlViewModel.FieldsName.ErrorMessage
        };
        viewMsrImportXmlVm.SetVisbleOnly(visibleColumns);
    }

    /// <summary>
    /// These fields are taken out of the XML grid's columns.
    /// </summary>
    private void RemoveXmlViewModelColumns()
    {
        GridViewFormatHelper.RemoveColumns(viewMsrImportXmlVm, new List<string>
        {
            MeasurementImportXmlViewModel.FieldsName.ContractId,
            MeasurementImportXmlViewModel.FieldsName.CardCode,
            MeasurementImportXmlViewModel.FieldsName.CardName,
            MeasurementImportXmlViewModel.FieldsName.ContractLineId,
            MeasurementImportXmlViewModel.FieldsName.ItemCode,
            MeasurementImportXmlViewModel.FieldsName.ItemName,
            MeasurementImportXmlViewModel.FieldsName.QuantityBalance,
            MeasurementImportXmlViewModel.FieldsName.LineTotalBalance
        });
    }

    /// <summary>
    /// The condition matches HasError equal to true, and the final true applies the salmon colour
    /// to the whole row rather than just the cell.
    /// </summary>
    private void SetXmlViewModelColorStatus()
    {
        var styleFormat = new StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal,
                                                   viewMsrImportXmlVm.Columns[MeasurementImportXmlViewModel.FieldsName.HasError], null, true, true, true);
        styleFormat.Appearance.BackColor = System.Drawing.Color.Salmon;
        viewMsrImportXmlVm.FormatConditions.Add(styleFormat);
    }

    /// <summary>
    /// Lines are grouped by MeasurementImportId, so each import is a group row with its lines
    /// beneath it; this grouping is why several handlers check IsGroupRow before reading a row
    /// model.
    /// </summary>
    private void FormatGridImportViewModel(Helpers.LinkedButtonHelper buttonHelper)
    {
        var collumns = DBContractOne.CreateObject<MeasurementImportViewModel>().Collumns;
        viewMsrImportVm.FormatGrid(collumns);

        SetVisibleImportViewModelColumns();
        RemoveImportViewModelColumns();
        SetImportColorStatus();
        SetReadOnlyImportColumns();
        SetEditImportColumns();
        SetImportLinkedButtons(buttonHelper);
        SetMeasurementImportViewModelColorStatus();
        viewMsrImportVm.Columns[MeasurementImportViewModel.FieldsName.MeasurementImportId].Group();
    }

    /// <summary>
    /// Hides these columns; the following removal drops three of them from the grid altogether.
    /// </summary>
    private void SetVisibleImportViewModelColumns()
    {
        var visibleColumns = new List<string>
        {
            MeasurementImportViewModel.FieldsName.UserName,
            MeasurementImportViewModel.FieldsName.FileName,
            MeasurementImportViewModel.FieldsName.FileExtension,
            MeasurementImportViewModel.FieldsName.ArchiveId,
            MeasurementImportViewModel.FieldsName.MeasurementImportId,
            MeasurementImportViewModel.FieldsName.MeasurementImportLineId,
            MeasurementImportViewModel.FieldsName.Status
        };
        viewMsrImportVm.SetVisible(visibleColumns, false);
    }

    /// <summary>
    /// Only the grid columns go; OpenFileToolStripMenuItem_Click still reads ArchiveId from the row
    /// model.
    /// </summary>
    private void RemoveImportViewModelColumns()
    {
        GridViewFormatHelper.RemoveColumns(viewMsrImportVm, new List<string>
        {
            MeasurementImportViewModel.FieldsName.FileName,
            MeasurementImportViewModel.FieldsName.FileExtension,
            MeasurementImportViewModel.FieldsName.ArchiveId
        });
    }

    /// <summary>
    /// Rows whose Status equals the integer value of ImportError are painted salmon across the
    /// whole row.
    /// </summary>
    private void SetImportColorStatus()
    {
        var styleFormat = new StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal,
                                                   viewMsrImportVm.Columns[MeasurementImportViewModel.FieldsName.Status], null,
                                                   (int)MeasurementImportStatusEnum.ImportError, MeasurementImportStatusEnum.ImportError, true);
        styleFormat.Appearance.BackColor = System.Drawing.Color.Salmon;
        viewMsrImportVm.FormatConditions.Add(styleFormat);
    }

    /// <summary>
    /// MeasurementId is read-only here and is also the column given to the linked button helper.
    /// </summary>
    private void SetReadOnlyImportColumns()
    {
        var readOnlyColumns = new List<string>
        {
            MeasurementImportViewModel.FieldsName.MeasurementId
        };
        GridViewFormatHelper.FormatColumnsForReadOnly(viewMsrImportVm, readOnlyColumns);
    }

    /// <summary>
    /// These are the only editable columns, and ViewMsrImportVm_ShowingEditor further limits them
    /// to rows in error status.
    /// </summary>
    private void SetEditImportColumns()
    {
        var editableColumns = new List<string>
        {
            MeasurementImportViewModel.FieldsName.Quantity,
            MeasurementImportViewModel.FieldsName.Value
        };
        viewMsrImportVm.SetEditable(editableColumns);
    }

    private void SetImportLinkedButtons(Helpers.LinkedButtonHelper buttonHelper)
    {
        buttonHelper.SetMeasurement(viewMsrImportVm, MeasurementImportViewModel.FieldsName.MeasurementId);
    }

    private void SetMeasurementImportViewModelColorStatus()
    {
        var styleFormat = new StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal,
                                                   viewMsrImportVm.Columns[MeasurementImportViewModel.FieldsName.Status], null,
                                                   (int)MeasurementImportStatusEnum.ImportError, (int)MeasurementImportStatusEnum.ImportError, true);
        styleFormat.Appearance.BackColor = System.Drawing.Color.Salmon;
        viewMsrImportVm.FormatConditions.Add(styleFormat);
    }

    /// <summary>
    /// The history grid shows only the history text and the date it was added, with the text
    /// formatted as a message column.
    /// </summary>
    private void FormatGridMsrImportLineHist()
    {
        var collumns = DBContractOne.CreateObject<MeasurementImportLineHist>().Collumns;
        viewHist.FormatGrid(collumns);

        var visibleColumns = new List<string>
        {
            HistoricAbstract.FieldsName.Hist,
            HistoricAbstract.FieldsName.DateAdd
        };
        viewHist.SetVisbleOnly(visibleColumns);
        GridViewFormatHelper.FormatColumnMessage(viewHist, HistoricAbstract.FieldsName.Hist);
    }

    /// <summary>
    /// Adds select-all and unselect-all to the XML grid's menu; select-all checks only error-free
    /// rows.
    /// </summary>
    private void CreateContextMenuOnImportXmlViewModel()
    {
        GridViewExtensionLanguage.CreateMenuLocalized(viewMsrImportXmlVm);

        var mnuSelectAll = new ToolStripMenuItem("Marcar Todos".i18n(), Resources.SelectAll2_16x16, SelectAllMsrImportXmlViewModel);
        var mnuUnselectAll = new ToolStripMenuItem("Desmarcar Todos".i18n(), Resources.SelectAll_16x16, UnselectAllMsrImportXmlViewModel);

        viewMsrImportXmlVm.GridControl.ContextMenuStrip.Items.Add(mnuSelectAll);
        viewMsrImportXmlVm.GridControl.ContextMenuStrip.Items.Add(mnuUnselectAll);
    }

    /// <summary>
    /// The generate item is stored in _mnuGenerateMsr so its enabled state can be set each time the
    /// menu opens.
    /// </summary>
    private void CreateContextMenuOnImportViewModel()
    {
        GridViewExtensionLanguage.CreateMenuLocalized(viewMsrImportVm);

        var mnuExpanded = new ToolStripMenuItem("Expandir".i18n(), Resources.ExpandFieldPivotTable_16x16, ExpandGroupsMsrImportViewModel);
        var mnuCollapse = new ToolStripMenuItem("Recolher".i18n(), Resources.CollapseFieldPivotTable_16x16, CollapseGroupsMsrImportViewModel);
        var mnuOpenFile = new ToolStripMenuItem("Visualizar arquivo".i18n(), Resources.BO_FileAttachment, OpenFileToolStripMenuItem_Click);
        _mnuGenerateMsr = new ToolStripMenuItem("Gerar medição de registro com erro".i18n(), Resources.ErrorBarsNone_16x16, UpdateMeasurementImportLine_Click);

        viewMsrImportVm.GridControl.ContextMenuStrip.Items.Add(mnuExpanded);
        viewMsrImportVm.GridControl.ContextMenuStrip.Items.Add(mnuCollapse);
        viewMsrImportVm.GridControl.ContextMenuStrip.Items.Add(mnuOpenFile);
        viewMsrImportVm.GridControl.ContextMenuStrip.Items.Add(_mnuGenerateMsr);
    }

    /// <summary>
    /// The box is cleared before the dialog opens, so it stays empty when the user cancels.
    /// </summary>
    private void SetFileNameControl()
    {
        txtFile.Text = string.Empty;
        txtFile.Text = GetFileName();
    }

    /// <summary>
    /// Nothing is saved and no message is shown unless the folder dialog returns OK.
    /// </summary>
    private void SaveSheetInDirectory()
    {
        var saveDialog = new FolderBrowserDialog { Description = "Selecione a pasta de destino".i18n() };
        if (DialogResult.OK.Equals(saveDialog.ShowDialog()) == false) return;

        _measurementImportService.SaveXmlInDirectory(saveDialog.SelectedPath);
        base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
    }

    private void SelectAllMsrImportXmlViewModel(object sender, EventArgs e)
    {
        try { SetSelectRowsFromMsrImportXmlViewModel(); }
        catch (System.Exception ex) { base.ShowMessageError(ex, false); }
    }

    private void UnselectAllMsrImportXmlViewModel(object sender, EventArgs e)
    {
        try { viewMsrImportXmlVm.ClearSelection(); }
        catch (System.Exception ex) { base.ShowMessageError(ex, false); }
    }

    private void ExpandGroupsMsrImportViewModel(object sender, EventArgs e)
    {
        try { viewMsrImportVm.ExpandAllGroups(); }
        catch (System.Exception ex) { base.ShowMessageError(ex, false); }
    }

    private void CollapseGroupsMsrImportViewModel(object sender, EventArgs e)
    {
        try { viewMsrImportVm.CollapseAllGroups(); }
        catch (System.Exception ex) { base.ShowMessageError(ex, false); }
    }

    /// <summary>
    /// Writes the stored file to a temporary path with the archive's file type as extension and
    /// opens it with the system's default app. GetTempFileName creates an empty .tmp file, which is
    /// deleted once its name has been reused: for example tmp1.tmp with FileType xml becomes
    /// tmp1.xml.
    /// </summary>
    private void OpenFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            var viewModel = viewMsrImportVm.GetSelected<MeasurementImportViewModel>();
            if (viewModel == null)
                throw new System.Exception("Linha da importação não encontrada.".i18n());

            var archive = _archiveRepository.Get(viewModel.ArchiveId);
            if (archive == null)
                throw new System.Exception("Arquivo não encontrado.".i18n());

            var tempPath = System.IO.Path.GetTempFileName();
            var savePath = System.IO.Path.ChangeExtension(tempPath, archive.FileType);
            System.IO.File.Delete(tempPath);

            System.IO.File.WriteAllBytes(savePath, archive.File.ToArray());
            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(savePath);
        }
        catch (System.Exception ex)
        {
            base.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// Checks every error-free row and unchecks any error row that is checked; SelectionChanged is
    /// detached for the loop so each row change does not run that handler.
    /// </summary>
    private void SetSelectRowsFromMsrImportXmlViewModel()
    {
        var viewModels = viewMsrImportXmlVm.DataSource as List<MeasurementImportXmlViewModel>;
        if (viewModels == null) return;

        viewMsrImportXmlVm.SelectionChanged -= ViewMsrImportXmlVm_SelectionChanged;

        foreach (var viewModel in viewModels)
        {
            var rowIndex = viewModels.IndexOf(viewModel);

            if (viewModel.HasError == false)
                viewMsrImportXmlVm.SelectRow(viewMsrImportXmlVm.GetRowHandle(rowIndex));
            else if (viewModel.HasError && viewMsrImportXmlVm.IsRowSelected(viewMsrImportXmlVm.GetRowHandle(rowIndex)))
                viewMsrImportXmlVm.UnselectRow(viewMsrImportXmlVm.GetRowHandle(rowIndex));
        }

        viewMsrImportXmlVm.SelectionChanged += ViewMsrImportXmlVm_SelectionChanged;
    }

    # region Metodos internos

    /// <summary>
    /// Returns an empty string when the dialog is cancelled, otherwise the validated path.
    /// </summary>
    private string GetFileName()
    {
        var openDialog = CreateOpenDialog();
        return DialogResult.OK.Equals(openDialog.ShowDialog()) == false ? string.Empty : GetFileName(openDialog);
    }

    /// <summary>
    /// FileHelper checks the file as XML before the path is returned; a failure propagates to
    /// TxtFile_Click, which shows it.
    /// </summary>
    private string GetFileName(OpenFileDialog openDialog)
    {
        FileHelper.ValidFile(openDialog.FileName, ".xml", "XML");
        return openDialog.FileName;
    }

    private OpenFileDialog CreateOpenDialog()
    {
        return new OpenFileDialog
        {
            Multiselect = false,
            Filter = FileHelper.FilterXml,
            FilterIndex = 0,
            DefaultExt = "xml",
            Title = "Selecione o arquivo".i18n()
        };
    }

    /// <summary>
    /// Both dates must pass Verify.IsValidDate or an exception is raised; only their date parts go
    /// to the service, with the selected status, and the result replaces the grid's DataSource.
    /// </summary>
    private void FillGridMsrImportVm()
    {
        if (Verify.IsValidDate(txtStartDate.DateTime) == false || Verify.IsValidDate(txtEndDate.DateTime) == false)
            throw new System.Exception("Necessário informar data válida".i18n());

        var status = (MeasurementImportStatusEnum)cboStatus.Selected.Value;
        gridMsrImportVm.DataSource = _measurementImportService.GetMeasurementImportViewModels(txtStartDate.DateTime.Date, txtEndDate.DateTime.Date, status);
        viewMsrImportVm.BestFitColumns();
    }

    /// <summary>
    /// The grid is cleared first, so a focused group row or a missing model leaves it empty;
    /// otherwise the focused line's history is shown newest first, ordered by Id descending.
    /// </summary>
    private void FillGridMsrImportLineHist()
    {
        gridHist.DataSource = null;

        if (viewMsrImportVm.IsGroupRow(viewMsrImportVm.FocusedRowHandle)) return;

        var viewModel = viewMsrImportVm.GetSelected<MeasurementImportViewModel>();
        if (viewModel == null) return;

        gridHist.DataSource = _measurementImportService.GetMeasurementImportLineHistByMsrImportLineId(viewModel.MeasurementImportLineId).
            OrderByDescending(c => c.Id);

        viewHist.BestFitColumns();
    }

    /// <summary>
    /// Sets the wait cursor, checks the path and the default item code, then deserialises the file
    /// into the placas type. If that gives null or no loja, it restores the cursor and returns
    /// without a message, leaving the previous grid rows and import record in place. Exceptions go
    /// to btnReadFile_Click, whose CloseWaitForm also resets the cursor.
    /// </summary>
    private void ReadFile()
    {
        CursorHelper.SetCursor(this, Cursors.WaitCursor);

        var companyDb = Program.GetCompanyDb();
        var path = txtFile.Text;
        // A blank or missing item code stops the read before the file is opened.
        var itemCode = txtItemCode.EditValue.To<string>();
        FileHelper.ValidFile(path, ".xml", "XML");

        if (string.IsNullOrEmpty(itemCode)) throw new System.Exception("Item padrão não informado".i18n());

        var xmlData = System.IO.File.ReadAllText(path);

        var xml = XmlFileHeper.GetObject<placas>(xmlData);
        if (xml == null || xml.loja == null) { CursorHelper.SetCursor(this, Cursors.Default); return; }

        // The grid and _measurementImportXmlViewModelList receive the same list from the service.
        gridMsrImportXmlVm.DataSource =  _measurementImportXmlViewModelList = _measurementImportService.CreateMsrImportXmlViewModels(companyDb, xml, itemCode);
        // The import record, with the file bytes, name and user, is built after the grid is filled.
        // A later Create Measurements uses the file whose rows are in the grid.
        FillMeasurementImport(path);
        FinishSuccessfullProcess();
    }

    /// <summary>
    /// Reads the file again as bytes and keeps them in a MemoryStream on a new import record. For
    /// C:\in\lote.xml, FileName is lote.xml and FileExtension is .xml, with the leading dot from
    /// Path.GetExtension. The user name comes from the current connection.
    /// </summary>
    private void FillMeasurementImport(string path)
    {
        var fileBytes = System.IO.File.ReadAllBytes(path);
        _measurementImport = null;
        _measurementImport = DBContractOne.CreateObject<MeasurementImport>();
        _measurementImport.Archive = new System.IO.MemoryStream(fileBytes);
        _measurementImport.FileName = System.IO.Path.GetFileName(path);
        _measurementImport.FileExtension = System.IO.Path.GetExtension(path);
        _measurementImport.UserName = Connection.Instance.ConnectionParameter.UserName;
    }

    /// <summary>
    /// Only rows that are both checked and error-free are sent; with none, an exception ends the
    /// process. After the service creates the measurements, the import record is dropped and the
    /// XML grid gets a new empty list.
    /// </summary>
    private void CreateMeasurements()
    {
        if (FormHelper.UserConfirm(this, "Deseja gerar medições a partir dos registros listados?".i18n()) == false)
            return;

        CursorHelper.SetCursor(this, Cursors.WaitCursor);
        var viewModels = viewMsrImportXmlVm.GetSelectedList<MeasurementImportXmlViewModel>().Where(c => c.HasError == false).ToList();

        if (viewModels.IsEmpty())
            throw new System.Exception("Nenhum registro selecionado.".i18n());

        if (viewModels.Any(c => c.HasError))
            throw new System.Exception("Há registro selecionado com erro.".i18n());

        // The check is by file name only, so lote.xml read from any folder counts as already
        // imported; the user may still go on after a second confirmation.
        if (_measurementImportService.ExistMeasurementImportWithFileName(_measurementImport.FileName) &&
            FormHelper.UserConfirm(this, "O arquivo utilizado para leitura já foi importado, deseja continuar com o processo?".i18n()) == false)
            return;

        _measurementImportService.CreateMeasurementsBy(_measurementImport, viewModels);
        _measurementImport = null;
        gridMsrImportXmlVm.DataSource = _measurementImportXmlViewModelList = new List<MeasurementImportXmlViewModel>();
        FinishSuccessfullProcess();
    }

    /// <summary>
    /// Reprocesses one import line in error status with the current user's name, reloads the import
    /// list with the current filters and refocuses the same row handle. The handle is restored by
    /// position, so if the reload changes the rows, focus may land on a different line.
    /// </summary>
    private void UpdateMeasurementImportLine_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (viewMsrImportVm.IsGroupRow(viewMsrImportVm.FocusedRowHandle)) return;

            if (FormHelper.UserConfirm(this, "Deseja gerar medição a partir do registro selecionado?".i18n()) == false)
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            var rowHandlerIndex = viewMsrImportVm.FocusedRowHandle;

            var viewModel = viewMsrImportVm.GetSelected<MeasurementImportViewModel>();
            if (viewModel == null) throw new Exception("Nenhum registro selecionado.".i18n());
            if (viewModel.IsStatusError() == false) throw new Exception("Registro não está com status de erro.".i18n());

            _measurementImportService.UpdateMeasurementImportLine(viewModel, Connection.Instance.ConnectionParameter.UserName);
            FillGridMsrImportVm();
            FinishSuccessfullProcess();

            viewMsrImportVm.SetFocusedRowHandle(rowHandlerIndex);
        }
        catch (System.Exception ex)
        {
            CloseWaitForm();
            base.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// Shows the success message, then closes any wait form and restores the default cursor.
    /// </summary>
    private void FinishSuccessfullProcess()
    {
        base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        CloseWaitForm();
        CursorHelper.SetCursor(this, Cursors.Default);
    }

    #endregion

    #region Eventos Visuais

    /// <summary>
    /// On failure the wait form is closed first, so neither the splash nor the wait cursor stays up
    /// behind the error message.
    /// </summary>
    private void btnReadFile_Click(object sender, EventArgs e)
    {
        try { ReadFile(); }
        catch (System.Exception ex) { CloseWaitForm(); base.ShowMessageError(ex, false); }
    }

    /// <summary>
    /// Same handling as reading: failures close the wait form before the error is shown.
    /// </summary>
    private void btnCreateMeasurements_Click(object sender, EventArgs e)
    {
        try { CreateMeasurements(); }
        catch (System.Exception ex) { CloseWaitForm(); base.ShowMessageError(ex, false); }
    }

    private void btnClearDates_Click(object sender, EventArgs e)
    {
        try { FillDateParamsDefault(); }
        catch (System.Exception ex) { base.ShowMessageError(ex, false); }
    }

    private void btnListImports_Click(object sender, EventArgs e)
    {
        try { FillGridMsrImportVm(); }
        catch (System.Exception ex) { base.ShowMessageError(ex, false); }
    }

    /// <summary>
    /// Closes the form with DialogResult.OK.
    /// </summary>
    private void cmdOk_Click(object sender, EventArgs e)
    {
        try
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        catch (System.Exception ex) { base.ShowMessageError(ex, false); }
    }

    #endregion

    #region Must be Auto Generated

    /// <summary>
    /// Applies SetText to the form and its captioned controls, then replaces the designer's date
    /// masks on both date boxes with the format LocalizedDateFormat returns for the current
    /// culture, setting both Mask.EditMask and MaskSettings.
    /// </summary>
    public void SetAllText()
    {
        this.SetText();
        tabPageFile.SetText();
        linkLabelXml.SetText();
        btnCreateMeasurements.SetText();
        btnReadFile.SetText();
        lbFile.SetText();
        lbItemCode.SetText();
        tabPageMsrImport.SetText();
        lbStatus.SetText();
        btnListImports.SetText();
        btnClearDates.SetText();
        lbFilterDateAdd.SetText();
        lblEndDate.SetText();
        groupBox3.SetText();
        cmdOk.SetText();

        var cultureName = CultureInfo.CurrentCulture.Name;
        txtStartDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(cultureName));

        txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
        txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
        txtEndDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(cultureName));
    }
    
    /// <summary>
    /// The start event opens the wait form, progress updates its description and the end event
    /// closes it.
    /// </summary>
    private void SetEventsFromService(IMeasurementImportService service)
    {
        service.OnProcessDoc += Service_OnProcessDoc;
        service.OnStartProcessDoc += Service_OnStartProcessDoc;
        service.OnEndProcessDoc += Service_OnEndProcessDoc;
    }
    
    /// <summary>
    /// The progress percentage becomes the wait form description text.
    /// </summary>
    private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
    {
        try
        {
            SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// The wait form is opened only when none is visible, so a start arriving while it is already
    /// shown keeps the existing one; caption and progress bar visibility come from the event args.
    /// </summary>
    private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
    {
        try
        {
            if (SplashScreenManager.Default == null ||
                SplashScreenManager.Default.IsSplashFormVisible == false)
            {
                SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true);
                SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                SplashScreenManager.Default.SendCommand(WaitFormCommand.ShowPressBar, args.ShowPressBar);
            }
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
    }

    private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
    {
        try { CloseWaitForm(); }
        catch (Exception ex) { ShowMessageError(ex, false); }
    }

    /// <summary>
    /// Always resets the cursor; the splash is closed only when one is visible, so a call with no
    /// wait form shown only resets the cursor.
    /// </summary>
    private void CloseWaitForm()
    {
        CursorHelper.SetCursor(this, Cursors.Default);
        if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
            SplashScreenManager.CloseForm();
    }

    /// <summary>
    /// Disposes the components container when disposing and it exists, then lets the base form
    /// dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Lays out two tabs: the file tab has the path box, default item code and name, read and
    /// create buttons above the checkbox-select XML grid; the imports tab has the date range,
    /// status, clear and list buttons above the imports grid and, below it, the history grid in its
    /// own group. OK and the model XML link sit under the tabs.
    /// </summary>
    private void InitializeComponent()
    {
        this.tabControl1 = new Obberel.UI.TabControl();
        this.tabPageFile = new DevExpress.XtraTab.XtraTabPage();
        this.spliContainer2 = new Obberel.UI.SpliContainer();
        this.groupBox1 = new Obberel.UI.GroupBox();
        this.btnCreateMeasurements = new Obberel.UI.Button();
        this.btnReadFile = new Obberel.UI.Button();
        this.lbFile = new Obberel.UI.StaticText();
        this.txtFile = new Obberel.UI.EditTextButton();
        this.txtBtnItemName = new Obberel.UI.EditTextButton();
        this.txtItemCode = new Obberel.UI.EditText();
        this.lbItemCode = new Obberel.UI.StaticText();
        this.gridMsrImportXmlVm = new Obberel.UI.DataGrid();
        this.viewMsrImportXmlVm = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.tabPageMsrImport = new DevExpress.XtraTab.XtraTabPage();
        this.spliContainer1 = new Obberel.UI.SpliContainer();
        this.groupBox2 = new Obberel.UI.GroupBox();
        this.lbStatus = new Obberel.UI.StaticText();
        this.cboStatus = new Obberel.UI.ComboBox();
        this.btnListImports = new Obberel.UI.Button();
        this.btnClearDates = new Obberel.UI.Button();
        this.lbFilterDateAdd = new Obberel.UI.StaticText();
        this.txtStartDate = new Obberel.UI.EditDateTime();
        this.txtEndDate = new Obberel.UI.EditDateTime();
        this.lblEndDate = new Obberel.UI.StaticText();
        this.spliContainer4 = new Obberel.UI.SpliContainer();
        this.gridMsrImportVm = new Obberel.UI.DataGrid();
        this.viewMsrImportVm = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.groupBox3 = new Obberel.UI.GroupBox();
        this.gridHist = new Obberel.UI.DataGrid();
        this.viewHist = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cmdOk = new Obberel.UI.Button();
        this.linkLabelXml = new System.Windows.Forms.LinkLabel();
        ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
        this.tabControl1.SuspendLayout();
        this.tabPageFile.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
        this.spliContainer2.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
        this.spliContainer2.Panel2.SuspendLayout();
        this.spliContainer2.SuspendLayout();
        this.groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridMsrImportXmlVm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewMsrImportXmlVm)).BeginInit();
        this.tabPageMsrImport.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
        this.spliContainer1.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
        this.spliContainer1.Panel2.SuspendLayout();
        this.spliContainer1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel1)).BeginInit();
        this.spliContainer4.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel2)).BeginInit();
        this.spliContainer4.Panel2.SuspendLayout();
        this.spliContainer4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridMsrImportVm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewMsrImportVm)).BeginInit();
        this.groupBox3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridHist)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewHist)).BeginInit();
        this.SuspendLayout();
        // 
        // tabControl1
        // 
        this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
        this.tabControl1.Location = new System.Drawing.Point(1, 0);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedTabPage = this.tabPageFile;
        this.tabControl1.Size = new System.Drawing.Size(801, 407);
        this.tabControl1.TabIndex = 1;
        this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageFile,
            this.tabPageMsrImport});
        // 
        // tabPageFile
        // 
        this.tabPageFile.Controls.Add(this.spliContainer2);
        this.tabPageFile.Name = "tabPageFile";
        this.tabPageFile.Size = new System.Drawing.Size(773, 400);
        this.tabPageFile.Text = "Leitura de Arquivo";
        // 
        // spliContainer2
        // 
        this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
        this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.spliContainer2.Horizontal = false;
        this.spliContainer2.Location = new System.Drawing.Point(0, 0);
        this.spliContainer2.Name = "spliContainer2";
        // 
        // spliContainer2.Panel1
        // 
        this.spliContainer2.Panel1.Controls.Add(this.groupBox1);
        this.spliContainer2.Panel1.Text = "Panel1";
        // 
        // spliContainer2.Panel2
        // 
        this.spliContainer2.Panel2.Controls.Add(this.gridMsrImportXmlVm);
        this.spliContainer2.Panel2.Text = "Panel2";
        this.spliContainer2.Size = new System.Drawing.Size(773, 400);
        this.spliContainer2.SplitterPosition = 78;
        this.spliContainer2.TabIndex = 1;
        // 
        // groupBox1
        // 
        this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox1.Controls.Add(this.btnCreateMeasurements);
        this.groupBox1.Controls.Add(this.btnReadFile);
        this.groupBox1.Controls.Add(this.lbFile);
        this.groupBox1.Controls.Add(this.txtBtnItemName);
        this.groupBox1.Controls.Add(this.txtItemCode);
        this.groupBox1.Controls.Add(this.lbItemCode);
        this.groupBox1.Controls.Add(this.txtFile);
        this.groupBox1.Location = new System.Drawing.Point(5, -1);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(763, 72);
        this.groupBox1.TabIndex = 1;
        this.groupBox1.TabStop = false;
        // 
        // btnCreateMeasurements
        // 
        this.btnCreateMeasurements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCreateMeasurements.Location = new System.Drawing.Point(601, 41);
        this.btnCreateMeasurements.Name = "btnCreateMeasurements";
        this.btnCreateMeasurements.Size = new System.Drawing.Size(155, 23);
        this.btnCreateMeasurements.TabIndex = 20;
        this.btnCreateMeasurements.Text = "Gerar Medições";
        this.btnCreateMeasurements.Click += new System.EventHandler(this.btnCreateMeasurements_Click);
        // 
        // btnReadFile
        // 
        this.btnReadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnReadFile.Location = new System.Drawing.Point(601, 14);
        this.btnReadFile.Name = "btnReadFile";
        this.btnReadFile.Size = new System.Drawing.Size(155, 23);
        this.btnReadFile.TabIndex = 19;
        this.btnReadFile.Text = "Ler Arquivo";
        this.btnReadFile.Click += new System.EventHandler(this.btnReadFile_Click);
        // 
        // lbFile
        // 
        this.lbFile.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.lbFile.LinkedTo = this.txtFile;
        this.lbFile.Location = new System.Drawing.Point(10, 18);
        this.lbFile.Name = "lbFile";
        this.lbFile.Size = new System.Drawing.Size(70, 17);
        this.lbFile.TabIndex = 18;
        this.lbFile.Text = "Arquivo";
        // 
        // txtFile
        // 
        this.txtFile.DataSourceInformation = null;
        this.txtFile.Location = new System.Drawing.Point(80, 18);
        this.txtFile.Name = "txtFile";
        this.txtFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.txtFile.Properties.Appearance.Options.UseFont = true;
        this.txtFile.Properties.Appearance.Options.UseTextOptions = true;
        this.txtFile.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFile.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtFile.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtFile.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtFile.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtFile.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFile.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.txtFile.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtFile.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtFile.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtFile.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFile.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtFile.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtFile.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtFile.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtFile.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFile.Properties.AutoHeight = false;
        this.txtFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtFile.Properties.DisplayFormat.FormatString = "f0";
        this.txtFile.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFile.Properties.EditFormat.FormatString = "f0";
        this.txtFile.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFile.Size = new System.Drawing.Size(362, 17);
        this.txtFile.TabIndex = 0;
        // 
        // txtBtnItemName
        // 
        this.txtBtnItemName.DataSourceInformation = null;
        this.txtBtnItemName.Location = new System.Drawing.Point(170, 36);
        this.txtBtnItemName.Name = "txtBtnItemName";
        this.txtBtnItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.txtBtnItemName.Properties.Appearance.Options.UseFont = true;
        this.txtBtnItemName.Properties.Appearance.Options.UseTextOptions = true;
        this.txtBtnItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtBtnItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtBtnItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtBtnItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.txtBtnItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtBtnItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtBtnItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtBtnItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtBtnItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtBtnItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtBtnItemName.Properties.AutoHeight = false;
        this.txtBtnItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtBtnItemName.Properties.DisplayFormat.FormatString = "f0";
        this.txtBtnItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtBtnItemName.Properties.EditFormat.FormatString = "f0";
        this.txtBtnItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtBtnItemName.Size = new System.Drawing.Size(272, 17);
        this.txtBtnItemName.TabIndex = 16;
        // 
        // txtItemCode
        // 
        this.txtItemCode.DataSourceInformation = null;
        this.txtItemCode.Location = new System.Drawing.Point(80, 36);
        this.txtItemCode.Name = "txtItemCode";
        this.txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.txtItemCode.Properties.Appearance.Options.UseFont = true;
        this.txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
        this.txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtItemCode.Properties.AutoHeight = false;
        this.txtItemCode.Properties.DisplayFormat.FormatString = "f0";
        this.txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtItemCode.Properties.EditFormat.FormatString = "f0";
        this.txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtItemCode.Size = new System.Drawing.Size(88, 17);
        this.txtItemCode.TabIndex = 15;
        // 
        // lbItemCode
        // 
        this.lbItemCode.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.lbItemCode.LinkedTo = this.txtItemCode;
        this.lbItemCode.Location = new System.Drawing.Point(10, 36);
        this.lbItemCode.Name = "lbItemCode";
        this.lbItemCode.Size = new System.Drawing.Size(70, 17);
        this.lbItemCode.TabIndex = 17;
        this.lbItemCode.Text = "Item Padrão";
        // 
        // gridMsrImportXmlVm
        // 
        this.gridMsrImportXmlVm.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridMsrImportXmlVm.DontSavePosition = false;
        this.gridMsrImportXmlVm.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.gridMsrImportXmlVm.Location = new System.Drawing.Point(0, 0);
        this.gridMsrImportXmlVm.MainView = this.viewMsrImportXmlVm;
        this.gridMsrImportXmlVm.Name = "gridMsrImportXmlVm";
        this.gridMsrImportXmlVm.Size = new System.Drawing.Size(773, 316);
        this.gridMsrImportXmlVm.TabIndex = 1;
        this.gridMsrImportXmlVm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMsrImportXmlVm});
        // 
        // viewMsrImportXmlVm
        // 
        this.viewMsrImportXmlVm.GridControl = this.gridMsrImportXmlVm;
        this.viewMsrImportXmlVm.Name = "viewMsrImportXmlVm";
        this.viewMsrImportXmlVm.OptionsCustomization.AllowGroup = false;
        this.viewMsrImportXmlVm.OptionsDetail.EnableMasterViewMode = false;
        this.viewMsrImportXmlVm.OptionsDetail.ShowDetailTabs = false;
        this.viewMsrImportXmlVm.OptionsSelection.MultiSelect = true;
        this.viewMsrImportXmlVm.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
        this.viewMsrImportXmlVm.OptionsView.ShowDetailButtons = false;
        this.viewMsrImportXmlVm.OptionsView.ShowGroupPanel = false;
        // 
        // tabPageMsrImport
        // 
        this.tabPageMsrImport.Controls.Add(this.spliContainer1);
        this.tabPageMsrImport.Name = "tabPageMsrImport";
        this.tabPageMsrImport.Size = new System.Drawing.Size(773, 400);
        this.tabPageMsrImport.Text = "Registros Importados";
        // 
        // spliContainer1
        // 
        this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
        this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.spliContainer1.Horizontal = false;
        this.spliContainer1.Location = new System.Drawing.Point(0, 0);
        this.spliContainer1.Name = "spliContainer1";
        // 
        // spliContainer1.Panel1
        // 
        this.spliContainer1.Panel1.Controls.Add(this.groupBox2);
        this.spliContainer1.Panel1.Text = "Panel1";
        // 
        // spliContainer1.Panel2
        // 
        this.spliContainer1.Panel2.Controls.Add(this.spliContainer4);
        this.spliContainer1.Panel2.Text = "Panel2";
        this.spliContainer1.Size = new System.Drawing.Size(773, 400);
        this.spliContainer1.SplitterPosition = 76;
        this.spliContainer1.TabIndex = 0;
        // 
        // groupBox2
        // 
        this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox2.Controls.Add(this.lbStatus);
        this.groupBox2.Controls.Add(this.cboStatus);
        this.groupBox2.Controls.Add(this.btnListImports);
        this.groupBox2.Controls.Add(this.btnClearDates);
        this.groupBox2.Controls.Add(this.lbFilterDateAdd);
        this.groupBox2.Controls.Add(this.txtEndDate);
        this.groupBox2.Controls.Add(this.lblEndDate);
        this.groupBox2.Controls.Add(this.txtStartDate);
        this.groupBox2.Location = new System.Drawing.Point(4, -1);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(763, 72);
        this.groupBox2.TabIndex = 0;
        this.groupBox2.TabStop = false;
        // 
        // lbStatus
        // 
        this.lbStatus.Font = new System.Drawing.Font("Tahoma", 6.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.lbStatus.LinkedTo = this.cboStatus;
        this.lbStatus.Location = new System.Drawing.Point(9, 42);
        this.lbStatus.Name = "lbStatus";
        this.lbStatus.Size = new System.Drawing.Size(88, 17);
        this.lbStatus.TabIndex = 184;
        this.lbStatus.Text = "Status";
        // 
        // cboStatus
        // 
        this.cboStatus.DataSourceInformation = null;
        this.cboStatus.Location = new System.Drawing.Point(97, 42);
        this.cboStatus.Name = "cboStatus";
        this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.cboStatus.Properties.Appearance.Options.UseFont = true;
        this.cboStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.cboStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.cboStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.cboStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.cboStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.cboStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.cboStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.cboStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.cboStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.cboStatus.Properties.AutoHeight = false;
        this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.DescriptionOnly;
        this.cboStatus.Size = new System.Drawing.Size(154, 17);
        this.cboStatus.TabIndex = 183;
        this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
        // 
        // btnListImports
        // 
        this.btnListImports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnListImports.Location = new System.Drawing.Point(683, 19);
        this.btnListImports.Name = "btnListImports";
        this.btnListImports.Size = new System.Drawing.Size(75, 23);
        this.btnListImports.TabIndex = 182;
        this.btnListImports.Text = "Listar";
        this.btnListImports.Click += new System.EventHandler(this.btnListImports_Click);
        // 
        // btnClearDates
        // 
        this.btnClearDates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnClearDates.Location = new System.Drawing.Point(601, 19);
        this.btnClearDates.Name = "btnClearDates";
        this.btnClearDates.Size = new System.Drawing.Size(75, 23);
        this.btnClearDates.TabIndex = 181;
        this.btnClearDates.Text = "Limpar";
        this.btnClearDates.Click += new System.EventHandler(this.btnClearDates_Click);
        // 
        // lbFilterDateAdd
        // 
        this.lbFilterDateAdd.Font = new System.Drawing.Font("Tahoma", 6.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.lbFilterDateAdd.LinkedTo = this.txtStartDate;
        this.lbFilterDateAdd.Location = new System.Drawing.Point(9, 20);
        this.lbFilterDateAdd.Name = "lbFilterDateAdd";
        this.lbFilterDateAdd.Size = new System.Drawing.Size(88, 20);
        this.lbFilterDateAdd.TabIndex = 180;
        this.lbFilterDateAdd.Text = "Data de Adição";
        // 
        // txtStartDate
        // 
        this.txtStartDate.DataSourceInformation = null;
        this.txtStartDate.EditValue = null;
        this.txtStartDate.Location = new System.Drawing.Point(97, 20);
        this.txtStartDate.Name = "txtStartDate";
        this.txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
        this.txtStartDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtStartDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
        this.txtStartDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        this.txtStartDate.Properties.Mask.ShowPlaceHolders = false;
        this.txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.txtStartDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
        this.txtStartDate.Properties.MaskSettings.Set("allowBlankInput", true);
        this.txtStartDate.Properties.MaskSettings.Set("showPlaceholders", false);
        this.txtStartDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
        this.txtStartDate.Size = new System.Drawing.Size(154, 20);
        this.txtStartDate.TabIndex = 177;
        // 
        // txtEndDate
        // 
        this.txtEndDate.DataSourceInformation = null;
        this.txtEndDate.EditValue = null;
        this.txtEndDate.Location = new System.Drawing.Point(296, 20);
        this.txtEndDate.Name = "txtEndDate";
        this.txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
        this.txtEndDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtEndDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
        this.txtEndDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        this.txtEndDate.Properties.Mask.ShowPlaceHolders = false;
        this.txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.txtEndDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
        this.txtEndDate.Properties.MaskSettings.Set("allowBlankInput", true);
        this.txtEndDate.Properties.MaskSettings.Set("showPlaceholders", false);
        this.txtEndDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
        this.txtEndDate.Size = new System.Drawing.Size(154, 20);
        this.txtEndDate.TabIndex = 178;
        // 
        // lblEndDate
        // 
        this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 6.6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.lblEndDate.LinkedTo = this.txtEndDate;
        this.lblEndDate.Location = new System.Drawing.Point(259, 20);
        this.lblEndDate.Name = "lblEndDate";
        this.lblEndDate.Size = new System.Drawing.Size(37, 20);
        this.lblEndDate.TabIndex = 179;
        this.lblEndDate.Text = "até";
        // 
        // spliContainer4
        // 
        this.spliContainer4.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
        this.spliContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
        this.spliContainer4.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
        this.spliContainer4.Horizontal = false;
        this.spliContainer4.Location = new System.Drawing.Point(0, 0);
        this.spliContainer4.Name = "spliContainer4";
        // 
        // spliContainer4.Panel1
        // 
        this.spliContainer4.Panel1.Controls.Add(this.gridMsrImportVm);
        this.spliContainer4.Panel1.Text = "Panel1";
        // 
        // spliContainer4.Panel2
        // 
        this.spliContainer4.Panel2.Controls.Add(this.groupBox3);
        this.spliContainer4.Panel2.Text = "Panel2";
        this.spliContainer4.Size = new System.Drawing.Size(773, 318);
        this.spliContainer4.SplitterPosition = 93;
        this.spliContainer4.TabIndex = 2;
        // 
        // gridMsrImportVm
        // 
        this.gridMsrImportVm.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridMsrImportVm.DontSavePosition = false;
        this.gridMsrImportVm.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.gridMsrImportVm.Location = new System.Drawing.Point(0, 0);
        this.gridMsrImportVm.MainView = this.viewMsrImportVm;
        this.gridMsrImportVm.Name = "gridMsrImportVm";
        this.gridMsrImportVm.Size = new System.Drawing.Size(773, 219);
        this.gridMsrImportVm.TabIndex = 0;
        this.gridMsrImportVm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMsrImportVm});
        // 
        // viewMsrImportVm
        // 
        this.viewMsrImportVm.GridControl = this.gridMsrImportVm;
        this.viewMsrImportVm.Name = "viewMsrImportVm";
        this.viewMsrImportVm.OptionsCustomization.AllowGroup = false;
        this.viewMsrImportVm.OptionsDetail.EnableMasterViewMode = false;
        this.viewMsrImportVm.OptionsDetail.ShowDetailTabs = false;
        this.viewMsrImportVm.OptionsView.ColumnAutoWidth = false;
        this.viewMsrImportVm.OptionsView.ShowDetailButtons = false;
        this.viewMsrImportVm.OptionsView.ShowGroupPanel = false;
        // 
        // groupBox3
        // 
        this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox3.Controls.Add(this.gridHist);
        this.groupBox3.Location = new System.Drawing.Point(0, -1);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(769, 93);
        this.groupBox3.TabIndex = 0;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Erros";
        // 
        // gridHist
        // 
        this.gridHist.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridHist.DontSavePosition = false;
        this.gridHist.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.gridHist.Location = new System.Drawing.Point(3, 17);
        this.gridHist.MainView = this.viewHist;
        this.gridHist.Name = "gridHist";
        this.gridHist.Size = new System.Drawing.Size(763, 73);
        this.gridHist.TabIndex = 2;
        this.gridHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewHist});
        // 
        // viewHist
        // 
        this.viewHist.GridControl = this.gridHist;
        this.viewHist.Name = "viewHist";
        this.viewHist.OptionsCustomization.AllowGroup = false;
        this.viewHist.OptionsDetail.EnableMasterViewMode = false;
        this.viewHist.OptionsDetail.ShowDetailTabs = false;
        this.viewHist.OptionsView.ColumnAutoWidth = false;
        this.viewHist.OptionsView.ShowDetailButtons = false;
        this.viewHist.OptionsView.ShowGroupPanel = false;
        // 
        // cmdOk
        // 
        this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cmdOk.Location = new System.Drawing.Point(8, 417);
        this.cmdOk.Name = "cmdOk";
        this.cmdOk.Size = new System.Drawing.Size(75, 23);
        this.cmdOk.TabIndex = 2;
        this.cmdOk.Text = "OK";
        this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
        // 
        // linkLabelXml
        // 
        this.linkLabelXml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.linkLabelXml.AutoSize = true;
        this.linkLabelXml.Location = new System.Drawing.Point(551, 420);
        this.linkLabelXml.Name = "linkLabelXml";
        this.linkLabelXml.Size = new System.Drawing.Size(222, 13);
        this.linkLabelXml.TabIndex = 50;
        this.linkLabelXml.TabStop = true;
        this.linkLabelXml.Text = "Salvar xml modelo para geração de medições";
        // 
        // MeasurementImportForm
        // 
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(800, 450);
        this.Controls.Add(this.linkLabelXml);
        this.Controls.Add(this.cmdOk);
        this.Controls.Add(this.tabControl1);
        this.IconOptions.ShowIcon = false;
        this.Margin = new System.Windows.Forms.Padding(4);
        this.Name = "MeasurementImportForm";
        this.Text = "Gerador de Medições (Leitura de Placas)";
        ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
        this.tabControl1.ResumeLayout(false);
        this.tabPageFile.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).EndInit();
        this.spliContainer2.Panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).EndInit();
        this.spliContainer2.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
        this.spliContainer2.ResumeLayout(false);
        this.groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridMsrImportXmlVm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewMsrImportXmlVm)).EndInit();
        this.tabPageMsrImport.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
        this.spliContainer1.Panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
        this.spliContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
        this.spliContainer1.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel1)).EndInit();
        this.spliContainer4.Panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel2)).EndInit();
        this.spliContainer4.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer4)).EndInit();
        this.spliContainer4.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridMsrImportVm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewMsrImportVm)).EndInit();
        this.groupBox3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridHist)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewHist)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
