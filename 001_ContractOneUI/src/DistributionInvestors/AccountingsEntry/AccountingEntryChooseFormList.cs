/*
 * A pick-one dialog: the user filters accounting entries by account, business partner,
 * reference-date range and due-date range, lists them in a grid, and returns the focused row. The
 * constructor builds the controls, attaches lookup helpers for the account and partner boxes,
 * shapes the grid, and pre-fills the due-date range from an optional reference date. List turns
 * each non-empty filter box into a filter and loads the service result into the grid. Select, or a
 * double-click, stores the focused row in AccountingEntryMap and closes with OK, so callers read
 * that property after the dialog returns OK.
 */
using System.Windows.Forms;
using ContractOne.DI.Accountings;
using ContractOne.DI.Sbo;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.ChartOfAccounts;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Button = Obberel.UI.Button;
using Control = System.Windows.Forms.Control;
using GridView = DevExpress.XtraGrid.Views.Grid.GridView;
using EditDateTime = Obberel.UI.EditDateTime;
using Application = Obberel.UI.Application;
using BaseEdit = DevExpress.XtraEditors.BaseEdit;
using ContractOne.UI.ExtentionsUI;
using Image = System.Drawing.Image;
using ContractOne.DI.Factory;

namespace ContractOne.UI.DistributionInvestors.AccountingsEntry;

public class AccountingEntryChooseFormList : Obberel.UI.Form
{
    #region Constructor / Dispose

    /// <summary>
    /// Optional. When null, SetInitialFilters leaves the due-date boxes empty.
    /// </summary>
    private readonly DateTime? _referenceDate;
    /// <summary>
    /// Read once in the constructor. Both lookup queries are built from it, so it must be set
    /// before FormatControls runs.
    /// </summary>
    private readonly string _companyDb;

    public AccountingEntryChooseFormList(DateTime? referenceDate)
    {
        // Must run first: every later step uses the designer-created controls.
        InitializeComponent();

        _referenceDate = referenceDate;
        _companyDb = Program.GetCompanyDb();
        FormatControls();
        SetAllText();
    }

    protected override void Dispose(bool disposing)
    {
        // components stays null when the designer added no container components.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void FormatControls()
    {
        // Lookups and grid columns are set up before the initial filters and the button handlers.
        // No handler can fire until construction ends.
        FormatChooseAccount();
        FormatChooseBusenessPartner();
        FormatGrid();
        SetInitialFilters();

        cmdOk.Click += CmdOkOnClick;
        cmdCancel.Click += CmdCancelOnClick;
        cmdList.Click += CmdListOnClick;
        cmdClear.Click += CmdClearOnClick;
    }

    private void CmdCancelOnClick(object sender, EventArgs e)
    {
        try
        {
            // Setting DialogResult before Close makes ShowDialog report Cancel to the caller.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void FormatChooseAccount()
    {
        ChartOfAccount chartOfAccount = new(_companyDb);
        TableQuery tableQueryBank = new(chartOfAccount, true, "CA");

        // The helper is not stored. The form relies only on what its construction does with the
        // account code and name boxes. VisbleColumns limits the lookup to code and name.
        ChooseFromListHelper _ = new(txtAccount, txtAccountName, tableQueryBank, ChartOfAccount.FieldsName.AcctCode, ChartOfAccount.FieldsName.AcctName, "Contas Contábeis")
        {
            VisbleColumns =
            {
                ChartOfAccount.FieldsName.AcctCode,
                ChartOfAccount.FieldsName.AcctName
            }
        };
    }

    private void FormatChooseBusenessPartner()
    {
        BusinessPartner chartOfBPartner = new(_companyDb);
        var tableQueryBp = new TableQuery(chartOfBPartner, true, "BP");

        // The partner lookup is built the same way and shows four columns: code, name, foreign
        // name and type.
        var chooseFromListHelper = new ChooseFromListHelper(txtCarCode, txtCardName, tableQueryBp,
            BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, "Parceiros")
        {
            VisbleColumns =
            {
                BusinessPartner.FieldsName.CardCode,
                BusinessPartner.FieldsName.CardName,
                BusinessPartner.FieldsName.CardFName,
                BusinessPartner.FieldsName.CardType
            }
        };
    }

    #endregion

    #region Entities

    #region Accessors

    /// <summary>
    /// Set only by SetSelectedAccountingEntry. It holds null until a row has been chosen.
    /// </summary>
    public AccountingEntryMap AccountingEntryMap { get; set; }

    #endregion

    #endregion

    #region Private Methods

    private void CmdOkOnClick(object sender, EventArgs e)
    {
        try
        {
            // Stored before DialogResult is set, so the value is in place when ShowDialog returns
            // OK. If this throws, the form stays open and shows the error.
            SetSelectedAccountingEntry();

            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void SetSelectedAccountingEntry()
    {
        // A focused row of another type makes the cast throw. CmdOkOnClick catches it and does not
        // close.
        var accountingEntry = (AccountingEntryMap)viewAccountingEntry.GetFocusedRow();
        AccountingEntryMap = accountingEntry;
    }


    private void CmdListOnClick(object sender, EventArgs e)
    {
        try
        {
            FillGrid();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void CmdClearOnClick(object sender, EventArgs e)
    {
        try
        {
            // The chained assignment empties all eight filter boxes. GetFilters then skips every
            // one, so the next List runs unfiltered, including the due-date range pre-filled at
            // start.
            txtAccount.Text = txtAccountName.Text = txtCarCode.Text = txtCardName.Text = txtRefDateStr.Text = txtRefDateEnd.Text = txtDueDateStr.Text = txtDueDateEnd.Text = string.Empty;
            // An empty list rather than null keeps the grid bound with no rows.
            grdAccountingEntry.DataSource = new List<AccountingEntryMap>();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void SetInitialFilters()
    {
        if (!_referenceDate.HasValue) return;

        // The range spans the whole month of the reference date. A date on the 15th of a 30-day
        // month gives the 1st to the 30th of that month.
        var startDate = _referenceDate.To<DateTime>().FirstDayOfMonth();
        var endDate = startDate.LastDayOfMonth();

        txtDueDateStr.EditValue = startDate;
        txtDueDateEnd.EditValue = endDate;
    }

    #endregion

    #region Grid

    private void FormatGrid()
    {
        // Grid columns are generated from the table-adapter field map of AccountingEntryMap, so
        // every mapped field gets a column before the removals below.
        TableAdapterFieldCollection collumnMap = DBContractOne.CreateObject<AccountingEntryMap>().Collumns;

        viewAccountingEntry.FormatGrid(collumnMap);

        // These five fields stay on the row objects but are not shown.
        viewAccountingEntry.Columns.Remove(viewAccountingEntry.Columns[AccountingEntryMap.FieldsName.Closed]);
        viewAccountingEntry.Columns.Remove(viewAccountingEntry.Columns[AccountingEntryMap.FieldsName.TransType]);
        viewAccountingEntry.Columns.Remove(viewAccountingEntry.Columns[AccountingEntryMap.FieldsName.BtfStatus]);
        viewAccountingEntry.Columns.Remove(viewAccountingEntry.Columns[AccountingEntryMap.FieldsName.CardName]);
        viewAccountingEntry.Columns.Remove(viewAccountingEntry.Columns[AccountingEntryMap.FieldsName.AcctName]);

        // ShortName can hold either an account code or a partner code, so its link decides the
        // target when clicked.
        viewAccountingEntry.Columns[AccountingEntryMap.FieldsName.ShortName].SetLinkedButton(ShowAccountOrBusenessPartner);
        // TransId always links to the journal posting.
        viewAccountingEntry.Columns[AccountingEntryMap.FieldsName.TransId].SetLinkedButton(BoLinkedObject.otJournalPosting);
        viewAccountingEntry.CustomDrawCell += ViewAccountingEntryOnCustomDrawCell;
        viewAccountingEntry.DoubleClick += ViewAccountingEntryOnDoubleClick;
    }

    private void ShowAccountOrBusenessPartner(object sender, ButtonPressedEventArgs e)
    {
        try
        {
            // Only a button-edit sender is handled. An empty code does nothing.
            if (sender is not ButtonEdit txt) return;

            var code = txt.EditValue?.ToString();
            if (string.IsNullOrEmpty(code)) return;

            // A dot marks an account code; anything else is a partner code. For example, "1.01.01"
            // opens the chart of accounts and "C0001" opens partners. The same single-value list
            // is built either way.
            bool isAccount = code.Contains(".");

            var args = new LinkedButtonEventArgs();
            if (isAccount)
            {
                args.LinkedObjectType = BoLinkedObject.otChartOfAccount;
                args.Values = new List<object> { code };
            }
            else
            {
                args.LinkedObjectType = BoLinkedObject.otPartners;
                args.Values = new List<object> { code };
            }

            // The object type and code are handed to the application's linked-button handling,
            // with this form passed as the first argument.
            Obberel.UI.Application.GetInstance().PeformLinkedButton(this, args);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void ViewAccountingEntryOnDoubleClick(object sender, EventArgs e)
    {
        try
        {
            // Routing through PerformClick keeps selection and closing in CmdOkOnClick only.
            cmdOk.PerformClick();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void ViewAccountingEntryOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        try
        {
            if (!viewAccountingEntry.IsValidRowHandle(e.RowHandle)) return;
            if (viewAccountingEntry.GetRow(e.RowHandle) is not AccountingEntryMap map) return;
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    #endregion

    #region DBContextMenu

    private void FillGrid()
    {
        IAccountingEntryFilters filters = GetFilters();
        // A new service is created for each listing, using the company connection taken from the
        // UI.
        AccountingEntryService service = new(SboCompany.SboCompanyFromUi);

        // The result replaces the whole grid source. BestFitColumns runs afterwards so widths fit
        // the new rows.
        grdAccountingEntry.DataSource = service.GetAccountingEntryForDistributionEvent(filters);
        viewAccountingEntry.BestFitColumns();
    }

    private IAccountingEntryFilters GetFilters()
    {
        // Each filter is set only when its box has text. Unset filters keep the defaults of
        // AccountingEntryFilters.
        AccountingEntryFilters filter = new();

        if (!string.IsNullOrEmpty(txtCarCode.Text))
        {
            filter.CardCode = txtCarCode.Text;
        }
        if (!string.IsNullOrEmpty(txtAccount.Text))
        {
            filter.Account = txtAccount.Text;
        }
        if (!string.IsNullOrEmpty(txtRefDateStr.Text))
        {
            // Emptiness is tested on Text, but the value is read from EditValue and converted to
            // DateTime.
            filter.RefDateStr = txtRefDateStr.EditValue.To<DateTime>();
        }
        if (!string.IsNullOrEmpty(txtRefDateEnd.Text))
        {
            filter.RefDateEnd = txtRefDateEnd.EditValue.To<DateTime>();
        }
        if (!string.IsNullOrEmpty(txtDueDateStr.Text))
        {
            filter.DueDateStr = txtDueDateStr.EditValue.To<DateTime>();
        }
        if (!string.IsNullOrEmpty(txtDueDateEnd.Text))
        {
            filter.DueDateEnd = txtDueDateEnd.EditValue.To<DateTime>();
        }

        return filter;
    }
    #endregion

    #region Helper Methods

    private bool UserConfirm(string message)
        => MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

    #region Translate

    /// <summary>
    /// Runs after FormatControls. It applies captions to the form, the group box, the labels and
    /// the four buttons.
    /// </summary>
    private void SetAllText()
    {
        this.SetText();
        groupBox1.SetText();
        staticText15.SetText();
        staticText1.SetText();


        staticText2.SetText();
        staticText4.SetText();
        staticText3.SetText();
        lblEndDate.SetText();

        cmdList.SetText();
        cmdClear.SetText();
        cmdCancel.SetText();
        cmdOk.SetText();
    }

    #endregion

    #endregion

    #region Windows Form Designer generated code

    private Obberel.UI.Button cmdOk;
    private System.Windows.Forms.ToolStripMenuItem menuItemAdd;
    private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
    private System.Windows.Forms.ToolStripMenuItem menuItemRemove;
    private System.Windows.Forms.ToolStripMenuItem menuItemList;
    private Obberel.UI.ContextMenu contextMenuForm;
    private Obberel.UI.GroupBox groupBox1;
    private Obberel.UI.StaticText staticText2;
    private Obberel.UI.EditDateTime txtRefDateStr;
    private Obberel.UI.EditDateTime txtRefDateEnd;
    private Obberel.UI.StaticText staticText3;
    private Obberel.UI.StaticText staticText4;
    private Obberel.UI.EditDateTime txtDueDateStr;
    private Obberel.UI.EditDateTime txtDueDateEnd;
    private Obberel.UI.StaticText lblEndDate;
    private Obberel.UI.LinkedButton lnkReleasedType;
    private Obberel.UI.StaticText staticText1;
    private Obberel.UI.LinkedButton lnkContract;
    private Obberel.UI.StaticText staticText15;
    private Obberel.UI.DataGrid grdAccountingEntry;
    private DevExpress.XtraGrid.Views.Grid.GridView viewAccountingEntry;
    private Obberel.UI.EditTextButton txtAccountName;
    private Obberel.UI.EditText txtAccount;
    private Obberel.UI.EditTextButton txtCardName;
    private Obberel.UI.EditText txtCarCode;
    private Obberel.UI.Button cmdList;
    private Obberel.UI.Button cmdClear;
    private Obberel.UI.Button cmdCancel;
    /// <summary>
    /// Created by the designer when needed and released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Designer layout. Each BeginInit and SuspendLayout at the top is matched by EndInit or
    /// ResumeLayout at the end. The four date boxes share one regular-expression mask for
    /// day/month/year, and the partner and account code boxes use numeric masks with no decimals.
    /// </summary>
    private void InitializeComponent()
    {
        grdAccountingEntry = new Obberel.UI.DataGrid();
        contextMenuForm = new Obberel.UI.ContextMenu();
        menuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
        menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
        menuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
        menuItemList = new System.Windows.Forms.ToolStripMenuItem();
        viewAccountingEntry = new DevExpress.XtraGrid.Views.Grid.GridView();
        cmdOk = new Obberel.UI.Button();
        cmdCancel = new Obberel.UI.Button();
        groupBox1 = new Obberel.UI.GroupBox();
        staticText2 = new Obberel.UI.StaticText();
        txtRefDateStr = new Obberel.UI.EditDateTime();
        txtRefDateEnd = new Obberel.UI.EditDateTime();
        staticText3 = new Obberel.UI.StaticText();
        cmdClear = new Obberel.UI.Button();
        cmdList = new Obberel.UI.Button();
        staticText4 = new Obberel.UI.StaticText();
        txtDueDateStr = new Obberel.UI.EditDateTime();
        txtDueDateEnd = new Obberel.UI.EditDateTime();
        lblEndDate = new Obberel.UI.StaticText();
        lnkReleasedType = new Obberel.UI.LinkedButton();
        txtCarCode = new Obberel.UI.EditText();
        staticText1 = new Obberel.UI.StaticText();
        txtCardName = new Obberel.UI.EditTextButton();
        lnkContract = new Obberel.UI.LinkedButton();
        txtAccount = new Obberel.UI.EditText();
        staticText15 = new Obberel.UI.StaticText();
        txtAccountName = new Obberel.UI.EditTextButton();
        ((System.ComponentModel.ISupportInitialize)grdAccountingEntry).BeginInit();
        contextMenuForm.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)viewAccountingEntry).BeginInit();
        groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)txtRefDateStr.Properties.CalendarTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtRefDateStr.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtRefDateEnd.Properties.CalendarTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtRefDateEnd.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtDueDateStr.Properties.CalendarTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtDueDateStr.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtDueDateEnd.Properties.CalendarTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtDueDateEnd.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtCarCode.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtCardName.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtAccount.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtAccountName.Properties).BeginInit();
        SuspendLayout();
        // 
        // grdAccountingEntry
        // 
        grdAccountingEntry.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        grdAccountingEntry.ContextMenuStrip = contextMenuForm;
        grdAccountingEntry.DontSavePosition = false;
        grdAccountingEntry.Font = new System.Drawing.Font("Tahoma", 7.25F);
        grdAccountingEntry.Location = new System.Drawing.Point(7, 130);
        grdAccountingEntry.MainView = viewAccountingEntry;
        grdAccountingEntry.Name = "grdAccountingEntry";
        grdAccountingEntry.Size = new System.Drawing.Size(740, 327);
        grdAccountingEntry.TabIndex = 1;
        grdAccountingEntry.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewAccountingEntry });
        // 
        // contextMenuForm
        // 
        contextMenuForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemAdd, menuItemEdit, menuItemRemove, menuItemList });
        contextMenuForm.Name = "contextMenuProject";
        contextMenuForm.Size = new System.Drawing.Size(126, 92);
        // 
        // menuItemAdd
        // 
        menuItemAdd.Name = "menuItemAdd";
        menuItemAdd.Size = new System.Drawing.Size(125, 22);
        menuItemAdd.Text = "Adicionar";
        // 
        // menuItemEdit
        // 
        menuItemEdit.Name = "menuItemEdit";
        menuItemEdit.Size = new System.Drawing.Size(125, 22);
        menuItemEdit.Text = "Editar";
        // 
        // menuItemRemove
        // 
        menuItemRemove.Name = "menuItemRemove";
        menuItemRemove.Size = new System.Drawing.Size(125, 22);
        menuItemRemove.Text = "Remover";
        // 
        // menuItemList
        // 
        menuItemList.Name = "menuItemList";
        menuItemList.Size = new System.Drawing.Size(125, 22);
        menuItemList.Text = "Listar";
        // 
        // viewAccountingEntry
        // 
        viewAccountingEntry.GridControl = grdAccountingEntry;
        viewAccountingEntry.Name = "viewAccountingEntry";
        viewAccountingEntry.OptionsSelection.MultiSelect = true;
        viewAccountingEntry.OptionsView.ColumnAutoWidth = false;
        viewAccountingEntry.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
        viewAccountingEntry.OptionsView.ShowDetailButtons = false;
        viewAccountingEntry.OptionsView.ShowGroupPanel = false;
        // 
        // cmdOk
        // 
        cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        cmdOk.Location = new System.Drawing.Point(7, 469);
        cmdOk.Name = "cmdOk";
        cmdOk.Size = new System.Drawing.Size(75, 23);
        cmdOk.TabIndex = 2;
        cmdOk.Text = "Selecionar";
        // 
        // cmdCancel
        // 
        cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        cmdCancel.Location = new System.Drawing.Point(88, 469);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new System.Drawing.Size(75, 23);
        cmdCancel.TabIndex = 3;
        cmdCancel.Text = "Cancelar";
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(staticText2);
        groupBox1.Controls.Add(txtRefDateEnd);
        groupBox1.Controls.Add(staticText3);
        groupBox1.Controls.Add(cmdClear);
        groupBox1.Controls.Add(cmdList);
        groupBox1.Controls.Add(txtRefDateStr);
        groupBox1.Controls.Add(staticText4);
        groupBox1.Controls.Add(txtDueDateEnd);
        groupBox1.Controls.Add(lblEndDate);
        groupBox1.Controls.Add(txtDueDateStr);
        groupBox1.Controls.Add(lnkReleasedType);
        groupBox1.Controls.Add(staticText1);
        groupBox1.Controls.Add(txtCarCode);
        groupBox1.Controls.Add(txtCardName);
        groupBox1.Controls.Add(lnkContract);
        groupBox1.Controls.Add(staticText15);
        groupBox1.Controls.Add(txtAccount);
        groupBox1.Controls.Add(txtAccountName);
        groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        groupBox1.ForeColor = System.Drawing.Color.DimGray;
        groupBox1.Location = new System.Drawing.Point(8, 8);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new System.Drawing.Size(739, 116);
        groupBox1.TabIndex = 0;
        groupBox1.TabStop = false;
        groupBox1.Text = "Filtros";
        // 
        // staticText2
        // 
        staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        staticText2.LinkedTo = txtRefDateStr;
        staticText2.Location = new System.Drawing.Point(7, 61);
        staticText2.Name = "staticText2";
        staticText2.Size = new System.Drawing.Size(131, 20);
        staticText2.TabIndex = 8;
        staticText2.Text = "Lançamento";
        // 
        // txtRefDateStr
        // 
        txtRefDateStr.DataSourceInformation = null;
        txtRefDateStr.EditValue = null;
        txtRefDateStr.Location = new System.Drawing.Point(138, 61);
        txtRefDateStr.Name = "txtRefDateStr";
        txtRefDateStr.Properties.Appearance.Options.UseTextOptions = true;
        txtRefDateStr.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        txtRefDateStr.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        txtRefDateStr.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
        txtRefDateStr.Properties.AppearanceFocused.Options.UseTextOptions = true;
        txtRefDateStr.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
        txtRefDateStr.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        txtRefDateStr.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
        txtRefDateStr.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        txtRefDateStr.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton() });
        txtRefDateStr.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
        txtRefDateStr.Properties.Mask.MaskType = MaskType.RegEx;
        txtRefDateStr.Properties.Mask.ShowPlaceHolders = false;
        txtRefDateStr.Properties.Mask.UseMaskAsDisplayFormat = true;
        txtRefDateStr.Size = new System.Drawing.Size(78, 20);
        txtRefDateStr.TabIndex = 9;
        // 
        // txtRefDateEnd
        // 
        txtRefDateEnd.DataSourceInformation = null;
        txtRefDateEnd.EditValue = null;
        txtRefDateEnd.Location = new System.Drawing.Point(255, 61);
        txtRefDateEnd.Name = "txtRefDateEnd";
        txtRefDateEnd.Properties.Appearance.Options.UseTextOptions = true;
        txtRefDateEnd.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        txtRefDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        txtRefDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
        txtRefDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
        txtRefDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
        txtRefDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        txtRefDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
        txtRefDateEnd.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        txtRefDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton() });
        txtRefDateEnd.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
        txtRefDateEnd.Properties.Mask.MaskType = MaskType.RegEx;
        txtRefDateEnd.Properties.Mask.ShowPlaceHolders = false;
        txtRefDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
        txtRefDateEnd.Size = new System.Drawing.Size(78, 20);
        txtRefDateEnd.TabIndex = 11;
        // 
        // staticText3
        // 
        staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        staticText3.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        staticText3.LinkedTo = txtRefDateEnd;
        staticText3.Location = new System.Drawing.Point(219, 61);
        staticText3.Name = "staticText3";
        staticText3.Size = new System.Drawing.Size(36, 20);
        staticText3.TabIndex = 10;
        staticText3.Text = "até";
        // 
        // cmdClear
        // 
        cmdClear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        cmdClear.Location = new System.Drawing.Point(539, 51);
        cmdClear.Name = "cmdClear";
        cmdClear.Size = new System.Drawing.Size(58, 23);
        cmdClear.TabIndex = 2;
        cmdClear.Text = "Limpar";
        // 
        // cmdList
        // 
        cmdList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        cmdList.Location = new System.Drawing.Point(539, 22);
        cmdList.Name = "cmdList";
        cmdList.Size = new System.Drawing.Size(58, 23);
        cmdList.TabIndex = 2;
        cmdList.Text = "Listar";
        // 
        // staticText4
        // 
        staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        staticText4.LinkedTo = txtDueDateStr;
        staticText4.Location = new System.Drawing.Point(7, 84);
        staticText4.Name = "staticText4";
        staticText4.Size = new System.Drawing.Size(131, 20);
        staticText4.TabIndex = 12;
        staticText4.Text = "Vencimento";
        // 
        // txtDueDateStr
        // 
        txtDueDateStr.DataSourceInformation = null;
        txtDueDateStr.EditValue = null;
        txtDueDateStr.Location = new System.Drawing.Point(138, 84);
        txtDueDateStr.Name = "txtDueDateStr";
        txtDueDateStr.Properties.Appearance.Options.UseTextOptions = true;
        txtDueDateStr.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        txtDueDateStr.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        txtDueDateStr.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
        txtDueDateStr.Properties.AppearanceFocused.Options.UseTextOptions = true;
        txtDueDateStr.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
        txtDueDateStr.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        txtDueDateStr.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
        txtDueDateStr.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        txtDueDateStr.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton() });
        txtDueDateStr.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
        txtDueDateStr.Properties.Mask.MaskType = MaskType.RegEx;
        txtDueDateStr.Properties.Mask.ShowPlaceHolders = false;
        txtDueDateStr.Properties.Mask.UseMaskAsDisplayFormat = true;
        txtDueDateStr.Size = new System.Drawing.Size(78, 20);
        txtDueDateStr.TabIndex = 13;
        // 
        // txtDueDateEnd
        // 
        txtDueDateEnd.DataSourceInformation = null;
        txtDueDateEnd.EditValue = null;
        txtDueDateEnd.Location = new System.Drawing.Point(255, 84);
        txtDueDateEnd.Name = "txtDueDateEnd";
        txtDueDateEnd.Properties.Appearance.Options.UseTextOptions = true;
        txtDueDateEnd.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        txtDueDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        txtDueDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
        txtDueDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
        txtDueDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
        txtDueDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        txtDueDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
        txtDueDateEnd.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        txtDueDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton() });
        txtDueDateEnd.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
        txtDueDateEnd.Properties.Mask.MaskType = MaskType.RegEx;
        txtDueDateEnd.Properties.Mask.ShowPlaceHolders = false;
        txtDueDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
        txtDueDateEnd.Size = new System.Drawing.Size(78, 20);
        txtDueDateEnd.TabIndex = 15;
        // 
        // lblEndDate
        // 
        lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        lblEndDate.LinkedTo = txtDueDateEnd;
        lblEndDate.Location = new System.Drawing.Point(219, 84);
        lblEndDate.Name = "lblEndDate";
        lblEndDate.Size = new System.Drawing.Size(36, 20);
        lblEndDate.TabIndex = 14;
        lblEndDate.Text = "até";
        // 
        // lnkReleasedType
        // 
        lnkReleasedType.LinkedTo = txtCarCode;
        lnkReleasedType.Location = new System.Drawing.Point(117, 41);
        lnkReleasedType.Name = "lnkReleasedType";
        lnkReleasedType.Size = new System.Drawing.Size(20, 14);
        lnkReleasedType.TabIndex = 5;
        lnkReleasedType.Text = "linkedButton2";
        // 
        // txtCarCode
        // 
        txtCarCode.DataSourceInformation = null;
        txtCarCode.DataType = BoDataType.dt_LONG_NUMBER;
        txtCarCode.Location = new System.Drawing.Point(138, 41);
        txtCarCode.Name = "txtCarCode";
        txtCarCode.Properties.AllowMouseWheel = false;
        txtCarCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        txtCarCode.Properties.Appearance.Options.UseFont = true;
        txtCarCode.Properties.Appearance.Options.UseTextOptions = true;
        txtCarCode.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        txtCarCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtCarCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
        txtCarCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
        txtCarCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
        txtCarCode.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtCarCode.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtCarCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtCarCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        txtCarCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        txtCarCode.Properties.AutoHeight = false;
        txtCarCode.Properties.DisplayFormat.FormatString = "f0";
        txtCarCode.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        txtCarCode.Properties.EditFormat.FormatString = "f0";
        txtCarCode.Properties.EditFormat.FormatType = FormatType.Numeric;
        txtCarCode.Properties.Mask.EditMask = "f0";
        txtCarCode.Properties.Mask.MaskType = MaskType.Numeric;
        txtCarCode.Size = new System.Drawing.Size(78, 17);
        txtCarCode.TabIndex = 6;
        // 
        // staticText1
        // 
        staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        staticText1.LinkedTo = txtCarCode;
        staticText1.Location = new System.Drawing.Point(7, 41);
        staticText1.Name = "staticText1";
        staticText1.Size = new System.Drawing.Size(131, 17);
        staticText1.TabIndex = 4;
        staticText1.Text = "Parceiro";
        // 
        // txtCardName
        // 
        txtCardName.DataSourceInformation = null;
        txtCardName.Location = new System.Drawing.Point(217, 41);
        txtCardName.Name = "txtCardName";
        txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        txtCardName.Properties.Appearance.Options.UseFont = true;
        txtCardName.Properties.Appearance.Options.UseTextOptions = true;
        txtCardName.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
        txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
        txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
        txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
        txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
        txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
        txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        txtCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        txtCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
        txtCardName.Properties.AutoHeight = false;
        txtCardName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        txtCardName.Properties.DisplayFormat.FormatString = "f0";
        txtCardName.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        txtCardName.Properties.EditFormat.FormatString = "f0";
        txtCardName.Properties.EditFormat.FormatType = FormatType.Numeric;
        txtCardName.Size = new System.Drawing.Size(274, 17);
        txtCardName.TabIndex = 7;
        // 
        // lnkContract
        // 
        lnkContract.LinkedTo = txtAccount;
        lnkContract.Location = new System.Drawing.Point(117, 22);
        lnkContract.Name = "lnkContract";
        lnkContract.Size = new System.Drawing.Size(20, 14);
        lnkContract.TabIndex = 1;
        lnkContract.Text = "linkedButton2";
        // 
        // txtAccount
        // 
        txtAccount.DataSourceInformation = null;
        txtAccount.DataType = BoDataType.dt_LONG_NUMBER;
        txtAccount.Location = new System.Drawing.Point(138, 21);
        txtAccount.Name = "txtAccount";
        txtAccount.Properties.AllowMouseWheel = false;
        txtAccount.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        txtAccount.Properties.Appearance.Options.UseFont = true;
        txtAccount.Properties.Appearance.Options.UseTextOptions = true;
        txtAccount.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        txtAccount.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtAccount.Properties.AppearanceDisabled.Options.UseBackColor = true;
        txtAccount.Properties.AppearanceDisabled.Options.UseForeColor = true;
        txtAccount.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
        txtAccount.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtAccount.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtAccount.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtAccount.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        txtAccount.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        txtAccount.Properties.AutoHeight = false;
        txtAccount.Properties.DisplayFormat.FormatString = "f0";
        txtAccount.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        txtAccount.Properties.EditFormat.FormatString = "f0";
        txtAccount.Properties.EditFormat.FormatType = FormatType.Numeric;
        txtAccount.Properties.Mask.EditMask = "f0";
        txtAccount.Properties.Mask.MaskType = MaskType.Numeric;
        txtAccount.Size = new System.Drawing.Size(78, 17);
        txtAccount.TabIndex = 2;
        // 
        // staticText15
        // 
        staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        staticText15.ForeColor = System.Drawing.Color.DimGray;
        staticText15.LinkedTo = txtAccount;
        staticText15.Location = new System.Drawing.Point(7, 21);
        staticText15.Name = "staticText15";
        staticText15.Size = new System.Drawing.Size(131, 17);
        staticText15.TabIndex = 0;
        staticText15.Text = "Conta Contábil";
        // 
        // txtAccountName
        // 
        txtAccountName.DataSourceInformation = null;
        txtAccountName.Location = new System.Drawing.Point(217, 21);
        txtAccountName.Name = "txtAccountName";
        txtAccountName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        txtAccountName.Properties.Appearance.Options.UseFont = true;
        txtAccountName.Properties.Appearance.Options.UseTextOptions = true;
        txtAccountName.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        txtAccountName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtAccountName.Properties.AppearanceDisabled.Options.UseBackColor = true;
        txtAccountName.Properties.AppearanceDisabled.Options.UseForeColor = true;
        txtAccountName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        txtAccountName.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
        txtAccountName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
        txtAccountName.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtAccountName.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtAccountName.Properties.AppearanceFocused.Options.UseTextOptions = true;
        txtAccountName.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
        txtAccountName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtAccountName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        txtAccountName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        txtAccountName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        txtAccountName.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
        txtAccountName.Properties.AutoHeight = false;
        txtAccountName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        txtAccountName.Properties.DisplayFormat.FormatString = "f0";
        txtAccountName.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        txtAccountName.Properties.EditFormat.FormatString = "f0";
        txtAccountName.Properties.EditFormat.FormatType = FormatType.Numeric;
        txtAccountName.Size = new System.Drawing.Size(274, 17);
        txtAccountName.TabIndex = 3;
        // 
        // AccountingEntryChooseFormList
        // 
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(755, 504);
        Controls.Add(groupBox1);
        Controls.Add(cmdCancel);
        Controls.Add(cmdOk);
        Controls.Add(grdAccountingEntry);
        IconOptions.ShowIcon = false;
        Name = "AccountingEntryChooseFormList";
        Text = "Lançamentos Contábeis";
        ((System.ComponentModel.ISupportInitialize)grdAccountingEntry).EndInit();
        contextMenuForm.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)viewAccountingEntry).EndInit();
        groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)txtRefDateStr.Properties.CalendarTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtRefDateStr.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtRefDateEnd.Properties.CalendarTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtRefDateEnd.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtDueDateStr.Properties.CalendarTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtDueDateStr.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtDueDateEnd.Properties.CalendarTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtDueDateEnd.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtCarCode.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtCardName.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtAccount.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtAccountName.Properties).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
