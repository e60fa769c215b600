/*
 * Shows a customer contract additive in an editable form and ties its fields, lines, documents and
 * attachments to WinForms and DevExpress controls. The constructor resolves services, loads the
 * settings and the parent contract, and works out the edit flags. It then formats controls and
 * grids and fills them from the additive through the `_bind` map. After that it sets the form
 * mode, links, events, texts and the saved grid layout. Event handlers keep the `Sel` flags of the
 * lines in step with the grid selection and hide documents and attachments in Delete state. They
 * also mark edited document rows as modified and open the quotation or order picker for copying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common;
using ContractOne.Common.Helpers;
using ContractOne.DependencyInjection;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.UnitMeasures;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout.Events;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using SAPbobsCOM;
using BoFormMode = Obberel.UI.BoFormMode;
using Contract = ContractOne.DI.Contracts.Contract;
using Extentions = Obberel.UI.Helpers.Extentions;
using GridViewExtension = Obberel.UI.Helpers.Extentions.GridViewExtension;

namespace ContractOne.UI.Contracts;

public partial class ContractAdditiveCustomerForm : Obberel.UI.Form, IFormLanguage
{
    private readonly IWarehouseRepository _warehouseRepository;
    private readonly ISettingService _settingService;
    private readonly IContractAdditiveService _additiveService;
    private readonly IContractAdditiveLineService _contractAdditiveLineService;
    private readonly IFileHelper _fileHelper;
    private IInstallmentService _installmentService;
    private Contract _contract;
    private ContractAdditive _additive;
    private DI.Settings.Setting _setting;
    private GridViewEditable<ContractAdditiveLine> _gridViewEditableLines;
    private readonly GridViewFormatLayoutDefinitionHelper _layoutDefinitionHelper;
    private bool CanEditForm { get; set; }
    private bool SetContractLinesOnServiceAdditives { get; set; }

    /// <summary>
    /// Maps each additive field name to the control that shows it. `SetBinds` fills it and
    /// `FillControls` reads it. Because `Dictionary.Add` throws on a repeated key, `SetBinds` can
    /// run only once per form instance.
    /// </summary>
    private Dictionary<string, Control> _bind = new Dictionary<string, Control>();
    private const string _userFieldNameSpace = "UserFieldItems.";


    /// <summary>
    /// Extra currency entry with the key "##", added after the real currencies in `FormatCurrency`.
    /// </summary>
    private KeyValuePair<string, string> allCurrenciesOption =
        new KeyValuePair<string, string>("##", "Todas as Moedas".i18n());

    private UnitMeasurementService _unitService = new UnitMeasurementService();
    private ISboRepository _sboRepository;
    private LinkedButtonHelper _linkedButtonHelper;
    private DimensionService _dimensionService;
    private CenterConstHelper _centerConstHelper;
    private GridViewExtensionsHelper _extensionsHelper;
    private ContractAdditiveQueryService _additiveQueryServ = new ContractAdditiveQueryService();

    private System.ComponentModel.IContainer components = null;
    private Obberel.UI.Button cmdCancel;
    private Obberel.UI.Button cmdOK;
    private Obberel.UI.SpliContainer splitClient;
    private Obberel.UI.StaticText staticText3;
    private Obberel.UI.SpliContainer splitContent;
    private Obberel.UI.StaticText lblDocDate;
    private Obberel.UI.ComboBox cboStatus;
    private Obberel.UI.StaticText lblStatus;
    private Obberel.UI.EditText sequenceNumberEdit;
    private Obberel.UI.StaticText sequenceNumberStatic;
    private Obberel.UI.EditText txtId;
    private Obberel.UI.StaticText lblId;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
    private Obberel.UI.ComboBox typeComboBox;
    private Obberel.UI.StaticText typeStatic;
    private Obberel.UI.EditTextButton txtCardName;
    private Obberel.UI.EditTextButton txtCompanyName;
    private Obberel.UI.EditText txtCompanyId;
    private Obberel.UI.EditTextButton txtAlternateNumber;
    private Obberel.UI.LinkedButton lnkContract;
    private Obberel.UI.EditText txtContractId;
    private Obberel.UI.StaticText lblContractId;
    private Obberel.UI.StaticText lblAlternateNumber;
    private Obberel.UI.LinkedButton lnkCardCode;
    private Obberel.UI.EditText txtCardCode;
    private Obberel.UI.StaticText lblCompany;
    private Obberel.UI.StaticText lblCardCode;
    private Obberel.UI.EditDateTime txtDocDate;
    private Obberel.UI.StaticText staticText4;
    private Obberel.UI.ComboBox cboAdditiveStatus;
    private Obberel.UI.StaticText staticText5;
    private Obberel.UI.EditText txtSequenceNumber;
    private Obberel.UI.StaticText staticText6;
    private Obberel.UI.EditText txtAdditiveId;
    private Obberel.UI.StaticText staticText7;
    private Obberel.UI.TabControl tabControl1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
    private Obberel.UI.DataGrid dataGridLines;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewLines;
    private Obberel.UI.EditText editTextDocTotal;
    private Obberel.UI.StaticText staticText1;
    private Obberel.UI.EditMemo txtComments;
    private Obberel.UI.StaticText lblComments;
    private Obberel.UI.ComboBox cboCurrency;
    private Obberel.UI.StaticText staticText17;
    private DevExpress.XtraEditors.DropDownButton buttonCopyFrom;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.PopupMenu popupMenu1;
    private DevExpress.XtraBars.BarButtonItem barButtonItemQuotation;
    private DevExpress.XtraBars.BarButtonItem barButtonItemOrder;
    private Obberel.UI.LinkedButton lbDocEntry;
    private Obberel.UI.EditText txtDocEntry;
    private Obberel.UI.StaticText staticTextDocEntry;
    private DevExpress.XtraTab.XtraTabPage pageDocument;
    private Obberel.UI.SpliContainer splitDocs;
    private Obberel.UI.Button buttonRemoveDoc;
    private Obberel.UI.Button buttonNewDoc;
    private Obberel.UI.DataGrid grdDoc;
    private DevExpress.XtraGrid.Views.Grid.GridView viewDoc;
    private Obberel.UI.StaticText lblDocs;
    private Obberel.UI.Button buttonRemoveAttachFile;
    private Obberel.UI.Button buttonNewAttachFile;
    private Obberel.UI.DataGrid grdAtach;
    private DevExpress.XtraGrid.Views.Grid.GridView viewAtach;
    private Obberel.UI.StaticText lblAttach;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripAttach;
    private System.Windows.Forms.ToolStripMenuItem abrirArquivoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem visualizarArquivoToolStripMenuItem;

    /// <summary>
    /// Order matters here. `_setting` and `_contract` must be loaded before the service-line flag
    /// is computed. `InitilizaControls` must run before `_bind.FillControls`, because `SetBinds`
    /// inside it fills `_bind`. Handlers are attached in `SetEvents` only after the controls hold
    /// their values, so the initial fill does not raise `TxtDocEntry_EditValueChanged` or the grid
    /// selection handler.
    /// </summary>
    public ContractAdditiveCustomerForm(ContractAdditive additive)
    {
        InitializeComponent();
        dataGridLines.DontSavePosition = true;
        var comp = Program.GetCompanyDb();
        var cQuery = new ContractQuery();
        _layoutDefinitionHelper = new GridViewFormatLayoutDefinitionHelper();
        _extensionsHelper = new GridViewExtensionsHelper(comp);
        _warehouseRepository = AppContractOneKernel.Resolve<IWarehouseRepository>(this);
        _settingService = AppContractOneKernel.Resolve<ISettingService>(this);
        _additiveService = AppContractOneKernel.Resolve<IContractAdditiveService>(this);
        _fileHelper = AppContractOneKernel.Resolve<IFileHelper>(this);
        _contractAdditiveLineService = AppContractOneKernel.Resolve<IContractAdditiveLineService>(this);
        _sboRepository = new SboRepository();
        _linkedButtonHelper = new LinkedButtonHelper();
        _dimensionService = new DimensionService();
        _centerConstHelper = new CenterConstHelper(_dimensionService);

        _setting = _settingService.Get();
        _additive = additive;
        _contract = GetContractById(additive.ContractId);
        // True only when all three hold: a service additive, the setting is turned on, and a
        // record not yet saved (`eState.New`). Any existing additive gives false.
        SetContractLinesOnServiceAdditives =
            _additive.IsServiceAdditive() && _setting.SetContractLinesOnServiceAdditives &&
            _additive.StateRecord == eState.New;

        // Runs before any control is built, so whatever this check enforces takes effect before
        // the additive is displayed.
        _additiveService.ValidClassificationUser(_additive.ContractId);
        // An additive that `IsEditable` reports as editable still becomes read-only if it came
        // from a contract modification. This flag later chooses between update and view mode and
        // turns the copy-from button and the document date on or off.
        CanEditForm = _additive.IsEditable() && !_additive.CreatedByContractModification;

        _additive.FillSaleRepRangesOnLines();

        InitilizaControls();
        _bind.FillControls(_additive);

        FillDimensionsDesc();
        FillControlsDocuments();
        SetFormModeOnInitialization(additive);
        SetAdditiveLinesByContractLines(additive);
        SetLinkedButton();
        SetEvents();
        SetAllText();
        // Runs last so the stored layout is applied to columns that `InitilizaControls` has
        // already formatted.
        ManageLayoutDefinition();
    }

    /// <summary>
    /// Caso exista layouts predefenidos disponíveis junto ao banco de dados, necessário formatar as colunas
    /// do datagrid do formulário e setar as opções do menu, fazendo com que o usuário possa salvar  
    /// </summary>
    private void ManageLayoutDefinition()
    {
        // Set again even though the constructor already set it, so this method keeps the grid's
        // own position saving off wherever it is called.
        dataGridLines.DontSavePosition = true;
        // First restores any saved layout for this form and lines view. Then it adds the menu
        // items that let the user save the current layout under the same form and view keys.
        _layoutDefinitionHelper.RestoreLayout(gridViewLines, LayoutDefinitionFormTypeEnum.ContractAdditiveCustomerForm, LayoutDefinitionViewTypeEnum.ContractAdditiveLinesCustomerForm);
        _layoutDefinitionHelper.AddSaveLayoutMenuItems(this, dataGridLines, gridViewLines, LayoutDefinitionFormTypeEnum.ContractAdditiveCustomerForm, LayoutDefinitionViewTypeEnum.ContractAdditiveLinesCustomerForm);
    }

    private void SetEvents()
    {
        buttonCopyFrom.Click += ButtonCopyFrom_Click;
        barButtonItemQuotation.ItemClick += BarButtonItemQuotation_ItemClick;
        barButtonItemOrder.ItemClick += BarButtonItemOrder_ItemClick;
        txtDocEntry.EditValueChanged += TxtDocEntry_EditValueChanged;
        gridViewLines.SelectionChanged += GridViewLines_SelectionChanged;
    }

    /// <summary>
    /// Reached for every selection change in the lines grid. Errors are shown in a message box
    /// rather than passed up to the grid.
    /// </summary>
    private void GridViewLines_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        try
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null) return;

            SetContractLineSel(view);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void SetContractLineSel(DevExpress.XtraGrid.Views.Grid.GridView view)
    {
        // Takes the selected line object. If there is none, no `Sel` flag changes.
        var r = view.GetSelected<ContractAdditiveLine>();

        if (r == null) return;

        // `Sel` follows the selection state of the focused row, which is the row the user just
        // clicked or toggled.
        r.Sel = view.IsRowSelected(view.FocusedRowHandle);
        SelecteOrUnselectAll(view);
    }


    /// <summary>
    /// Handles select-all and clear-all. This applies only when every row or no row is selected.
    /// For example, with 5 rows and 5 selected, every line gets `Sel = true`. With 0 selected,
    /// every line gets `false`. With 3 of 5 selected, nothing changes here, and only the focused
    /// row's flag was set earlier.
    /// </summary>
    private void SelecteOrUnselectAll(DevExpress.XtraGrid.Views.Grid.GridView view)
    {
        if (view.RowCount == view.SelectedRowsCount || view.SelectedRowsCount == 0)
        {
            var selectAll = view.RowCount.Equals(view.SelectedRowsCount);
            // Goes through `_gridViewEditableLines.Lines`, not the grid rows. So lines the grid
            // filters out get the same flag.
            var cLines = _gridViewEditableLines.Lines.ToList();
            cLines.ForEach(c => c.Sel = selectAll);
        }
    }

    /// <summary>
    /// An additive created by a contract modification opens in new mode and returns at once, so the
    /// switch and its New-state validation do not run.
    /// </summary>
    void SetFormModeOnInitialization(ContractAdditive additive)
    {
        if (additive.CreatedByContractModification)
        {
            SetFormMode(BoFormMode.fm_NEW_MODE); return;
        }

        switch (_additive.StateRecord)
        {
            case eState.New:
                // For a new additive this validation runs before add mode is set, so an exception
                // from it stops the form from opening in add mode.
                _additiveQueryServ.ValidAdditiveMultipleAdjustmentOrPartnerChange(additive.ContractId);
                SetFormMode(BoFormMode.fm_ADD_MODE);
                break;
            case eState.Modify:
                // Existing additives open in update mode only when `CanEditForm` is true, and in
                // view mode otherwise. Any other record state falls to view mode.
                BoFormMode b = CanEditForm ? BoFormMode.fm_UPDATE_MODE : BoFormMode.fm_VIEW_MODE;
                SetFormMode(b);
                break;
            default:
                SetFormMode(BoFormMode.fm_VIEW_MODE);
                break;
        }
    }

    private void FillControlsDocuments()
    {
        // Loads the attachments of each document before the document list is bound, so the
        // attachment grid can show them when a row gets focus.
        _additive.Docs.ForEach(c => { c.FillAttachments(); });

        grdDoc.DataSource = _additive.Docs;
        FillAttachments();
    }

    private void BarButtonItemOrder_ItemClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            // The wait cursor is put back in both the success path and the catch path.
            // `LinkedObjectType` is set only after the picker returns without an exception, so a
            // failure leaves the previous link type in place.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            ShowSelectQuotationForm(BoObjectTypes.oOrders);
            lbDocEntry.LinkedObjectType = BoLinkedObject.lf_OrderContractCustomerAdditive;

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        catch (Exception ex)
        {
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            ShowMessageError(ex);
        }
    }

    private void BarButtonItemQuotation_ItemClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            ShowSelectQuotationForm(BoObjectTypes.oQuotations);
            // Same flow as the order button, except the source is quotations and the doc-entry
            // link is switched to the quotation link type.
            lbDocEntry.LinkedObjectType = BoLinkedObject.lf_QuotationContractCustomerAdditive;

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        catch (Exception ex)
        {
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            ShowMessageError(ex);
        }
    }

    private void ButtonCopyFrom_Click(object sender, EventArgs e)
    {
        try
        {
            // The copy-from button only opens its drop-down. The quotation and order menu items do
            // the actual work.
            buttonCopyFrom.ShowDropDown();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void SetBinds()
    {
        // Each key here must match a `FieldsName` constant on `ContractAdditive`.
        // `SetDataSourceInformation` and `FillControls` use these keys to move values between the
        // additive and the control.
        _bind.Add(ContractAdditive.FieldsName.ContractId, txtContractId);
        _bind.Add(ContractAdditive.FieldsName.Id, txtAdditiveId);
        _bind.Add(ContractAdditive.FieldsName.SequenceNumber, txtSequenceNumber);
        _bind.Add(ContractAdditive.FieldsName.StatusId, cboAdditiveStatus);
        _bind.Add(ContractAdditive.FieldsName.DateAdd, txtDocDate);
        _bind.Add(ContractAdditive.FieldsName.Comments, txtComments);
        _bind.Add(ContractAdditive.FieldsName.CardCode, txtCardCode);
        _bind.Add(ContractAdditive.FieldsName.CardName, txtCardName);
        _bind.Add(ContractAdditive.FieldsName.CompanyId, txtCompanyId);
        _bind.Add(ContractAdditive.FieldsName.TypeId, typeComboBox);
        _bind.Add(ContractAdditive.FieldsName.DocTotal, editTextDocTotal);
        _bind.Add(ContractAdditive.FieldsName.DocEntrySbo, txtDocEntry);
    }

    private void InitilizaControls()
    {
        DBContractOne dbC1 = new DBContractOne();
        // When no value is selected, the status stays unset and the type defaults to
        // Readjust (a price adjustment).
        cboAdditiveStatus.FillValuesBy<ContractStatus, ContractStatusEnum>(dbC1, ContractStatusEnum.None);
        typeComboBox.FillValuesBy<ContractAdditiveType, ContractAdditiveTypeEnum>(dbC1, ContractAdditiveTypeEnum.Readjust);


        // The lines grid is formatted before the binds are set. `FormatServiceChooseItem` follows,
        // so it works with the grid columns that now exist.
        FormatGridLines(dbC1);
        FormatServiceChooseItem();

        SetBinds();
        // Binds every mapped control to the additive. This needs `SetBinds` to have filled `_bind`
        // in the line just above.
        _bind.SetDataSourceInformation(_additive);


        FormatContract();
        FormatCompany();
        SetSuggestValuesVisible();
        FormatCurrency();
        SetEnable();
        SetProjectDesc();
        FormatDimensions();
        FormatDocs(dbC1);
        FormatAttachment();

        // The alternate number comes from the parent contract, not from the additive. This is why
        // it is set here and not through `_bind`.
        txtAlternateNumber.Text = _contract.AlternateNumber.ToString();
    }

    private void FormatDocs(DBContractOne dbC1)
    {
        viewDoc.FormatGrid<ContractAdditiveDocument>(dbC1);
        // Hides ids, the archive id, comments and the date in the document grid. The fields stay
        // in the data but are not shown.
        viewDoc.SetVisible(new List<string>
        {
            ContractAdditiveDocument.FieldsName.Id,
            ContractAdditiveDocument.FieldsName.ContractAdditiveId,
            ContractAdditiveDocument.FieldsName.Received,
            ContractAdditiveDocument.FieldsName.ArchiveId,
            ContractAdditiveDocument.FieldsName.Comments,
            ContractAdditiveDocument.FieldsName.DateAdd,
        }, false);

        // Makes only the description and the two "need attach" flags editable in the documents
        // grid.
        viewDoc.SetEditable(new List<string>
        {
            ContractAdditiveDocument.FieldsName.Description,
            ContractAdditiveDocument.FieldsName.NeedAttach,
            ContractAdditiveDocument.FieldsName.NeedAttachInTheLastMeasurement,
        }, true);

        viewDoc.CustomRowFilter += ViewDoc_CustomRowFilter;
        viewDoc.CellValueChanged += ViewDoc_CellValueChanged;
        viewDoc.FocusedRowChanged += ViewDoc_FocusedRowChanged;
    }

    private void ViewDoc_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        try
        {
            // Changing the focused document reloads the attachment grid. Errors here appear as a
            // long status-bar warning instead of a message box.
            FillAttachments();
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
        }
    }

    private void ViewDoc_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        try
        {
            // Marks the focused row as modified instead of the row in the event arguments. This
            // relies on edits happening on the focused row.
            ContractAdditiveDocument row = viewDoc.GetFocusedRow() as ContractAdditiveDocument;
            if (row == null) return;
            row.SetModifyState();
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
        }
    }

    private void ViewDoc_CustomRowFilter(object sender, RowFilterEventArgs e)
    {
        try
        {
            // Hides documents whose state is Delete. They stay in the data source list but are
            // filtered out of view. The check runs only when the data source is a
            // `List<ContractAdditiveDocument>`, indexed by `e.ListSourceRow`.
            var o = grdDoc.DataSource as List<ContractAdditiveDocument>;
            if (o != null && o[e.ListSourceRow].StateRecord == eState.Delete)
            {
                e.Visible = false;
                e.Handled = true; // To disable default display logic 
            }
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void FormatAttachment()
    {
        // The attachment grid shows just file name and extension, and both are set as
        // non-editable. The cell-changed handler below marks a row modified if a value still
        // changes.
        viewAtach.Columns.AddVisible(ContractAdditiveDocumentAttach.FieldsName.FileName,
            ContractAdditiveDocumentAttach.FieldsDescription.FileName);
        viewAtach.Columns.AddVisible(ContractAdditiveDocumentAttach.FieldsName.ExtensionFile,
            ContractAdditiveDocumentAttach.FieldsDescription.ExtensionFile);
        viewAtach.SetEditable(new List<string>
        {
            ContractAdditiveDocumentAttach.FieldsName.FileName,
            ContractAdditiveDocumentAttach.FieldsName.ExtensionFile
        }, false);
        viewAtach.CellValueChanged += ViewAtach_CellValueChanged;
        viewAtach.CustomRowFilter += ViewAtach_CustomRowFilter;
    }

    private void ViewAtach_CustomRowFilter(object sender, RowFilterEventArgs e)
    {
        try
        {
            // Uses the same Delete-state filtering as the document grid, applied to the attachment
            // list bound to `grdAtach`.
            var o = grdAtach.DataSource as List<ContractAdditiveDocumentAttach>;
            if (o != null && o[e.ListSourceRow].StateRecord == eState.Delete)
            {
                e.Visible = false;
                e.Handled = true; // To disable default display logic 
            }
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void ViewAtach_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        try
        {
            ContractAdditiveDocumentAttach row = viewAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
            if (row == null) return;
            row.SetModifyState();
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
        }
    }

    private void FillDimensionsDesc()
    {
        // Fills dimension data on every additive line before the controls are bound.
        foreach (var line in _additive.Lines)
            _dimensionService.FillDimensions(line);
    }

    private void SetEnable()
    {
        // The copy-from button and the document date follow `CanEditForm`, so a read-only additive
        // cannot copy lines or change its date.
        buttonCopyFrom.Enabled = txtDocDate.Enabled = CanEditForm;
    }

    private void FormatCurrency()
    {
        // Loads the contract again by the additive's contract id. If the contract has no currency,
        // "R$" is used.
        Contract c = GetContractById(_additive.ContractId);
        string currencyContract = string.IsNullOrEmpty(c.Currency) ? "R$" : c.Currency;
        var currencies = new ContractOne.DI.Sbo.CurrenciesService().GetCurrencies();
        foreach (var curr in currencies)
            cboCurrency.ValidValues.Add(curr.CurrCode, curr.CurrName);

        // The all-currencies entry is added after every currency returned by the service. The
        // combo then selects the contract currency and is disabled, so the user sees the currency
        // but cannot change it.
        cboCurrency.ValidValues.Add(allCurrenciesOption.Key, allCurrenciesOption.Value);
        cboCurrency.Select(currencyContract);
        cboCurrency.Enabled = false;

        // Only when the lines grid has a line-total-balance column, its caption is rebuilt. The
        // text is split on spaces, the last word is removed, and the contract currency is added in
        // parentheses. For example, "Total Balance XX" with currency "USD" becomes "Total Balance
        // (USD)".
        if (gridViewLines.Columns[ContractLineAbstract.FieldsName.LineTotalBalance] != null)
        {
            var lastLineTotalBalance = ContractLineAbstract.FieldsDescription.LineTotalBalance.Split(' ').ToList();
            var moneyFormat = lastLineTotalBalance.LastOrDefault();
            lastLineTotalBalance.Remove(moneyFormat);
            lastLineTotalBalance.Add("({0})".Fmt(currencyContract));
            gridViewLines.Columns[ContractLineAbstract.FieldsName.LineTotalBalance].Caption =
                string.Join(" ", lastLineTotalBalance.ToArray());
        }
    }
}
