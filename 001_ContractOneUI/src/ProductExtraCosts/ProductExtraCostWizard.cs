/*
 * Runs a wizard that imports product extra costs from a spreadsheet. The user can save a template
 * sheet, then pick a file and one of its sheets and list its rows in a read-only grid. Moving
 * forward onto the completion page hands that grid's DataTable to the importation service. The
 * service's imported and rejected records are then shown in two result grids. The form builds all
 * its service objects itself, and the import service's start, progress and end events drive a wait
 * form while the import runs.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.ProductExtraCosts;
using ContractOne.DI.ProductExtraCosts.Services;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWizard;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ContractOne.UI.ProductExtraCosts
{
    public class ProductExtraCostWizard : Obberel.UI.Form
    {
        private IPercentageCalculator _percentageCalculator;
        private IDirectoryHelper _directoryHelper;
        private ISpreadSheetImportService _sheetService;
        private ISpreadSheetValidations _sheetValidation;
        /// <summary>
        /// Built from the calculator, directory helper, validations and extra-cost service created
        /// in the constructor. It supplies the expected sheet columns, performs the import and
        /// raises the progress events this form listens to.
        /// </summary>
        private IProductExtraCostImportationService _importServ;
        private IProductExtraCostService _extraCostServ;
        /// <summary>
        /// Imported and rejected records of the latest import run; the completion page binds its
        /// result grids to these two lists.
        /// </summary>
        private List<ProductExtraCost> _extraCosts;
        private List<ProductExtraCostNotImported> _extraCostsNotImporteds;

        /// <summary>
        /// InitializeComponent must run before SetAllText and FormatControls because both touch
        /// designer controls. CleanExtraCosts leaves both result lists non-null before any page can
        /// bind them.
        /// </summary>
        public ProductExtraCostWizard()
        {
            InitializeComponent();
            SetAllText();

            _percentageCalculator = new PercentageCalculator();
            _directoryHelper = new DirectoryHelper();
            _sheetService = new SpreadSheetImportService();
            _sheetValidation = new SpreadSheetValidations();
            _extraCostServ = new ProductExtraCostService();
            // The same _sheetValidation instance is also used directly by this form to check the
            // chosen file and the listed sheet.
            _importServ = new ProductExtraCostImportationService(_percentageCalculator, _directoryHelper, _sheetValidation, _extraCostServ);
            CleanExtraCosts();

            DBContractOne db = new DBContractOne();
            string company = Program.GetCompanyDb();
            // Grid layouts are configured once here from the entity types, before any data is
            // bound.
            FormatControls(db);
            SetEvents();
        }

        private void SetEvents()
        {
            // Subscribes to the import service's events; btnList's click handler is wired in
            // InitializeComponent instead.
            SetEventsFromService(_importServ);
            linkLabelSpreadSheet.LinkClicked += LinkLabelSpreadSheet_LinkClicked;
            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;
            txtFile.Click += TxtFile_Click;
        }

        /// <summary>
        /// Closes with DialogResult.OK so the caller can tell a finished run from a cancelled one.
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
                this.ShowMessageError(ex);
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
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Raised before the page switches, and e.Page is the target page. A parameterless check
        /// therefore tests the page being left, while a check with e.Page tests the page being
        /// entered.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            try
            {
                if (FormHelper.IsForward(e.Direction))
                {
                    // Leaving the file page with no listed rows throws, so the move is cancelled
                    // below. On the jump from the file page to the completion page this check runs
                    // before the import, so an empty grid never reaches the service.
                    if (IsPageSelectFile())
                        ValidIfHasLines();
                    if (IsPageCompletion(e.Page))
                        CreateProductExtraCosts();
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps the user on the current page, so a failed validation or import
                // can be corrected and retried.
                e.Cancel = true;
                this.ShowMessageError(ex);
            }
            finally
            {
                // Runs even when an exception is thrown. It undoes the wait cursor set by
                // CreateProductExtraCosts and closes a wait form that the service's end event may
                // not have closed.
                CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
            }
        }

        /// <summary>
        /// Raised after the switch, so SelectedPage already is the new page here.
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
                this.ShowMessageError(ex);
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
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Any click on the file box opens the file dialog and reloads the sheet list.
        /// </summary>
        private void TxtFile_Click(object sender, EventArgs e)
        {
            try
            {
                FillComboSheetItems();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Parameterless checks compare the wizard's current page; the overloads below compare a
        /// given page, such as the target page of a page change.
        /// </summary>
        private bool IsPageWelcome() => wizardControl1.SelectedPage.Equals(welcomeWizardPage1);

        private bool IsPageSelectFile() => wizardControl1.SelectedPage.Equals(wizardPageSelectFile);

        private bool IsPageCompletion() => wizardControl1.SelectedPage.Equals(completionWizardPage1);

        private bool IsPageWelcome(BaseWizardPage page) => page.Equals(welcomeWizardPage1);

        private bool IsPageSelectFile(BaseWizardPage page) => page.Equals(wizardPageSelectFile);

        private bool IsPageCompletion(BaseWizardPage page) => page.Equals(completionWizardPage1);

        private void FormatControls(DBContractOne db)
        {
            FormatGridResult(db);
            FormatGridResultNotImported(db);
        }

        /// <summary>
        /// FormatGrid builds columns for ProductExtraCost from db, and SetVisbleOnly then shows
        /// only the listed fields. Quantity and unit price use "n2", two decimals, so 3 appears as
        /// 3.00 with culture separators; the four dates show as day/month/year.
        /// </summary>
        private void FormatGridResult(DBContractOne db)
        {
            viewExtraCostResult.FormatGrid<ProductExtraCost>(db);

            var fields = new List<string>
            {
               ProductExtraCost.FieldsName.ContractId,
               ProductExtraCost.FieldsName.UndertakingId,
               ProductExtraCost.FieldsName.ProductId,
               ProductExtraCost.FieldsName.ItemCode,
               ProductExtraCost.FieldsName.ItemName,
               ProductExtraCost.FieldsName.MeasureUnitId,
               ProductExtraCost.FieldsName.DueDate,
               ProductExtraCost.FieldsName.ReferenceDateInitial,
               ProductExtraCost.FieldsName.ReferenceDateFinal,
               ProductExtraCost.FieldsName.DateBilling,
               ProductExtraCost.FieldsName.Type,
               ProductExtraCost.FieldsName.Quantity,
               ProductExtraCost.FieldsName.PriceUnit,
               ProductExtraCost.FieldsName.UsageId,
               ProductExtraCost.FieldsName.PrjCode,
               ProductExtraCost.FieldsName.OcrCode,
               ProductExtraCost.FieldsName.OcrCode2,
               ProductExtraCost.FieldsName.OcrCode3,
               ProductExtraCost.FieldsName.OcrCode4,
               ProductExtraCost.FieldsName.OcrCode5,
            };

            viewExtraCostResult.SetVisbleOnly(fields);

            GridViewFormatHelper.FormatNumericColumn(viewExtraCostResult, "n2",
            ProductExtraCost.FieldsName.Quantity, ProductExtraCost.FieldsName.PriceUnit);
            GridViewFormatHelper.FormatDateColumn(viewExtraCostResult, "dd/MM/yyyy",
                ProductExtraCost.FieldsName.DueDate, ProductExtraCost.FieldsName.ReferenceDateInitial,
                ProductExtraCost.FieldsName.ReferenceDateFinal, ProductExtraCost.FieldsName.DateBilling);

            viewExtraCostResult.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Same layout for rejected rows, with ErrorMessage first and undertaking and product codes
        /// in place of ids.
        /// </summary>
        private void FormatGridResultNotImported(DBContractOne db)
        {
            viewHist.FormatGrid<ProductExtraCostNotImported>(db);

            var fields = new List<string>
            {
               ProductExtraCostNotImported.FieldsName.ErrorMessage,
               ProductExtraCostNotImported.FieldsName.ContractId,
               ProductExtraCostNotImported.FieldsName.UndertakingCode,
               ProductExtraCostNotImported.FieldsName.ProductCode,
               ProductExtraCostNotImported.FieldsName.ItemCode,
               ProductExtraCostNotImported.FieldsName.ItemName,
               ProductExtraCostNotImported.FieldsName.MeasureUnitId,
               ProductExtraCostNotImported.FieldsName.DueDate,
               ProductExtraCostNotImported.FieldsName.ReferenceDateInitial,
               ProductExtraCostNotImported.FieldsName.ReferenceDateFinal,
               ProductExtraCostNotImported.FieldsName.DateBilling,
               ProductExtraCostNotImported.FieldsName.Type,
               ProductExtraCostNotImported.FieldsName.Quantity,
               ProductExtraCostNotImported.FieldsName.PriceUnit,
               ProductExtraCostNotImported.FieldsName.UsageId,
               ProductExtraCostNotImported.FieldsName.PrjCode,
               ProductExtraCostNotImported.FieldsName.OcrCode,
               ProductExtraCostNotImported.FieldsName.OcrCode2,
               ProductExtraCostNotImported.FieldsName.OcrCode3,
               ProductExtraCostNotImported.FieldsName.OcrCode4,
               ProductExtraCostNotImported.FieldsName.OcrCode5,
            };

            viewHist.SetVisbleOnly(fields);

            GridViewFormatHelper.FormatNumericColumn(viewHist, "n2",
            ProductExtraCostNotImported.FieldsName.Quantity, ProductExtraCostNotImported.FieldsName.PriceUnit);
            GridViewFormatHelper.FormatDateColumn(viewHist, "dd/MM/yyyy",
                ProductExtraCostNotImported.FieldsName.DueDate, ProductExtraCostNotImported.FieldsName.ReferenceDateInitial,
                ProductExtraCostNotImported.FieldsName.ReferenceDateFinal, ProductExtraCostNotImported.FieldsName.DateBilling);
            viewHist.CreateMenuExportLocalized();
        }

        private FolderBrowserDialog CreateFolderDialog()
        {
            return new FolderBrowserDialog { Description = LanguageExtension.i18n("Selecione a pasta de destino") };
        }

        /// <summary>
        /// Cancelling the folder dialog returns silently. Otherwise the service writes the template
        /// sheet to the chosen folder and a success message is shown.
        /// </summary>
        private void SaveSheetInDirectory()
        {
            FolderBrowserDialog folder = CreateFolderDialog();

            if (!DialogResult.OK.Equals(folder.ShowDialog()))
                return;

            _importServ.SaveSheetInDirectory(folder.SelectedPath);
            this.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// An empty name means the dialog was cancelled, and the current file and sheet list are
        /// then kept. The wait cursor set here is reset in TxtFile_Click's finally block.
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
        /// Sheet names are read before txtFile changes, so a file that cannot be read leaves the
        /// previous file shown. Clearing the grid drops rows listed from an earlier file, and
        /// ValidIfHasLines then blocks moving forward until the new sheet is listed.
        /// </summary>
        private void FillComboSheetItems(string fileName)
        {
            var sheetNames = _sheetService.GetSheetNames(fileName);
            FillComboSheetItems(sheetNames);
            txtFile.EditValue = fileName;
            gridSheetRow.DataSource = null;
        }

        /// <summary>
        /// Each sheet name is added as both the value and the description of its combo item.
        /// </summary>
        private void FillComboSheetItems(IList<string> sheetNames)
        {
            this.cboSheets.ValidValues.Clear();
            foreach (var item in sheetNames)
                this.cboSheets.ValidValues.Add(item, item);
        }

        /// <summary>
        /// Returns an empty string on cancel. A file that fails ValidFile throws before its name is
        /// returned, and the click handler shows the error.
        /// </summary>
        private string GetFileName()
        {
            OpenFileDialog openDialog = CreateOpenDialog();

            return !DialogResult.OK.Equals(openDialog.ShowDialog()) ?
                        string.Empty : GetFileName(openDialog);
        }

        private string GetFileName(OpenFileDialog openDialog)
        {
            _sheetValidation.ValidFile(openDialog.FileName);
            return openDialog.FileName;
        }

        private OpenFileDialog CreateOpenDialog() => new OpenFileDialog
        {
            Filter = FileHelper.Filter,
            Title = LanguageExtension.i18n("Selecione o arquivo"),
            Multiselect = false,
        };

        /// <summary>
        /// Called by btnList. ValidControls throws before any reading if the file or sheet is
        /// missing.
        /// </summary>
        private void ListSheetLinesInGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            ValidControls(txtFile, cboSheets);
            FillGridSheetItems();
            viewSheetRow.BestFitColumns();
        }

        /// <summary>
        /// ValidSheet runs before the grid is touched, so an invalid sheet leaves the previously
        /// listed rows in place. The DataSource is cleared before the new table is assigned.
        /// </summary>
        private void FillGridSheetItems()
        {
            DataTable sheetData = GetSheetData();
            _sheetValidation.ValidSheet(sheetData);

            gridSheetRow.DataSource = null;
            gridSheetRow.DataSource = sheetData;
            SetGridColumnsEdit(viewSheetRow);
        }

        /// <summary>
        /// The path comes from txtFile's text, set by FillComboSheetItems. The sheet's columns must
        /// match the import service's ProductExtraCostColumns, or the validation call throws.
        /// </summary>
        private DataTable GetSheetData()
        {
            string fileName = txtFile.Text;

            if (cboSheets.SelectedItem == null)
                throw new Exception(LanguageExtension.i18n("Nenhuma planilha selecionada"));

            var sheet = cboSheets.SelectedItem.ToString();

            var dt = _sheetService.GetSpreadsheet(fileName, sheet);
            _sheetValidation.ValidSheetColumns(dt, _importServ.ProductExtraCostColumns);
            return dt;
        }

        /// <summary>
        /// Every column is made read-only, so the rows passed to the import are the rows as read
        /// from the sheet.
        /// </summary>
        private void SetGridColumnsEdit(GridView view)
        {
            foreach (GridColumn column in view.Columns)
                column.OptionsColumn.AllowEdit = false;
        }

        #region  ProductExtraCost

        /// <summary>
        /// Uses the DataTable bound by FillGridSheetItems. The start event opens the wait form with
        /// a progress bar, and both result lists are replaced so they hold only this run's records.
        /// If SaveProductExtraCost throws, the end call is skipped, and SelectedPageChanging's
        /// finally block closes the wait form instead.
        /// </summary>
        private void CreateProductExtraCosts()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            var data = gridSheetRow.DataSource as DataTable;
            _importServ.SetOnStartProcessDoc(LanguageExtension.i18n("Processando itens..."), true);
            CleanExtraCosts();
            _importServ.SaveProductExtraCost(data);
            _extraCosts.AddRange(_importServ.ProductExtraCostImporteds);
            _extraCostsNotImporteds.AddRange(_importServ.ProductExtraCostNotImporteds);
            _importServ.SetOnEndProcessDoc("", true);
        }

        #endregion

        #region   completion - wizard

        /// <summary>
        /// The rejected-records tab is shown only when the service reports rejected records. Back
        /// and Cancel are both turned off, so Finish is the only way out of the completion page and
        /// the import cannot be run again from it.
        /// </summary>
        private void SetCompletionPage()
        {
            xtraTabPageHist.PageVisible = _importServ.HasProductExtraCostNotImported;
            completionWizardPage1.AllowBack = completionWizardPage1.AllowCancel = false;
            gridExtraCostResult.DataSource = _extraCosts;
            gridHist.DataSource = _extraCostsNotImporteds;
            viewExtraCostResult.BestFitColumns();
            viewHist.BestFitColumns();
        }

        #endregion

        #region validate controls

        /// <summary>
        /// Throws with a localized message when no file is given, or when no sheet is selected or
        /// the selected item converts to an empty string.
        /// </summary>
        private void ValidControls(Obberel.UI.EditTextButton editText, Obberel.UI.ComboBox combo)
        {
            if (string.IsNullOrEmpty(editText.Text))
                throw new Exception(LanguageExtension.i18n("Informe o arquivo"));
            if (combo.SelectedItem == null || string.IsNullOrEmpty(combo.SelectedItem.To<string>()))
                throw new Exception(LanguageExtension.i18n("Informe a planilha"));
        }

        /// <summary>
        /// DataSource is null when nothing has been listed yet, or after a new file cleared the
        /// grid; a listed sheet with zero rows is rejected as well.
        /// </summary>
        private void ValidIfHasLines()
        {
            var data = gridSheetRow.DataSource as DataTable;

            if (data == null || 0.Equals(data.Rows.Count))
                throw new Exception(LanguageExtension.i18n("Não há itens para importação"));
        }

        #endregion

        /// <summary>
        /// Errors from listing are shown without closing the form, and the finally block resets the
        /// cursor set by ListSheetLinesInGrid.
        /// </summary>
        private void btnList_Click(object sender, EventArgs e)
        {
            try
            {
                ListSheetLinesInGrid();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Assigns new empty lists rather than clearing the existing ones.
        /// </summary>
        private void CleanExtraCosts()
        {
            _extraCosts = new List<ProductExtraCost>();
            _extraCostsNotImporteds = new List<ProductExtraCostNotImported>();
        }

        #region Service Events

        /// <summary>
        /// Start, progress and end events let the service drive the wait form during
        /// SaveProductExtraCost.
        /// </summary>
        private void SetEventsFromService(IProductExtraCostImportationService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        /// <summary>
        /// Shows the service's percent as the wait form's description, so a Percent of 40 appears
        /// as "40".
        /// </summary>
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The wait form is opened only when none is visible, so a repeated start event does not
        /// open a second one. The progress bar is shown or hidden according to ShowPressBar.
        /// </summary>
        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ProgressBarVisible, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes only a visible wait form, so a second call after the end event has already closed
        /// it does nothing.
        /// </summary>
        private void CloseWaitForm()
        {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }
        #endregion

        #region language
        /// <summary>
        /// Applies localized text to the form and the listed controls; it needs the instances
        /// created by InitializeComponent.
        /// </summary>
        public void SetAllText()
        {
            ExtentionsUI.LanguageExtensionUI.SetText(this);
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticText1);
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticText2);
            ExtentionsUI.LanguageExtensionUI.SetText(this.btnList);
            ExtentionsUI.LanguageExtensionUI.SetText(this.wizardPageSelectFile);
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticText3);
            ExtentionsUI.LanguageExtensionUI.SetText(this.xtraTabPageDocSheet);
            ExtentionsUI.LanguageExtensionUI.SetText(this.btnReimport);
            ExtentionsUI.LanguageExtensionUI.SetText(this.xtraTabPageHist);
            ExtentionsUI.LanguageExtensionUI.SetText(this.completionWizardPage1);
            ExtentionsUI.LanguageExtensionUI.SetText(this.wizardPageSlider);
            ExtentionsUI.LanguageExtensionUI.SetText(this.linkLabelSpreadSheet);
            ExtentionsUI.LanguageExtensionUI.SetText(this.welcomeWizardPage1);
            ExtentionsUI.LanguageExtensionUI.SetText(this.wizardControl1);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageSlider;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private System.Windows.Forms.LinkLabel linkLabelSpreadSheet;
        private DevExpress.XtraWizard.WizardPage wizardPageSelectFile;
        private DevExpress.XtraEditors.Controls.ImageSlider imageSlider1;
        private Obberel.UI.DataGrid gridSheetRow;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSheetRow;
        private Obberel.UI.Button btnList;
        private Obberel.UI.EditTextButton txtFile;
        private Obberel.UI.ComboBox cboSheets;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageHist;
        private Obberel.UI.DataGrid gridHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewHist;
        private Obberel.UI.Button btnReimport;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDocSheet;
        private Obberel.UI.DataGrid gridExtraCostResult;
        private DevExpress.XtraGrid.Views.Grid.GridView viewExtraCostResult;
        private Obberel.UI.StaticText staticText3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control. The Pages order welcome, slider, select file,
        /// completion fixes the navigation that the page checks rely on. The splash screen manager
        /// is created with this form as its parent and a 500 ms closing delay, and btnList's click
        /// handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductExtraCostWizard));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.linkLabelSpreadSheet = new System.Windows.Forms.LinkLabel();
            this.wizardPageSlider = new DevExpress.XtraWizard.WizardPage();
            this.imageSlider1 = new DevExpress.XtraEditors.Controls.ImageSlider();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageHist = new DevExpress.XtraTab.XtraTabPage();
            this.gridHist = new Obberel.UI.DataGrid();
            this.viewHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnReimport = new Obberel.UI.Button();
            this.xtraTabPageDocSheet = new DevExpress.XtraTab.XtraTabPage();
            this.gridExtraCostResult = new Obberel.UI.DataGrid();
            this.viewExtraCostResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.staticText3 = new Obberel.UI.StaticText();
            this.wizardPageSelectFile = new DevExpress.XtraWizard.WizardPage();
            this.gridSheetRow = new Obberel.UI.DataGrid();
            this.viewSheetRow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnList = new Obberel.UI.Button();
            this.txtFile = new Obberel.UI.EditTextButton();
            this.cboSheets = new Obberel.UI.ComboBox();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            this.wizardPageSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageHist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHist)).BeginInit();
            this.xtraTabPageDocSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExtraCostResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExtraCostResult)).BeginInit();
            this.wizardPageSelectFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSlider);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSelectFile);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageSlider,
            this.wizardPageSelectFile,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(800, 449);
            this.wizardControl1.Text = "Cadastro de cobrança extra";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.linkLabelSpreadSheet);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(759, 283);
            this.welcomeWizardPage1.Text = "Bem vindo ao assistente para cadastro de cobrança extra";
            // 
            // linkLabelSpreadSheet
            // 
            this.linkLabelSpreadSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelSpreadSheet.AutoSize = true;
            this.linkLabelSpreadSheet.Location = new System.Drawing.Point(11, 255);
            this.linkLabelSpreadSheet.Name = "linkLabelSpreadSheet";
            this.linkLabelSpreadSheet.Size = new System.Drawing.Size(289, 13);
            this.linkLabelSpreadSheet.TabIndex = 48;
            this.linkLabelSpreadSheet.TabStop = true;
            this.linkLabelSpreadSheet.Text = "Salvar modelo de planilha para cadastro de cobrança extra";
            // 
            // wizardPageSlider
            // 
            this.wizardPageSlider.Controls.Add(this.imageSlider1);
            this.wizardPageSlider.Name = "wizardPageSlider";
            this.wizardPageSlider.Size = new System.Drawing.Size(759, 283);
            this.wizardPageSlider.Text = "Passos para cadastro";
            // 
            // imageSlider1
            // 
            this.imageSlider1.AllowLooping = true;
            this.imageSlider1.CurrentImageIndex = 0;
            this.imageSlider1.Cursor = System.Windows.Forms.Cursors.Default;
            this.imageSlider1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images"))));
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images1"))));
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images2"))));
            this.imageSlider1.Location = new System.Drawing.Point(0, 0);
            this.imageSlider1.Name = "imageSlider1";
            this.imageSlider1.Size = new System.Drawing.Size(759, 283);
            this.imageSlider1.TabIndex = 1;
            this.imageSlider1.Text = "imageSlider1";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.xtraTabControl1);
            this.completionWizardPage1.Controls.Add(this.staticText3);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(759, 283);
            this.completionWizardPage1.Text = "Concluindo o assistente";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 3);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageHist;
            this.xtraTabControl1.Size = new System.Drawing.Size(753, 259);
            this.xtraTabControl1.TabIndex = 65;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageHist,
            this.xtraTabPageDocSheet});
            // 
            // xtraTabPageHist
            // 
            this.xtraTabPageHist.Controls.Add(this.gridHist);
            this.xtraTabPageHist.Controls.Add(this.btnReimport);
            this.xtraTabPageHist.Name = "xtraTabPageHist";
            this.xtraTabPageHist.Size = new System.Drawing.Size(746, 232);
            this.xtraTabPageHist.Text = "Registros não importados";
            // 
            // gridHist
            // 
            this.gridHist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHist.DontSavePosition = false;
            this.gridHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridHist.Location = new System.Drawing.Point(0, 0);
            this.gridHist.MainView = this.viewHist;
            this.gridHist.Name = "gridHist";
            this.gridHist.Size = new System.Drawing.Size(746, 232);
            this.gridHist.TabIndex = 8;
            this.gridHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewHist});
            // 
            // viewHist
            // 
            this.viewHist.GridControl = this.gridHist;
            this.viewHist.Name = "viewHist";
            this.viewHist.OptionsView.ColumnAutoWidth = false;
            this.viewHist.OptionsView.ShowDetailButtons = false;
            this.viewHist.OptionsView.ShowGroupPanel = false;
            // 
            // btnReimport
            // 
            this.btnReimport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReimport.Location = new System.Drawing.Point(666, 203);
            this.btnReimport.Name = "btnReimport";
            this.btnReimport.Size = new System.Drawing.Size(75, 24);
            this.btnReimport.TabIndex = 61;
            this.btnReimport.Text = "Reimportar";
            // 
            // xtraTabPageDocSheet
            // 
            this.xtraTabPageDocSheet.Controls.Add(this.gridExtraCostResult);
            this.xtraTabPageDocSheet.Name = "xtraTabPageDocSheet";
            this.xtraTabPageDocSheet.Size = new System.Drawing.Size(751, 234);
            this.xtraTabPageDocSheet.Text = "Registros Importados";
            // 
            // gridExtraCostResult
            // 
            this.gridExtraCostResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExtraCostResult.DontSavePosition = false;
            this.gridExtraCostResult.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridExtraCostResult.Location = new System.Drawing.Point(0, 0);
            this.gridExtraCostResult.MainView = this.viewExtraCostResult;
            this.gridExtraCostResult.Name = "gridExtraCostResult";
            this.gridExtraCostResult.Size = new System.Drawing.Size(751, 234);
            this.gridExtraCostResult.TabIndex = 16;
            this.gridExtraCostResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewExtraCostResult});
            // 
            // viewExtraCostResult
            // 
            this.viewExtraCostResult.GridControl = this.gridExtraCostResult;
            this.viewExtraCostResult.Name = "viewExtraCostResult";
            this.viewExtraCostResult.OptionsView.ColumnAutoWidth = false;
            this.viewExtraCostResult.OptionsView.ShowDetailButtons = false;
            this.viewExtraCostResult.OptionsView.ShowGroupPanel = false;
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText3.LinkedTo = null;
            this.staticText3.Location = new System.Drawing.Point(3, 265);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(689, 13);
            this.staticText3.TabIndex = 64;
            this.staticText3.Text = "Para fechar este assistente, clique em concluir.";
            // 
            // wizardPageSelectFile
            // 
            this.wizardPageSelectFile.Controls.Add(this.gridSheetRow);
            this.wizardPageSelectFile.Controls.Add(this.btnList);
            this.wizardPageSelectFile.Controls.Add(this.txtFile);
            this.wizardPageSelectFile.Controls.Add(this.cboSheets);
            this.wizardPageSelectFile.Controls.Add(this.staticText2);
            this.wizardPageSelectFile.Controls.Add(this.staticText1);
            this.wizardPageSelectFile.Name = "wizardPageSelectFile";
            this.wizardPageSelectFile.Size = new System.Drawing.Size(759, 283);
            this.wizardPageSelectFile.Text = "Selecione a planilha para o cadastro de cobrança extra";
            // 
            // gridSheetRow
            // 
            this.gridSheetRow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSheetRow.DontSavePosition = false;
            this.gridSheetRow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridSheetRow.Location = new System.Drawing.Point(3, 27);
            this.gridSheetRow.MainView = this.viewSheetRow;
            this.gridSheetRow.Name = "gridSheetRow";
            this.gridSheetRow.Size = new System.Drawing.Size(753, 253);
            this.gridSheetRow.TabIndex = 83;
            this.gridSheetRow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSheetRow});
            // 
            // viewSheetRow
            // 
            this.viewSheetRow.GridControl = this.gridSheetRow;
            this.viewSheetRow.Name = "viewSheetRow";
            this.viewSheetRow.OptionsView.ColumnAutoWidth = false;
            this.viewSheetRow.OptionsView.ShowDetailButtons = false;
            this.viewSheetRow.OptionsView.ShowGroupPanel = false;
            // 
            // btnList
            // 
            this.btnList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnList.Location = new System.Drawing.Point(681, 3);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(75, 21);
            this.btnList.TabIndex = 82;
            this.btnList.Text = "Listar";
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // txtFile
            // 
            this.txtFile.DataSourceInformation = null;
            this.txtFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtFile.Location = new System.Drawing.Point(49, 5);
            this.txtFile.Name = "txtFile";
            this.txtFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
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
            this.txtFile.Size = new System.Drawing.Size(264, 17);
            this.txtFile.TabIndex = 81;
            // 
            // cboSheets
            // 
            this.cboSheets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSheets.DataSourceInformation = null;
            this.cboSheets.Location = new System.Drawing.Point(558, 5);
            this.cboSheets.Name = "cboSheets";
            this.cboSheets.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboSheets.Properties.Appearance.Options.UseFont = true;
            this.cboSheets.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboSheets.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboSheets.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboSheets.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboSheets.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboSheets.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboSheets.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboSheets.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboSheets.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboSheets.Properties.AutoHeight = false;
            this.cboSheets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboSheets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSheets.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboSheets.Size = new System.Drawing.Size(117, 17);
            this.cboSheets.TabIndex = 80;
            this.cboSheets.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText2
            // 
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText2.LinkedTo = this.cboSheets;
            this.staticText2.Location = new System.Drawing.Point(511, 5);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(47, 17);
            this.staticText2.TabIndex = 79;
            this.staticText2.Text = "Planilhas";
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.LinkedTo = this.txtFile;
            this.staticText1.Location = new System.Drawing.Point(0, 5);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(49, 17);
            this.staticText1.TabIndex = 78;
            this.staticText1.Text = "Arquivo";
            // 
            // ProductExtraCostWizard
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 449);
            this.Controls.Add(this.wizardControl1);
            this.IconOptions.ShowIcon = false;
            this.Name = "ProductExtraCostWizard";
            this.Text = "Assistente para Cadastro de Cobrança Extra - Condomínio";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            this.welcomeWizardPage1.PerformLayout();
            this.wizardPageSlider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageHist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHist)).EndInit();
            this.xtraTabPageDocSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExtraCostResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExtraCostResult)).EndInit();
            this.wizardPageSelectFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
