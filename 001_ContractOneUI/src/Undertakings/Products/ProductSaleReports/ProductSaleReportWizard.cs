/*
 * Runs a wizard that imports product sale reports from a spreadsheet, moving from a welcome page
 * with a template download link, through a slide page and a file and sheet selection page, to a
 * completion page. Clicking the file box opens a file dialog and fills the sheet combo with the
 * workbook's sheet names. The list button loads the chosen sheet into a read-only preview grid
 * after its columns are checked. Moving forward to the completion page hands that grid's DataTable
 * to the importation service, copies its imported and not imported results into two lists, and
 * binds them to the completion page grids. The service's start, progress and end events drive a
 * splash wait form.
 */
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using DevExpress.DataAccess.UI.Native;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWizard;
using DevExpress.XtraWizard.ViewInfo;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.Common.Helpers;
using DevExpress.XtraEditors;
using ContractOne.Common.Localizations;
using DevExpress.XtraEditors.Controls;
using Obberel.DI;
using Obberel.UI.Helpers.Controls;

namespace ContractOne.UI.Undertakings.Products.ProductSaleReports
{
    public partial class ProductSaleReportWizard : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Services are built in the constructor. The importation service receives the calculator,
        /// directory helper, validations and sale report service.
        /// </summary>
        private IPercentageCalculator _percentageCalculator;
        private IDirectoryHelper _directoryHelper;
        private ISpreadSheetImportService _sheetService;
        private ISpreadSheetValidations _sheetValidation;

        private IProductSaleReportImportationService _expImportServ;
        private IProductSaleReportService _saleReportServ;

        /// <summary>
        /// Results of the latest import, rebuilt empty by CleanSaleReports and bound to the
        /// completion page grids in SetCompletionPage.
        /// </summary>
        private List<ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport> _saleReports;
        private List<ProductSaleReportNotImported> _saleReportsNotImporteds;

        /// <summary>
        /// Report type given to the constructor, passed to the service when saving the template and
        /// when saving the imported rows.
        /// </summary>
        private ProductSaleReportTypeEnum SaleReportTypeEnum { get; set; }
        /// <summary>
        /// Decided by the importation service from the report type; when true, the result grid
        /// shows item code and name, and the sheet must also carry the by-item columns.
        /// </summary>
        public Boolean IsSaleReportByItem { get; set; }
        /// <summary>
        /// Order matters here: IsSaleReportByItem must be set before FormatControls reads it, and
        /// CleanSaleReports gives the lists a non-null value before any binding. SetAllText runs
        /// last, after every control exists.
        /// </summary>
        public ProductSaleReportWizard(ProductSaleReportTypeEnum saleReportTypeEnum)
        {

            InitializeComponent();

            _percentageCalculator = new PercentageCalculator();
            _directoryHelper = new DirectoryHelper();
            _sheetService = new SpreadSheetImportService();
            _sheetValidation = new SpreadSheetValidations();
            _saleReportServ = new ProductSaleReportService();
            _expImportServ = new ProductSaleReportImportationService(_percentageCalculator, _directoryHelper, _sheetValidation, _saleReportServ);
            this.SaleReportTypeEnum = saleReportTypeEnum;
            IsSaleReportByItem = _expImportServ.IsSaleReportByItem(saleReportTypeEnum);
            CleanSaleReports();
            
            // The database context and grid helper are used only to build the lookup formats of
            // the two result grids.
            var db = new DBContractOne();
            String companyDB = Program.GetCompanyDb();
            var ext = new GridViewExtensionsHelper(companyDB);
            

            FormatControls(db, ext);
            SignEvents();
            SetAllText();
        }

        /// <summary>
        /// The list button's click is wired in InitializeComponent. The file box click is wired
        /// here, so clicking the box itself opens the file dialog.
        /// </summary>
        private void SignEvents()
        {
            SetEventsFromService(_expImportServ);

            linkLabelSpreadSheet.LinkClicked += LinkLabelSpreadSheet_LinkClicked;
            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;
            this.txtFile.Click += TxtFile_Click;
        }

        /// <summary>
        /// Sets OK as the dialog result so a caller using ShowDialog can tell a finished import
        /// from a cancelled one.
        /// </summary>
        private void WizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void WizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Checks run only when moving forward; going back runs neither validation nor import.
        /// Because Finish is only reached from the selection page, both checks run on that step:
        /// ValidIfHasLines first, so an empty preview throws before any import starts.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            try
            {
                if (e.Direction.IsForward())
                {
                    if (this.IsPageSelectFile())
                        ValidIfHasLines();
                    // e.Page is the target page, while IsPageSelectFile() without an argument
                    // tests the page being left.
                    if (this.IsPageCompletion(e.Page))
                        CreateSalesReports();
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps the wizard on the current page, so a failed validation or
                // import leaves the user on the selection page to correct it.
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
            finally
            {
                // The finally restores the cursor set by CreateSalesReports and closes the wait
                // form if the import threw before the service's end event could close it.
                CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
            }
        }
        
        /// <summary>
        /// Runs after the switch has happened, so the completion page is filled only once
        /// CreateSalesReports has succeeded.
        /// </summary>
        private void WizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            try
            {
                if (IsPageCompletion())
                    SetCompletionPage();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void LinkLabelSpreadSheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                SaveSheetInDirectory();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void TxtFile_Click(object sender, EventArgs e)
        {
            try
            {
                FillComboSheetItems();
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

        /// <summary>
        /// The argumentless checks test the page currently shown; the overloads test a given page,
        /// such as the target page of a changing event.
        /// </summary>
        private Boolean IsPageWelcome() => wizardControl1.SelectedPage.Equals(welcomeWizardPage1);
        private Boolean IsPageSelectFile() => wizardControl1.SelectedPage.Equals(wizardPageSelectFile);
        private Boolean IsPageCompletion() => wizardControl1.SelectedPage.Equals(completionWizardPage1);
        private Boolean IsPageWelcome(BaseWizardPage page) => page.Equals(welcomeWizardPage1);
        private Boolean IsPageSelectFile(BaseWizardPage page) => page.Equals(wizardPageSelectFile);
        private Boolean IsPageCompletion(BaseWizardPage page) => page.Equals(completionWizardPage1);

        #region Def Functions
        private void FormatControls(DBContractOne db, GridViewExtensionsHelper ext )
        {
            FormatGridResult(db, ext);
            FormatGridResultNotImported(db, ext);
        }

        /// <summary>
        /// Builds lookups that show the description for the Status and Source id columns, then
        /// formats the view for ProductSaleReport. Six columns are visible; by-item reports add
        /// item code and name, making eight.
        /// </summary>
        private void FormatGridResult(DBContractOne db, GridViewExtensionsHelper ext)
        {

            var statusFormat = GridViewExtension.CreateFormatGridParam<ProductSaleReportStatus>(
                    db, ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.Status,
                    TableAdapterDomain<ProductSaleReportStatusEnum>.FieldsName.ID,
                    new[] { TableAdapterDomain<ProductSaleReportStatusEnum>.FieldsName.Description}
            );

            var sourceFormat = GridViewExtension.CreateFormatGridParam<ProductSaleReportSource>(
                    db, ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.Source,
                    TableAdapterDomain<ProductSaleReportSourceEnum>.FieldsName.ID,
                    new[] { TableAdapterDomain<ProductSaleReportSourceEnum>.FieldsName.Description }
            );
            

            GridViewExtension.FormatGrid<ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport>
            (
                this.viewSaleReportResult,
                db,
                 statusFormat,
                 sourceFormat,
                 ext.GetProductRevenueType()
            );

            var cols = new List<String>
            {
                ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.ContractId,
                ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.SaleDate,
                ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.RevenueTypeId,
                ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.SaleValue,
                ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.Status,
                ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.TransactionsNumber,
            };

            if (IsSaleReportByItem)
            {
                cols.Add(ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.ItemCode);
                cols.Add(ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.ItemName);
            }

            GridViewExtension.SetVisbleOnly(this.viewSaleReportResult, cols);

            // Sale value shows two decimals, transaction count none, and sale date as
            // day/month/year.
            GridViewFormatHelper.FormatNumericColumn(this.viewSaleReportResult, "n2",
                 ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.SaleValue);
            GridViewFormatHelper.FormatNumericColumn(this.viewSaleReportResult, "n0",
                 ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.TransactionsNumber);
            GridViewFormatHelper.FormatDateColumn(this.viewSaleReportResult, "dd/MM/yyyy",
                 ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport.FieldsName.SaleDate);

            GridViewExtensionLanguage.CreateMenuExportLocalized(this.viewSaleReportResult);
        }
        /// <summary>
        /// Same pattern as FormatGridResult for rows that failed to import, without the Source
        /// lookup and with ErrorMessage added, so seven columns are visible whatever the report
        /// type.
        /// </summary>
        private void FormatGridResultNotImported(DBContractOne db, GridViewExtensionsHelper ext)
        {
            var statusFormat = GridViewExtension.CreateFormatGridParam<ProductSaleReportStatus>(
                    db, ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReportNotImported.FieldsName.Status,
                    TableAdapterDomain<ProductSaleReportStatusEnum>.FieldsName.ID,
                    new[] { TableAdapterDomain<ProductSaleReportStatusEnum>.FieldsName.Description }
            );
            
            GridViewExtension.FormatGrid<ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReportNotImported>
            (
                this.viewHist,
                db,
                 statusFormat,
                 ext.GetProductRevenueType()
            );

            GridViewExtension.SetVisbleOnly(this.viewHist, new List<String>
            {
                ProductSaleReportNotImported.FieldsName.ContractId,
                ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReportNotImported.FieldsName.SaleDate,
                ProductSaleReportNotImported.FieldsName.RevenueTypeId,
                ProductSaleReportNotImported.FieldsName.SaleValue,
                ProductSaleReportNotImported.FieldsName.Status,
                ProductSaleReportNotImported.FieldsName.TransactionsNumber,
                ProductSaleReportNotImported.FieldsName.ErrorMessage,
            });

            GridViewFormatHelper.FormatNumericColumn(this.viewHist, "n2",
                 ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReportNotImported.FieldsName.SaleValue);
            GridViewFormatHelper.FormatNumericColumn(this.viewHist, "n0",
                 ProductSaleReportNotImported.FieldsName.TransactionsNumber);
            GridViewFormatHelper.FormatDateColumn(this.viewHist, "dd/MM/yyyy",
                 ProductSaleReportNotImported.FieldsName.SaleDate);

            GridViewExtensionLanguage.CreateMenuExportLocalized(this.viewHist);
        }

        private FolderBrowserDialog CreateFolderDialog() =>
              new FolderBrowserDialog()
              {
                  Description = "Selecione a pasta de destino".i18n()
              };

        /// <summary>
        /// If the folder dialog is not confirmed the method returns without saving or showing a
        /// message. Otherwise the service writes the template for the current report type into the
        /// chosen folder.
        /// </summary>
        private void SaveSheetInDirectory()
        {
            var folderDialog = CreateFolderDialog();

            if (!DialogResult.OK.Equals(folderDialog.ShowDialog())) return;

            _expImportServ.SaveSheetInDirectory(folderDialog.SelectedPath, SaleReportTypeEnum);

            this.ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        /// <summary>
        /// An empty name means the open dialog was cancelled; the combo and file box keep their
        /// previous values. The wait cursor set here is reset in the finally of TxtFile_Click.
        /// </summary>
        private void FillComboSheetItems()
        {
            var fileName = GetFileName();

            if (string.IsNullOrEmpty(fileName))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            FillComboSheetItems(fileName);
        }

        /// <summary>
        /// The file box is updated only after the sheet names were read, so a file that cannot be
        /// read leaves the previous path and sheet list in place.
        /// </summary>
        private void FillComboSheetItems(string fileName)
        {
            var sheetNames = _sheetService.GetSheetNames(fileName);
            FillComboSheetItems(sheetNames);
            this.txtFile.EditValue = fileName;
        }

        /// <summary>
        /// The list is cleared first so names from an earlier workbook don't remain. Each sheet
        /// name is used as both value and description.
        /// </summary>
        private void FillComboSheetItems(IList<string> sheetNames)
        {
            cboSheets.ValidValues.Clear();

            foreach (var sheetName in sheetNames)
                cboSheets.ValidValues.Add(sheetName, sheetName);
        }

        /// <summary>
        /// A cancelled dialog yields an empty string; a confirmed one goes through ValidFile, whose
        /// exception reaches TxtFile_Click and is shown as an error.
        /// </summary>
        private string GetFileName()
        {
            var openDialog = CreateOpenDialog();

            return !DialogResult.OK.Equals(openDialog.ShowDialog())
                ? string.Empty
                : GetFileName(openDialog);
        }

        private string GetFileName(OpenFileDialog openDialog)
        {
            _sheetValidation.ValidFile(openDialog.FileName);
            return openDialog.FileName;
        }

        /// <summary>
        /// Single selection only, with the file filter taken from the shared FileHelper.
        /// </summary>
        private OpenFileDialog CreateOpenDialog() =>
                new OpenFileDialog()
                {
                    Multiselect = false,
                    Filter = ContractOne.DI.Budget.FileHelper.Filter,
                    Title = "Selecione o arquivo".i18n()
                };

        /// <summary>
        /// Validates that a file and sheet are chosen before reading anything, then fills the
        /// preview and sizes its columns to the loaded data. The cursor is reset in btnList_Click's
        /// finally.
        /// </summary>
        private void ListSheetLinesInGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            ValidControls(txtFile, cboSheets);
            FillGridSheetItems();
            this.viewSheetRow.BestFitColumns();
        }

        /// <summary>
        /// The sheet is checked by ValidSheet before binding, so an invalid sheet leaves the
        /// previous preview in the grid. The source is reset to null first so the grid rebinds from
        /// scratch to the new table.
        /// </summary>
        private void FillGridSheetItems()
        {
            var data = GetSheetData();
            _sheetValidation.ValidSheet(data);

            this.gridSheetRow.DataSource = null;
            this.gridSheetRow.DataSource = data;

            // The preview is read-only; the import later reads the grid's DataTable as loaded.
            SetGridColumnsEdit(this.viewSheetRow);
        }

        /// <summary>
        /// Reads the path from the file box text. The base columns are always required, and a
        /// by-item report must also carry the by-item columns; a missing column makes
        /// ValidSheetColumns throw before the table is returned.
        /// </summary>
        private System.Data.DataTable GetSheetData()
        {
            var file = this.txtFile.Text;

            if (this.cboSheets.SelectedItem == null)
                throw new Exception("Nenhuma planilha selecionada.".i18n());

            var sheetName = this.cboSheets.SelectedItem.ToString();

            var data = _sheetService.GetSpreadsheet(file, sheetName);

            _sheetValidation.ValidSheetColumns(data, _expImportServ.ProductSaleReportColumns);

            if(IsSaleReportByItem)
                _sheetValidation.ValidSheetColumns(data, _expImportServ.ProductSaleReportColumnsByItem);

            return data;
        }

        private void SetGridColumnsEdit(GridView view)
        {
            foreach (GridColumn col in view.Columns)
                col.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Runs from the page-changing handler when moving to the completion page, after
        /// ValidIfHasLines has checked the preview, so the DataTable here holds at least one row.
        /// </summary>
        private void CreateSalesReports()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            var data = this.gridSheetRow.DataSource as DataTable;

            _expImportServ.SetOnStartProcessDoc("Processando itens...".i18n(), true);

            // Lists are reset before saving, so a retry after a failed import doesn't append to
            // results of an earlier attempt.
            CleanSaleReports();

            _expImportServ.SaveSaleReport(data, SaleReportTypeEnum);

            // The service's result lists are copied into the form's own lists, which
            // SetCompletionPage then binds.
            _saleReports.AddRange(_expImportServ.ProductSaleReportsImporteds);
            _saleReportsNotImporteds.AddRange(_expImportServ.ProductSaleReportNotImporteds);

            _expImportServ.SetOnEndProcessDoc("", true);
        }
        /// <summary>
        /// The not imported tab is shown only when the service reports such rows. Back and Cancel
        /// are disabled because the rows are already saved, leaving Finish as the only way out.
        /// </summary>
        private void SetCompletionPage()
        {
            this.xtraTabPageHist.PageVisible = _expImportServ.HasSaleReportNotImported;


            completionWizardPage1.AllowBack = completionWizardPage1.AllowCancel = false;

            this.gridSaleReportResult.DataSource = _saleReports;
            this.gridHist.DataSource = _saleReportsNotImporteds;

            this.viewSaleReportResult.BestFitColumns();
            this.viewHist.BestFitColumns();
            
        }
        /// <summary>
        /// Throws when the file box is empty, or when no sheet is selected or the selection
        /// converts to an empty string; the message is shown by the caller's catch.
        /// </summary>
        private void ValidControls(Obberel.UI.EditTextButton editText, Obberel.UI.ComboBox combo)
        {
            if (String.IsNullOrEmpty(editText.Text))
                throw new Exception("Informe o arquivo".i18n());

            if (combo.SelectedItem == null || string.IsNullOrEmpty(Obberel.Framework.ConvertExtentions.To<string>(combo.SelectedItem)))
                throw new Exception("Informe a planilha".i18n());
        }

        /// <summary>
        /// The grid source is null when the list button was never used and empty when the sheet had
        /// no rows; either case blocks moving forward.
        /// </summary>
        private void ValidIfHasLines()
        {
            var data = this.gridSheetRow.DataSource as DataTable;

            if (data == null || 0.Equals(data.Rows.Count))
                throw new Exception("Não há itens para importação.".i18n());

        }

        /// <summary>
        /// Fresh lists replace the old ones rather than clearing them.
        /// </summary>
        private void CleanSaleReports()
        {
            _saleReports = new List<ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport>();
            _saleReportsNotImporteds = new List<ProductSaleReportNotImported>();
        }

        /// <summary>
        /// Errors from validation or reading are shown to the user, and the finally restores the
        /// cursor whether listing succeeded or not.
        /// </summary>
        private void btnList_Click(object sender, EventArgs e)
        {
            try
            {
                ListSheetLinesInGrid();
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

        #endregion

        /// <summary>
        /// Subscribed once, from SignEvents in the constructor, so each service event reaches one
        /// handler.
        /// </summary>
        private void SetEventsFromService(IProductSaleReportImportationService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        /// <summary>
        /// The progress percent is converted to text and shown as the wait form's description.
        /// </summary>
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                SplashScreenManager.Default.SetWaitFormDescription(Obberel.Framework.ConvertExtentions.To<String>(args.Percent));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Opens the wait form only when none is visible, so a second start event does not open
        /// another one. The caption comes from the event description and the progress bar
        /// visibility from ShowPressBar.
        /// </summary>
        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(WaitFormCommand.ShowPressBar, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Closing goes through CloseWaitForm, the same check used by the page-changing handler's
        /// finally.
        /// </summary>
        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Closes only when a wait form exists and is visible, so calling it twice, from the end
        /// event and from the finally, is harmless.
        /// </summary>
        private void CloseWaitForm()
        {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Applies SetText to the form, the wizard and its pages, and the labelled controls; grids
        /// and editors without captions are not included.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            wizardControl1.SetText();

            welcomeWizardPage1.SetText();
            linkLabelSpreadSheet.SetText();

            wizardPageSlider.SetText();

            this.completionWizardPage1.SetText();
            this.xtraTabPageHist.SetText();
            this.btnReimport.SetText();
            this.xtraTabPageDocSheet.SetText();
            this.staticText3.SetText();

            wizardPageSelectFile.SetText();
            this.btnList.SetText();
            this.staticText2.SetText();
            this.staticText1.SetText();
        }
    }
}
