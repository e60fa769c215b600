/*
 * A wizard form that imports contract data from spreadsheet workbooks. Picking a file through any
 * file box copies its path into the other boxes that are still empty and loads the workbook's
 * sheet names into their sheet combos. A list step reads the chosen sheet into a DataTable, checks
 * its columns and binds it to an editable grid, storing the table in a field. A forward move onto
 * the process page validates those stored tables and passes them to the standard or the equipment
 * service for import or re-import. _isEquipmentContract, set by an option button, decides which
 * pages, tables and service are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;


using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations.ImportatinSheet;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using DevExpress.XtraWizard;

using LicenseControlLib;

using Obberel.Framework;
using Obberel.UI;

using SAPbobsCOM;

using BoFormMode = Obberel.UI.BoFormMode;
using static ContractOne.Common.Localizations.LanguageExtension;
using ContractOne.DependencyInjection;
using DevExpress.XtraReports;

namespace ContractOne.UI.Importation.ImpotationSpreadSheet;

public partial class DocumentSheetWizard : Obberel.UI.Form, IFormLanguage
{
    /// <summary>
    /// Header table stored by FillGridSheetHeader; it is validated and passed to every import and
    /// re-import call in both modes.
    /// </summary>
    private DataTable _sheetHeader;
    /// <summary>
    /// Line table, validated and imported only when _isEquipmentContract is false.
    /// </summary>
    private DataTable _sheetLine;
    /// <summary>
    /// Grouped-item table, validated and imported only in equipment mode, together with
    /// _sheetEquipment.
    /// </summary>
    private DataTable _sheetGrupedIten;
    private DataTable _sheetEquipment;
    /// <summary>
    /// Resolved in the constructor; it reads sheet names and sheets, validates files, sheets and
    /// columns, and runs the non-equipment import.
    /// </summary>
    private readonly IImportationSheetService _sheetService;
    /// <summary>
    /// Used for import and re-import only when _isEquipmentContract is true.
    /// </summary>
    private readonly IImportationSheetEquipmentService _sheetEquipmentService;
    /// <summary>
    /// While true, both page-change handlers send the wizard back to the process page; the import
    /// methods and the finally block of the page-changed handler set it back to false.
    /// </summary>
    private bool _inProcess;
    /// <summary>
    /// Passed, along with _sheetEnterprises and _sheetProducts, to the parameters of every import
    /// and re-import call in both modes.
    /// </summary>
    private DataTable _sheetSalesInformation;
    private DataTable _sheetEnterprises;
    private DataTable _sheetProducts;
    /// <summary>
    /// Copied from optBtnCustomerEquipment; it selects the visible pages, the tables validated on
    /// the process page, the service that imports and the grid fill on the completion page.
    /// </summary>
    private bool _isEquipmentContract;
    private WizardControl wizardImporter;
    private WelcomeWizardPage welcomeWizardPage1;
    private CompletionWizardPage completionWizardPage1;
    private WizardPage wizardPageHeader;
    private Obberel.UI.DataGrid grdSheetHeader;
    private GridView viewSheetHeader;
    private Obberel.UI.ComboBox cboSheetsHeader;
    private Obberel.UI.StaticText staticText2;
    private Obberel.UI.StaticText staticText1;
    private Obberel.UI.EditTextButton txtFileHeader;
    private WizardPage wizardPageLine;
    private Obberel.UI.EditTextButton txtFileLine;
    private Obberel.UI.DataGrid grdLine;
    private GridView viewLine;
    private Obberel.UI.ComboBox cboSheetLine;
    private Obberel.UI.StaticText staticText3;
    private Obberel.UI.StaticText staticText4;
    private Obberel.UI.Button btnHeaderList;
    private Obberel.UI.Button btnLineList;
    private Obberel.UI.OptionBtn optBtnProvider;
    private Obberel.UI.OptionBtn optBtnCustomer;
    private WizardPage wizardPageProcess;
    private WizardPage wizardPageHist;
    private Obberel.UI.DataGrid grdHist;
    private GridView viewHist;
    private Obberel.UI.Button btnReimport;
    private Obberel.UI.CheckBox chkReimport;
    private Obberel.UI.CheckBox chkCleanDataHist;
    private Obberel.UI.StaticText staticText5;
    private System.Windows.Forms.LinkLabel linkLabelCnt;
    private DevExpress.Utils.ToolTipController toolTipController1;
    private WizardPage wizardPage1;
    private DevExpress.XtraEditors.Controls.ImageSlider imageSlider1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox1;
    private SplashScreenManager splashScreenManager1;
    private Obberel.UI.StaticText staticText6;
    private Obberel.UI.DataGrid grdDocSheet;
    private GridView grdViewDocSheet;
    private XtraTabControl xtraTabControl1;
    private XtraTabPage xtraTabPageDocSheet;
    private Obberel.UI.DataGrid grdDocSheetImported;
    private GridView grdViewDocSheetImported;
    private XtraTabPage xtraTabPageHist;
    private WizardPage wizardPageEnterprise;
    private Obberel.UI.Button btnEnterpriseList;
    private Obberel.UI.EditTextButton txtFileEnterprise;
    private Obberel.UI.DataGrid gridEnterprises;
    private GridView viewEnterprises;
    private Obberel.UI.ComboBox cboSheetEnterprise;
    private Obberel.UI.StaticText staticText7;
    private Obberel.UI.StaticText staticText8;
    private WizardPage wizardPageSelesInformation;
    private Obberel.UI.Button btnSalesInformationList;
    private Obberel.UI.EditTextButton txtFileSalesInformation;
    private Obberel.UI.DataGrid gridSalesInformation;
    private GridView viewSalesInformation;
    private Obberel.UI.StaticText staticText9;
    private Obberel.UI.StaticText staticText10;
    private Obberel.UI.ComboBox cboSheetSalesInformation;
    private WizardPage wizardPageProduct;
    private Obberel.UI.Button btnProductList;
    private Obberel.UI.EditTextButton txtFileProduct;
    private Obberel.UI.DataGrid gridProduct;
    private GridView viewProduct;
    private Obberel.UI.ComboBox cboSheetProduct;
    private Obberel.UI.StaticText lbSheetProduct;
    private Obberel.UI.StaticText lbFileProduct;
    private WizardPage wizardPageGrouperItem;
    private Obberel.UI.Button btnGrouperItem;
    private Obberel.UI.EditTextButton txtFileGrupedIten;
    private Obberel.UI.DataGrid grdGrouperItem;
    private GridView viewGrouperItem;
    private Obberel.UI.ComboBox cboSheetGrouperItem;
    private Obberel.UI.StaticText staticText11;
    private Obberel.UI.StaticText staticText12;
    private WizardPage wizardPageEquipment;
    private Obberel.UI.Button btnEquipment;
    private Obberel.UI.EditTextButton txtFileEquipment;
    private Obberel.UI.DataGrid grdEquipment;
    private GridView viewEquipment;
    private Obberel.UI.ComboBox cboSheetEquipment;
    private Obberel.UI.StaticText staticText13;
    private Obberel.UI.StaticText staticText14;
    private Obberel.UI.OptionBtn optBtnCustomerEquipment;
    private System.Windows.Forms.LinkLabel linkLabelCntEquipment;
    private Obberel.UI.CheckBox chkCreatAdditive;
    /// <summary>
    /// Replaced with a new empty list each time the process page runs, before the import parameters
    /// are built from it.
    /// </summary>
    private List<SheetDataHist> _dataHists = new List<SheetDataHist>();
    /// <summary>
    /// Filled from the service in FillGridSheetHeader in re-import mode and handed back through the
    /// service's IdsToReimport property.
    /// </summary>
    private List<int> _idsToReimport = new List<int>();
    private IContainer components = null;

    /// <summary>
    /// Builds the controls, applies the localized text, formats the grids, resolves the services
    /// and wires events last, so no handler added in AsignEvent can run before the services are
    /// set.
    /// </summary>
    public DocumentSheetWizard()
    {
        InitializeComponent();

        SetAllText();

        // ClosingDelay is in milliseconds, so the wait form stays open half a second after it is
        // asked to close.
        splashScreenManager1 = new SplashScreenManager(this, typeof(ProgressWaitForm),
            true, true)
        { ClosingDelay = 500 };

        // One DBContractOne instance serves all three grid-formatting calls.
        var dbContractOne = new DBContractOne();
        FormatDataHist(dbContractOne);

        // The pending and imported document-sheet grids are given the same format.
        FormatDocumentSheet(dbContractOne, grdViewDocSheet);
        FormatDocumentSheet(dbContractOne, grdViewDocSheetImported);

        _sheetService = AppContractOneKernel.Resolve<IImportationSheetService>(this);
        _sheetEquipmentService = AppContractOneKernel.Resolve<IImportationSheetEquipmentService>(this);
        AsignEvent();
    }

    /// <summary>
    /// The header, line, grouped-item and equipment boxes fill all seven file boxes, the
    /// sales-information box fills three, the enterprise box two and the product box only itself.
    /// </summary>
    private void AsignEvent()
    {
        txtFileHeader.Click += TxtFile_Click;
        txtFileLine.Click += TxtFileLine_Click;
        txtFileGrupedIten.Click += txtFileGrupedIten_Click;
        txtFileEquipment.Click += txtFileEquipment_Click;
        txtFileSalesInformation.Click += TxtFileSalesInformation_Click;
        txtFileEnterprise.Click += TxtFileEnterprise_Click;
        txtFileProduct.Click += TxtFileProduct_Click;
        // Changing runs before the switch and can cancel it, and Changed runs the import once the
        // new page is current.
        wizardImporter.SelectedPageChanged += WizardImporter_SelectedPageChanged;
        wizardImporter.SelectedPageChanging += WizardImporter_SelectedPageChanging;
        chkReimport.CheckedChanged += ChkReimport_CheckedChanged;
        chkCreatAdditive.CheckedChanged += chkCreatAdditive_CheckedChanged;
        optBtnCustomerEquipment.CheckedChanged += OptBtnCustomerEquipment_CheckedChanged;

    }

    /// <summary>
    /// Checking the option hides the line, sales, enterprise and product pages and shows the
    /// grouped-item and equipment pages; unchecking it reverses each of the six flags.
    /// </summary>
    private void OptBtnCustomerEquipment_CheckedChanged(object sender, EventArgs e)
    {
        _isEquipmentContract = optBtnCustomerEquipment.Checked;
        wizardPageLine.Visible = !_isEquipmentContract;
        wizardPageSelesInformation.Visible = !_isEquipmentContract;
        wizardPageEnterprise.Visible = !_isEquipmentContract;
        wizardPageProduct.Visible = !_isEquipmentContract;
        wizardPageGrouperItem.Visible = _isEquipmentContract;
        wizardPageEquipment.Visible = _isEquipmentContract;
    }

    /// <summary>
    /// The chosen path goes to the enterprise and product boxes, each only if it is still empty.
    /// </summary>
    private void TxtFileEnterprise_Click(object sender, EventArgs e)
    {
        try
        {
            // An empty result means the dialog was cancelled; a file rejected by ValidFile throws
            // and is shown on the status bar.
            string file = GetFile();
            if (file.IsNullOrEmpty())
                return;
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            FillFileLines(txtFileEnterprise, file);
            FillFileLines(txtFileProduct, file);
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    /// <summary>
    /// The chosen path goes to the sales, enterprise and product boxes, each only if it is still
    /// empty.
    /// </summary>
    private void TxtFileSalesInformation_Click(object sender, EventArgs e)
    {
        try
        {
            string file = GetFile();
            if (file.IsNullOrEmpty())
                return;
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            List<string> spreadSheets = _sheetService.GetSheetNames(file);
            FillFileLines(txtFileSalesInformation, file);
            FillFileLines(txtFileEnterprise, file);
            FillFileLines(txtFileProduct, file);
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }


    /// <summary>
    /// Re-import and history cleaning cannot both be checked: checking re-import clears and
    /// disables the clean box, and unchecking it re-enables the box while leaving it unchecked.
    /// </summary>
    private void ChkReimport_CheckedChanged(object sender, EventArgs e)
    {
        chkCleanDataHist.Checked = !chkReimport.Checked && chkCleanDataHist.Checked;
        chkCleanDataHist.Enabled = !chkReimport.Checked;
    }

    /// <summary>
    /// Additive mode and equipment mode cannot both be checked: checking it shows the notice and
    /// unchecks the equipment option, whose handler then restores the non-equipment pages.
    /// </summary>
    private void chkCreatAdditive_CheckedChanged(object sender, EventArgs e)
    {
        if (chkCreatAdditive.Checked)
        {
            MessageBox(i18n("Esta função permite criar aditivos e novos contratos, conforme busca da coluna DocEntry"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            optBtnCustomerEquipment.Checked = false;
        }


        // This runs outside the if, so unchecking additive mode enables the equipment option
        // again.
        optBtnCustomerEquipment.Enabled = !chkCreatAdditive.Checked;
    }

    /// <summary>
    /// Forward moves onto the history page are cancelled, so that page can only be reached by
    /// moving backward.
    /// </summary>
    private void WizardImporter_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
    {
        try
        {
            if (_inProcess)
                SetPage(wizardPageProcess);
            e.Cancel = IsPageHist(e.Page) && Direction.Forward.Equals(e.Direction);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// The equipment path takes the grouped-item and equipment tables in place of the line table,
    /// and only the standard service gets the additive flag.
    /// </summary>
    private void ImportSheet()
    {
        if (_isEquipmentContract)
        {
            var importSheetParam = new ImportationSheetParam(_sheetHeader, _sheetGrupedIten, _sheetEquipment, _sheetSalesInformation, _sheetEnterprises, _sheetProducts, GetContractType(),_dataHists);
            // If the service throws, _inProcess is left as it is here; the finally block of the
            // page-changed handler resets it.
            _sheetEquipmentService.ImporSheet(importSheetParam);
            _inProcess = false;
        }
        else
        {
            var importSheetParam = new ImportationSheetParam(_sheetHeader, _sheetLine, _sheetSalesInformation, _sheetEnterprises, _sheetProducts, GetContractType(),_dataHists);
            _sheetService.ImporSheet(importSheetParam, chkCreatAdditive.Checked);
            _inProcess = false;
        }
    }

    /// <summary>
    /// Same as ImportSheet, with the ids to re-import added as the last argument of each parameter
    /// object.
    /// </summary>
    private void ReImportSheet(List<int> sheetIds)
    {
        if (_isEquipmentContract)
        {
            var importSheetParam = new ImportationSheetParam(_sheetHeader, _sheetGrupedIten, _sheetEquipment, _sheetSalesInformation, _sheetEnterprises, _sheetProducts, GetContractType(), _dataHists, sheetIds);
            _sheetEquipmentService.ReImporSheet(importSheetParam);
            _inProcess = false;
        }
        else
        {
            var importSheetParam = new ImportationSheetParam(_sheetHeader, _sheetLine, _sheetSalesInformation, _sheetEnterprises, _sheetProducts, GetContractType(), _dataHists, sheetIds);
            _sheetService.ReImporSheet(importSheetParam, chkCreatAdditive.Checked);
            _inProcess = false;
        }
    }
    /// <summary>
    /// In re-import mode the ids are read from the service first, then history is deleted, then the
    /// re-import runs with the ids read before the deletion.
    /// </summary>
    private void ImportOrReimportSheets()
    {
        if (chkReimport.Checked)
        {
            var sheetIds = _sheetService.GetDocImportIds();            
            DeleteDataHist();
            ReImportSheet(sheetIds);
        }
        else
            ImportSheet();
    }
    /// <summary>
    /// Acts only on forward moves. Entering the process page validates the stored tables and
    /// imports them, and entering the completion page fills the document grid. Any failure sends
    /// the wizard back one page and shows the error.
    /// </summary>
    private void WizardImporter_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
    {
        try
        {
            if (_inProcess)
                SetPage(wizardPageProcess);
            // Backward moves only get the _inProcess check and the cleanup in finally.
            if (Direction.Forward != e.Direction)
                return;

            if (IsPageProcess(e.Page))
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // History is deleted here only outside re-import mode; in re-import mode
                // ImportOrReimportSheets deletes it, so each run deletes history at most once.
                if (chkCleanDataHist.Checked && !chkReimport.Checked)
                    DeleteDataHist();
                // The list is replaced before validation, so a run that fails validation still
                // leaves an empty list.
                _dataHists = new List<SheetDataHist>();

                // The header sheet is validated in both modes; the other checks depend on the
                // mode.
                _sheetService.ValidSheet(_sheetHeader);

                if (!_isEquipmentContract)
                    _sheetService.ValidSheet(_sheetLine);

                if (_isEquipmentContract)
                {
                    _sheetService.ValidSheet(_sheetGrupedIten);
                    _sheetService.ValidSheet(_sheetEquipment);
                }

                // This is called before the import, so whatever it subscribes is in place when the
                // import runs.
                SignEventsFromProgressBar(_sheetService);
                ImportOrReimportSheets();

                // Both import methods set _inProcess to false when they return, so a normal return
                // always moves on to the page after the process page.
                if (!_inProcess)
                    SetPageAfterProcess();
                // Fields and grids are cleared only after a normal import; a failure skips this
                // and keeps the loaded data for the next attempt.
                CleanFieldsAndGrid();
            }

            // The completion page shows the equipment documents or the standard documents,
            // depending on the mode.
            if (_isEquipmentContract && IsPageCompletion(e.Page))
            {
                FillDocSheetEquipment(grdDocSheet, grdViewDocSheet);
                
            }
            else
            {
                if (IsPageCompletion(e.Page))
                    FillDocSheet(grdDocSheet, grdViewDocSheet);                   
            }
        }
        catch (Exception ex)
        {
            // On failure the wizard returns to the page before the current one, so a failed
            // process step puts the user back on the last input page.
            wizardImporter.SetPreviousPage();
            ShowMessageError(ex, false);
        }
        finally
        {
            // This always runs, so a failed import never leaves _inProcess set.
            _inProcess = false;
            CursorHelper.SetCursor(this, Cursors.Default);
            CloseWaitForm();
        }
    }

    /// <summary>
    /// The chosen path goes only to the product box, and only if that box is still empty.
    /// </summary>
    private void TxtFileProduct_Click(object sender, EventArgs e)
    {
        try
        {
            string file = GetFile();
            if (file.IsNullOrEmpty())
                return;
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            FillFileLines(txtFileProduct, file);
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    /// <summary>
    /// Fills all seven boxes the same way as the header box, so one file can serve every page.
    /// </summary>
    private void TxtFileLine_Click(object sender, EventArgs e)
    {
        try
        {
            string file = GetFile();
            if (file.IsNullOrEmpty())
                return;
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            
            FillFileLines(txtFileHeader, file);
            FillFileLines(txtFileLine, file);
            FillFileLines(txtFileGrupedIten, file);
            FillFileLines(txtFileEquipment, file);
            FillFileLines(txtFileSalesInformation, file);
            FillFileLines(txtFileEnterprise, file);
            FillFileLines(txtFileProduct, file);
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    /// <summary>
    /// Header box handler; the first file chosen here fills every file box that is still empty.
    /// </summary>
    private void TxtFile_Click(object sender, EventArgs e)
    {
        try
        {
            string file = GetFile();
            if (file.IsNullOrEmpty())
                return;
            CursorHelper.SetCursor(this, Cursors.WaitCursor);


            FillFileLines(txtFileHeader, file);
            FillFileLines(txtFileLine, file);
            FillFileLines(txtFileGrupedIten, file);
            FillFileLines(txtFileEquipment, file);
            FillFileLines(txtFileSalesInformation, file);
            FillFileLines(txtFileEnterprise, file);
            FillFileLines(txtFileProduct, file);
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    /// <summary>
    /// Grouped-item box handler; it fills all seven boxes like the header handler.
    /// </summary>
    private void txtFileGrupedIten_Click(object sender, EventArgs e)
    {
        try
        {
            string file = GetFile();
            if (file.IsNullOrEmpty())
                return;
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            FillFileLines(txtFileHeader, file);
            FillFileLines(txtFileLine, file);
            FillFileLines(txtFileGrupedIten, file);
            FillFileLines(txtFileEquipment, file);
            FillFileLines(txtFileSalesInformation, file);
            FillFileLines(txtFileEnterprise, file);
            FillFileLines(txtFileProduct, file);
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    /// <summary>
    /// Equipment box handler; it fills all seven boxes like the header handler.
    /// </summary>
    private void txtFileEquipment_Click(object sender, EventArgs e)
    {
        try
        {
            string file = GetFile();
            if (file.IsNullOrEmpty())
                return;
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            FillFileLines(txtFileHeader, file);
            FillFileLines(txtFileLine, file);
            FillFileLines(txtFileGrupedIten, file);
            FillFileLines(txtFileEquipment, file);
            FillFileLines(txtFileSalesInformation, file);
            FillFileLines(txtFileEnterprise, file);
            FillFileLines(txtFileProduct, file);
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    /// <summary>
    /// Sheet names are read on every call, even when the box already holds a path and nothing
    /// changes. A box that already holds a path keeps it. For example, picking a.xlsx in the header
    /// box fills all seven empty boxes, and a later pick of b.xlsx in the line box leaves every box
    /// at a.xlsx.
    /// </summary>
    private void FillFileLines(Obberel.UI.EditTextButton editText, string fileName)
    {
        List<string> spreadSheets = _sheetService.GetSheetNames(fileName);

        // Boxes are matched by control name; a name with no case reads the sheet names and changes
        // nothing.
        switch (editText.Name)
        {
            case "txtFileLine":
                if (txtFileLine.Text.IsEmpty())
                {
                    txtFileLine.Text = fileName;
                    FillComboSheetsLine(spreadSheets, cboSheetLine);
                }

                break;
            case "txtFileSalesInformation":
                if (txtFileSalesInformation.Text.IsEmpty())
                {
                    txtFileSalesInformation.Text = fileName;
                    FillComboSheetsLine(spreadSheets, cboSheetSalesInformation);
                }

                break;
            case "txtFileEnterprise":
                if (txtFileEnterprise.Text.IsEmpty())
                {
                    txtFileEnterprise.Text = fileName;
                    FillComboSheetsLine(spreadSheets, cboSheetEnterprise);
                }

                break;
            case "txtFileProduct":
                if (txtFileProduct.Text.IsEmpty())
                {
                    txtFileProduct.Text = fileName;
                    FillComboSheetsLine(spreadSheets, cboSheetProduct);
                }
                break;
            case "txtFileGrupedIten":
                if (txtFileGrupedIten.Text.IsEmpty())
                {
                    txtFileGrupedIten.Text = fileName;
                    FillComboSheetsLine(spreadSheets, cboSheetGrouperItem);
                }
                break;
            case "txtFileEquipment":
                if (txtFileEquipment.Text.IsEmpty())
                {
                    txtFileEquipment.Text = fileName;
                    FillComboSheetsLine(spreadSheets, cboSheetEquipment);
                }
                break;
            case "txtFileHeader":
                if (txtFileHeader.Text.IsEmpty())
                {
                    txtFileHeader.Text = fileName;
                    // The header combo has its own filler, while every other box uses
                    // FillComboSheetsLine with its own combo.
                    FillComboSheetsHeader(spreadSheets);                    
                }
                break;
        }
    }
    /// <summary>
    /// The dialog allows one file with FileHelper's filter. Cancelling returns an empty string,
    /// which callers treat as doing nothing.
    /// </summary>
    private string GetFile()
    {
        OpenFileDialog open = new OpenFileDialog();
        open.Multiselect = false;
        open.Filter = FileHelper.Filter;
        open.Title = i18n("Selecione o arquivo");

        if (open.ShowDialog() != DialogResult.OK)
            return string.Empty;

        // The file is validated before its path is returned, so a rejected file throws before any
        // box or combo is filled.
        _sheetService.ValidFile(open.FileName);
        return open.FileName;
    }


    /// <summary>
    /// Cleared first so repeated loads replace the entries instead of adding to them; each sheet
    /// name is both value and description.
    /// </summary>
    private void FillComboSheetsHeader(List<string> sheets)
    {
        cboSheetsHeader.ValidValues.Clear();

        foreach (var i in sheets)
            cboSheetsHeader.ValidValues.Add(i, i);
    }
    /// <summary>
    /// Same as FillComboSheetsHeader, but for whichever combo is passed in.
    /// </summary>
    private void FillComboSheetsLine(List<string> sheets, Obberel.UI.ComboBox cboSheet)
    {
        cboSheet.ValidValues.Clear();

        foreach (var i in sheets)
            cboSheet.ValidValues.Add(i, i);
    }
    /// <summary>
    /// Reads the selected header sheet, checks it against the contract fields and binds it. The
    /// grid and _sheetHeader are set only after the column check returns, and the grid is bound to
    /// the same table object, so edits in the grid reach the import.
    /// </summary>
    private void FillGridSheetHeader()
    {
        grdSheetHeader.DataSource = null;
        var file = txtFileHeader.Text;
        // A combo selection is needed here; ListHeaders calls ValidFields on the box and the combo
        // before this runs.
        var sheetName = cboSheetsHeader.SelectedItem.ToString();

        DataTable sheet = new DataTable();
        // In re-import mode the ids are stored on the service before the sheet is read with the
        // ReimportHeader type. Keep this order so the read can use them.
        if(chkReimport.Checked)
        {
            _idsToReimport = _sheetService.GetDocImportIds();
            _sheetService.IdsToReimport = _idsToReimport;
            sheet = _sheetService.GetSpreadsheet(file, sheetName, ImportSpreadSheetType.ReimportHeader);
        }                
        else
            sheet = _sheetService.GetSpreadsheet(file, sheetName, ImportSpreadSheetType.ImportSheet);

        // The column check runs before the grid and field are set, so a sheet that fails it is
        // never stored.
        _sheetService.ValidSheetColumns(sheet, _sheetService.ContractFields);


        grdSheetHeader.DataSource = sheet;
        SetAllowEdit(viewSheetHeader);
        _sheetHeader = sheet;

    }

    /// <summary>
    /// Like FillGridSheetHeader, but for the line sheet, checked against LineFields and stored in
    /// _sheetLine.
    /// </summary>
    private void FillGridSheetLine()
    {
        grdLine.DataSource = null;
        var file = txtFileLine.Text;
        var sheetName = cboSheetLine.SelectedItem.ToString();

        DataTable sheet = new DataTable();
        // In re-import mode the line sheet is read with the ReimportLine type, like the
        // grouped-item and equipment sheets.
        if (chkReimport.Checked)
            sheet = _sheetService.GetSpreadsheet(file, sheetName, ImportSpreadSheetType.ReimportLine);
        else
            sheet = _sheetService.GetSpreadsheet(file, sheetName, ImportSpreadSheetType.ImportSheet);

        _sheetService.ValidSheetColumns(sheet, _sheetService.LineFields);

        grdLine.DataSource = sheet;
        SetAllowEdit(viewLine);
        _sheetLine = sheet;

    }

    /// <summary>
    /// Reads the grouped-item sheet with the same read types as the line sheet, checks it against
    /// GrouperItem and stores it for the equipment import.
    /// </summary>
    private void FillGridSheetGrouperItem()
    {
        grdGrouperItem.DataSource = null;
        var file = txtFileGrupedIten.Text;
        var sheetName = cboSheetGrouperItem.SelectedItem.ToString();

        DataTable sheet = new DataTable();
        if (chkReimport.Checked)
            sheet = _sheetService.GetSpreadsheet(file, sheetName, ImportSpreadSheetType.ReimportLine);
        else
            sheet = _sheetService.GetSpreadsheet(file, sheetName, ImportSpreadSheetType.ImportSheet);

        _sheetService.ValidSheetColumns(sheet, _sheetService.GrouperItem);

        grdGrouperItem.DataSource = sheet;
        SetAllowEdit(viewGrouperItem);
        _sheetGrupedIten = sheet;

    }

    /// <summary>
    /// Reads the equipment sheet with the same read types as the line sheet, checks it against
    /// Equipment and stores it in _sheetEquipment.
    /// </summary>
    private void FillGridSheetEquipment()
    {
        grdEquipment.DataSource = null;
        var file = txtFileEquipment.Text;
        var sheetName = cboSheetEquipment.SelectedItem.ToString();

        DataTable sheet = new DataTable();
        if (chkReimport.Checked)
            sheet = _sheetService.GetSpreadsheet(file, sheetName, ImportSpreadSheetType.ReimportLine);
        else
            sheet = _sheetService.GetSpreadsheet(file, sheetName, ImportSpreadSheetType.ImportSheet);

        _sheetService.ValidSheetColumns(sheet, _sheetService.Equipment);

        grdEquipment.DataSource = sheet;
        SetAllowEdit(viewEquipment);
        _sheetEquipment = sheet;

    }

    private void btnHeaderList_Click(object sender, EventArgs e)
    {
        ListHeaders();
    }

    /// <summary>
    /// Checks that the header box and combo are filled, then reads the sheet; any error goes to the
    /// error message and the cursor is reset in finally.
    /// </summary>
    private void ListHeaders()
    {
        try
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            ValidFields(txtFileHeader, cboSheetsHeader);
            FillGridSheetHeader();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
}
