/*
 * Runs a multi-page wizard that imports undertakings from spreadsheets, one page for each of five
 * data sets: undertaking, business place, product, owner and beneficiary. On each page the user
 * picks a file and a sheet and lists its rows into a read-only grid, and moving forward refuses to
 * leave a page whose grid is empty. Picking a file on some pages also loads that file's sheet
 * names into the combos of later pages. Advancing to the completion page hands all five grids'
 * DataTables to the import service inside a transaction scope, and the completion page then shows
 * either the imported undertakings or the rejected rows. The service's start, progress and end
 * events drive a wait form that shows the progress.
 */
using System.Windows.Forms;
using Obberel.UI.Helpers.Extentions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using System;
using System.Data;
using System.Collections.Generic;
using Obberel.DI;
using Obberel.Framework;
using DBIxreNia = ContractOne.DI.Factory.DBContractOne;
using ContractOne.UI.Extensions;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Services;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.UI;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using FileHelper = ContractOne.DI.Budget.FileHelper;

namespace IxreNia.UI.Undertakings
{
    public partial class UndertakingWizard : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Helpers and services are created in the constructor, and most of them are passed on into
        /// _importServ, which does the actual import.
        /// </summary>
        private IPercentageCalculator _percentageCalculator;
        private IDirectoryHelper _directoryHelper;
        private ISpreadSheetImportService _sheetService;
        private ISpreadSheetValidations _sheetValidation;

        private IUndertakingProductService _prodUnitServ;
        private IUndertakingService _undertakingServ;
        private IUndertakingImportationService _importServ;
        private IUndertakingProductPeriodService _undertakingProductPeriodServ;
        private IUndertakingImportationRepository _undertakingImportationRep;

        /// <summary>
        /// Filled by Save from the import service's results and bound to the two grids on the
        /// completion page.
        /// </summary>
        private List<Undertaking> _undertakings;
        private List<UndertakingNotImported> _notImporteds;

        /// <summary>
        /// The services are built before SetEvents because SetEventsFromService subscribes to
        /// _importServ. CleanLists runs before any handler can read the result lists.
        /// </summary>
        public UndertakingWizard()
        {
            InitializeComponent();

            _percentageCalculator = new PercentageCalculator();
            _directoryHelper = new DirectoryHelper();

            _sheetService = new SpreadSheetImportService();
            _sheetValidation = new SpreadSheetValidations();

            _prodUnitServ = new UndertakingProductService();
            _undertakingServ = new UndertakingService(_prodUnitServ);
            _undertakingProductPeriodServ = new UndertakingProductPeriodService();
            _undertakingImportationRep = new UndertakingImportationRepository();
            // The import service gets the same product service instance that the undertaking
            // service was built with.
            _importServ = new UndertakingImportationService(_percentageCalculator, _directoryHelper, _sheetValidation, _undertakingServ, _prodUnitServ, _undertakingProductPeriodServ, _undertakingImportationRep);

            CleanLists();

            DBIxreNia db = new DBIxreNia();
            string str = Program.GetCompanyDb();

            // The db instance is used only to format the two result grids for their entity types.
            FormatControls(db);

            SetEvents();

            SetAllText();
        }

        /// <summary>
        /// Connects the service's progress events, the template link, the wizard navigation events
        /// and the file boxes. Each file box opens a file dialog when clicked.
        /// </summary>
        private void SetEvents()
        {
            SetEventsFromService(_importServ);

            linkLabelSpreadSheet.LinkClicked += LinkLabelSpreadSheet_LinkClicked;

            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;

            txtFileUndertaking.Click += TxtFileUndertaking_Click;
            txtFileProduct.Click += TxtFileProduct_Click;
            txtFileOwner.Click += TxtFileOwner_Click;
            txtFileBeneficiary.Click += TxtFileBeneficiary_Click;
            txtFileBusinesPlace.Click += TxtFileBusinesPlace_Click;
        }

        /// <summary>
        /// The import has already run when the completion page was entered, so finishing only
        /// closes the form with OK.
        /// </summary>
        private void WizardControl1_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes with Cancel. The completion page disables Cancel, so this handler only runs
        /// before anything has been saved.
        /// </summary>
        private void WizardControl1_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Runs before the page changes, so SelectedPage is still the page being left, and e.Page
        /// is the page being entered. Any exception sets e.Cancel, which keeps the user on the
        /// current page and shows the error.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            try
            {
                // Backward moves skip every check, so the user can always go back and pick another
                // file or sheet.
                if (FormHelper.IsForward(e.Direction))
                {
                    if (IsPageSelectFile())
                        ValidIfHasLines(gridSheetRowUndertaking);

                    if (IsPageSelectFileBusinesPlace())
                        ValidIfHasLines(gridSheetRowBusinesPlace);

                    if (IsPageSelectFileProduct())
                        ValidIfHasLines(gridSheetRowProduct);

                    if (IsPageSelectFileOwner())
                        ValidIfHasLines(gridSheetRowOwner);

                    if (IsPageSelectFileBeneficiary())
                        ValidIfHasLines(gridSheetRowBeneficiary);

                    // Checks the destination page rather than the current one, so the import runs
                    // as the user leaves the last select page. If Save throws, the move is
                    // cancelled and the completion page is never shown.
                    if (IsPageCompletion(e.Page))
                        Save();
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
            finally
            {
                // Save may throw while the service's wait form is open, so the cursor and wait
                // form are reset here on every path.
                CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
            }
        }

        /// <summary>
        /// Runs after the page has changed, so SelectedPage is already the new page and the results
        /// from Save can be shown.
        /// </summary>
        private void WizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            try
            {
                if (IsPageCompletion())
                    SetCompletionPage();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Lets the user save a spreadsheet to a folder they choose, through the import service.
        /// </summary>
        private void LinkLabelSpreadSheet_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                SaveSheetInDirectory();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Picking the undertaking file cascades through the later pages. Business place and
        /// product get this file's sheets, owner gets the product box's file, and beneficiary gets
        /// the owner box's file. Each line reads a box that the line before has just filled, so all
        /// four end up with the same file.
        /// </summary>
        private void TxtFileUndertaking_Click(object sender, EventArgs e)
        {
            try
            {
                // A cancelled dialog returns false, which leaves every page as it was.
                if (!FillComboSheetItems(txtFileUndertaking, cboSheetsUndertaking))
                    return;

                FillComboSheetItems(txtFileUndertaking.Text, txtFileBusinesPlace, cboSheetsBusinesPlace);
                FillComboSheetItems(txtFileUndertaking.Text, txtFileProduct, cboSheetsProduct);
                FillComboSheetItems(txtFileProduct.Text, txtFileOwner, cboSheetsOwner);
                FillComboSheetItems(txtFileOwner.Text, txtFileBeneficiary, cboSheetsBeneficiary);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Business place has no later page in the cascade, so only its own combo is refilled.
        /// </summary>
        private void TxtFileBusinesPlace_Click(object sender, EventArgs e)
        {
            try
            {
                FillComboSheetItems(txtFileBusinesPlace, cboSheetsBusinesPlace);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Choosing a product file sets the owner page to that file. It does not reach the
        /// beneficiary page.
        /// </summary>
        private void TxtFileProduct_Click(object sender, EventArgs e)
        {
            try
            {
                if (!FillComboSheetItems(txtFileProduct, cboSheetsProduct))
                    return;
                FillComboSheetItems(txtFileProduct.Text, txtFileOwner, cboSheetsOwner);

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Choosing an owner file also sets the beneficiary page to that file.
        /// </summary>
        private void TxtFileOwner_Click(object sender, EventArgs e)
        {
            try
            {
                if (!FillComboSheetItems(txtFileOwner, cboSheetsOwner))
                    return;
                FillComboSheetItems(txtFileOwner.Text, txtFileBeneficiary, cboSheetsBeneficiary);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Last page of the cascade, so only its own combo is refilled.
        /// </summary>
        private void TxtFileBeneficiary_Click(object sender, EventArgs e)
        {
            try
            {
                FillComboSheetItems(txtFileBeneficiary, cboSheetsBeneficiary);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// These overloads compare against the wizard's current page. The overloads that take a
        /// page test a given page, such as the destination in the page-changing event.
        /// </summary>
        private bool IsPageWelcome() => wizardControl1.SelectedPage.Equals(welcomeWizardPage1);
        private bool IsPageSelectFile() => wizardControl1.SelectedPage.Equals(wizardPageSelectFileUndertaking);
        private bool IsPageSelectFileBusinesPlace() => wizardControl1.SelectedPage.Equals(wizardPageSelectFileBusinesPlace);
        private bool IsPageSelectFileProduct() => wizardControl1.SelectedPage.Equals(wizardPageSelectFileProduct);
        private bool IsPageSelectFileOwner() => wizardControl1.SelectedPage.Equals(wizardPageSelectFileOwner);
        private bool IsPageSelectFileBeneficiary() => wizardControl1.SelectedPage.Equals(wizardPageSelectFileBeneficiary);
        private bool IsPageCompletion() => wizardControl1.SelectedPage.Equals(completionWizardPage1);

        private bool IsPageWelcome(DevExpress.XtraWizard.BaseWizardPage page) => page.Equals(welcomeWizardPage1);
        private bool IsPageSelectFile(DevExpress.XtraWizard.BaseWizardPage page) => page.Equals(wizardPageSelectFileUndertaking);
        private bool IsPageCompletion(DevExpress.XtraWizard.BaseWizardPage page) => page.Equals(completionWizardPage1);

        /// <summary>
        /// Sets up only the completion page grids. The sheet grids are configured when their data
        /// is loaded.
        /// </summary>
        private void FormatControls(DBIxreNia db)
        {
            FormatGridResult(db);
            FormatGridResultNotImported(db);
        }

        /// <summary>
        /// Formats the result grid for Undertaking, keeps only the listed fields visible, and adds
        /// a localized export menu.
        /// </summary>
        private void FormatGridResult(DBIxreNia db)
        {
            viewResult.FormatGrid<Undertaking>(db);

            var list = new List<string>()
            {
                Undertaking.FieldsName.Code,
                Undertaking.FieldsName.Name,
                Undertaking.FieldsName.Country,
                Undertaking.FieldsName.State,
                Undertaking.FieldsName.County,
                Undertaking.FieldsName.Block,
                Undertaking.FieldsName.Address,
                Undertaking.FieldsName.Completion,
                Undertaking.FieldsName.Number,
                Undertaking.FieldsName.ProductStatusControl
            };

            viewResult.SetVisbleOnly(list);
            viewResult.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Same setup for the rejected rows, with ErrorMessage listed first so the reason sits
        /// beside each row's data.
        /// </summary>
        private void FormatGridResultNotImported(DBIxreNia db)
        {
            viewHist.FormatGrid<UndertakingNotImported>(db);

            var list = new List<string>()
            {
                UndertakingNotImported.FieldsName.ErrorMessage,
                UndertakingNotImported.FieldsName.Code,
                UndertakingNotImported.FieldsName.Name,
                UndertakingNotImported.FieldsName.Country,
                UndertakingNotImported.FieldsName.State,
                UndertakingNotImported.FieldsName.County,
                UndertakingNotImported.FieldsName.Block,
                UndertakingNotImported.FieldsName.Address,
                UndertakingNotImported.FieldsName.Completion,
                UndertakingNotImported.FieldsName.Number
            };

            viewHist.SetVisbleOnly(list);
            viewHist.CreateMenuExportLocalized();
        }

        private FolderBrowserDialog CreateFolderDialog()
            => new FolderBrowserDialog()
            {
                Description = "Selecione a pasta de destino".i18n()
            };

        /// <summary>
        /// Nothing is written if the folder dialog is not confirmed with OK.
        /// </summary>
        private void SaveSheetInDirectory()
        {
            var folderDialog = CreateFolderDialog();

            if (!DialogResult.OK.Equals(folderDialog.ShowDialog()))
                return;

            _importServ.SaveSheetInDirectory(folderDialog.SelectedPath);
            ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        /// <summary>
        /// Asks for a file, checks it, and loads its sheet names into the combo. It sets a wait
        /// cursor that the calling click handler resets in its finally block.
        /// </summary>
        private bool FillComboSheetItems(Obberel.UI.EditTextButton txtFile, Obberel.UI.ComboBox cboSheets)
        {
            // An empty name means the dialog was cancelled. The text box and combo then keep their
            // previous contents, and false tells the caller to skip its cascade.
            string fileName = GetFileName();

            if (string.IsNullOrEmpty(fileName))
                return false;

            // The wait cursor is set only after the dialog has closed, while the workbook's sheet
            // names are read.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            FillComboSheetItems(fileName, txtFile, cboSheets);
            return true;
        }

        /// <summary>
        /// Sheet names are read before the text box is updated. If reading fails, the text box
        /// keeps the previous file and the error reaches the click handler.
        /// </summary>
        private void FillComboSheetItems(string fileName, Obberel.UI.EditTextButton txtFile, Obberel.UI.ComboBox cboSheets)
        {
            var sheetNames = _sheetService.GetSheetNames(fileName);

            FillComboSheetItems(sheetNames, cboSheets);

            txtFile.EditValue = fileName;
        }

        private void FillComboSheetItems(IList<string> sheetNames, Obberel.UI.ComboBox cboSheets)
        {
            // Clearing first stops sheets from an earlier file from staying in the list. An empty
            // workbook leaves the combo with no items.
            cboSheets.ValidValues.Clear();
            foreach (var item in sheetNames)
                cboSheets.ValidValues.Add(item, item);
        }

        /// <summary>
        /// Returns an empty string when the dialog is not confirmed. Callers treat that as a
        /// cancel.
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
            // The file is checked before its name is returned, so a rejected file throws here and
            // never reaches the text box.
            _sheetValidation.ValidFile(openDialog.FileName);
            return openDialog.FileName;
        }

        /// <summary>
        /// Only one file can be chosen, and the filter comes from the budget FileHelper.
        /// </summary>
        private OpenFileDialog CreateOpenDialog()
            => new OpenFileDialog()
            {
                Multiselect = false,
                Filter = FileHelper.Filter,
                Title = "Selecione o arquivo".i18n()
            };

        /// <summary>
        /// Shared by the five list buttons. It checks that a file and a sheet are chosen, then
        /// loads the sheet into that page's grid and sizes its columns.
        /// </summary>
        private void ListSheetLinesInGrid(Obberel.UI.EditTextButton txtFile, Obberel.UI.ComboBox cboSheet, List<string> columnsNames, Obberel.UI.DataGrid gridSheet, DevExpress.XtraGrid.Views.Grid.GridView viewSheet)
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            ValidControls(txtFile, cboSheet);

            FillGridSheetItems(txtFile, cboSheet, columnsNames, gridSheet, viewSheet);

            viewSheet.BestFitColumns();
        }

        /// <summary>
        /// The sheet is checked before it is bound. If a check throws, the grid keeps its earlier
        /// data, so the forward check still sees the last good load.
        /// </summary>
        private void FillGridSheetItems(Obberel.UI.EditTextButton txtFile, Obberel.UI.ComboBox cboSheet, List<string> columnsNames, Obberel.UI.DataGrid gridSheet, DevExpress.XtraGrid.Views.Grid.GridView viewSheet)
        {
            var sheetData = GetSheetData(txtFile, cboSheet, columnsNames);

            _sheetValidation.ValidSheet(sheetData);

            gridSheet.DataSource = null;
            gridSheet.DataSource = sheetData;

            // Columns are made read-only because Save later takes these same DataTables straight
            // from the grids.
            SetGridColumnsEdit(viewSheet);
        }

        /// <summary>
        /// Reads the chosen sheet as a DataTable and throws if it lacks any of the column names the
        /// import service requires for this page.
        /// </summary>
        private DataTable GetSheetData(Obberel.UI.EditTextButton txtFile, Obberel.UI.ComboBox cboSheet, List<string> columnsNames)
        {
            string fileName = txtFile.Text;

            if (cboSheet.SelectedItem == null)
                throw new Exception("Nenhuma planilha selecionada".i18n());

            string sheetName = cboSheet.SelectedItem.ToString();

            DataTable sheetData = _sheetService.GetSpreadsheet(fileName, sheetName);

            _sheetValidation.ValidSheetColumns(sheetData, columnsNames);

            return sheetData;
        }

        /// <summary>
        /// Turns off editing on every column of the view, including the columns created when the
        /// sheet is bound.
        /// </summary>
        private void SetGridColumnsEdit(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            foreach (GridColumn column in view.Columns)
                column.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Public as part of IFormLanguage. Applies localized text to the form, the wizard, each
        /// page, and each page's list button and static labels.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);

            // Welcome
            LanguageExtensionUI.SetText(this.wizardControl1);
            LanguageExtensionUI.SetText(this.welcomeWizardPage1);
            LanguageExtensionUI.SetText(this.linkLabelSpreadSheet);

            LanguageExtensionUI.SetText(this.wizardPageSlider);

            // Completion            
            LanguageExtensionUI.SetText(this.completionWizardPage1);
            LanguageExtensionUI.SetText(this.xtraTabPageHist);
            LanguageExtensionUI.SetText(this.btnReimport);
            LanguageExtensionUI.SetText(this.xtraTabPageDocSheet);
            LanguageExtensionUI.SetText(this.staticText3);

            LanguageExtensionUI.SetText(wizardPageSelectFileUndertaking);
            LanguageExtensionUI.SetText(btnListUndertaking);
            LanguageExtensionUI.SetText(staticText2);
            LanguageExtensionUI.SetText(staticText1);

            LanguageExtensionUI.SetText(wizardPageSelectFileProduct);
            LanguageExtensionUI.SetText(btnListProduct);
            LanguageExtensionUI.SetText(staticText4);
            LanguageExtensionUI.SetText(staticText5);

            LanguageExtensionUI.SetText(wizardPageSelectFileOwner);
            LanguageExtensionUI.SetText(btnListOwner);
            LanguageExtensionUI.SetText(staticText6);
            LanguageExtensionUI.SetText(staticText7);

            LanguageExtensionUI.SetText(wizardPageSelectFileBeneficiary);
            LanguageExtensionUI.SetText(btnListBeneficiary);
            LanguageExtensionUI.SetText(staticText8);
            LanguageExtensionUI.SetText(staticText9);

            LanguageExtensionUI.SetText(wizardPageSelectFileBusinesPlace);
            LanguageExtensionUI.SetText(btnListBusinesPlace);
            LanguageExtensionUI.SetText(staticText10);
            LanguageExtensionUI.SetText(staticText11);
        }

        /// <summary>
        /// A grid that was never loaded gives null here, because its DataSource is not a DataTable.
        /// The forward checks are meant to stop that on every page the user passes.
        /// </summary>
        private void Save()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            var undertakingData = gridSheetRowUndertaking.DataSource as DataTable;
            var businesPlaceData = gridSheetRowBusinesPlace.DataSource as DataTable;
            var productData = gridSheetRowProduct.DataSource as DataTable;
            var ownerData = gridSheetRowOwner.DataSource as DataTable;
            var beneficiaryData = gridSheetRowBeneficiary.DataSource as DataTable;

            // Starts with new lists, so importing again does not add to the previous run's
            // results.
            CleanLists();

            // The scope is completed only when the service reports no undertaking that failed to
            // import. Otherwise it is disposed without Complete.
            using (var scope = TransManager.GetTrans("default", true))
            {
                _importServ.Save(undertakingData, businesPlaceData, productData, ownerData, beneficiaryData);

                if (!_importServ.HasUndertakingNotImported)
                    scope.Complete();
            }

            // Results are copied whether or not the scope was completed, so the completion page
            // can list the rejected rows.
            _undertakings.AddRange(_importServ.Undertakings);
            _notImporteds.AddRange(_importServ.UndertakingsNotImporteds);
        }

        /// <summary>
        /// Shows the history tab when some rows were rejected and the sheet tab when none were.
        /// Back and Cancel are turned off, so Finish is the only way out.
        /// </summary>
        private void SetCompletionPage()
        {
            xtraTabPageHist.PageVisible = _importServ.HasUndertakingNotImported;
            xtraTabPageDocSheet.PageVisible = !_importServ.HasUndertakingNotImported;

            completionWizardPage1.AllowBack = completionWizardPage1.AllowCancel = false;

            gridResult.DataSource = _undertakings;
            gridHist.DataSource = _notImporteds;

            viewResult.BestFitColumns();
            viewHist.BestFitColumns();
        }

        /// <summary>
        /// Used before listing a sheet. It throws a localized message if the file box is empty or
        /// no sheet is selected.
        /// </summary>
        private void ValidControls(Obberel.UI.EditTextButton txtFile, Obberel.UI.ComboBox cboSheet)
        {
            if (string.IsNullOrEmpty(txtFile.Text))
                throw new Exception("Informe o arquivo".i18n());

            if (cboSheet.SelectedItem == null || string.IsNullOrEmpty(cboSheet.SelectedItem.To<string>()))
                throw new Exception("Informe a planilha".i18n());
        }

        /// <summary>
        /// Checks the DataSource, not the view, so a grid that was never listed (null) and a sheet
        /// with no rows both block the forward move.
        /// </summary>
        private void ValidIfHasLines(Obberel.UI.DataGrid grid)
        {
            var r = grid.DataSource as DataTable;
            if (r == null || r.Rows.Count == 0)
                throw new Exception("Não há itens para importação".i18n());
        }

        /// <summary>
        /// Replaces both lists with new instances rather than clearing them.
        /// </summary>
        private void CleanLists()
        {
            _undertakings = new List<Undertaking>();
            _notImporteds = new List<UndertakingNotImported>();
        }

        /// <summary>
        /// Each list button passes its own page's controls and the column set the import service
        /// requires for that data set.
        /// </summary>
        private void btnListUndertaking_Click(object sender, EventArgs e)
        {
            try
            {
                ListSheetLinesInGrid(txtFileUndertaking, cboSheetsUndertaking, _importServ.UndertakingColumns, gridSheetRowUndertaking, viewSheetRowUndertaking);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void btnListBusinesPlace_Click(object sender, EventArgs e)
        {
            try
            {
                ListSheetLinesInGrid(txtFileBusinesPlace, cboSheetsBusinesPlace, _importServ.BusinesPlacesColumns, gridSheetRowBusinesPlace, viewSheetRowBusinesPlace);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void btnListProduct_Click(object sender, EventArgs e)
        {
            try
            {
                ListSheetLinesInGrid(txtFileProduct, cboSheetsProduct, _importServ.ProductColumns, gridSheetRowProduct, viewSheetRowProduct);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void btnListOwner_Click(object sender, EventArgs e)
        {
            try
            {
                ListSheetLinesInGrid(txtFileOwner, cboSheetsOwner, _importServ.OwnerColumns, gridSheetRowOwner, viewSheetRowOwner);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void btnListBeneficiary_Click(object sender, EventArgs e)
        {
            try
            {
                ListSheetLinesInGrid(txtFileBeneficiary, cboSheetsBeneficiary, _importServ.BeneficiaryColumns, gridSheetRowBeneficiary, viewSheetRowBeneficiary);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// These three events drive the wait form during a service run: start shows it, progress
        /// updates it, and end closes it.
        /// </summary>
        private void SetEventsFromService(IUndertakingImportationService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        /// <summary>
        /// Shows the reported percentage as the wait form's description text.
        /// </summary>
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the wait form only if none is visible, so a second start event does not stack
        /// another form. The caption and the progress bar setting come from the event arguments.
        /// </summary>
        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm),
                        true, true, false);

                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowPressBar,
                        args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes the wait form when the service reports that the run is over. The page-changing
        /// handler also closes it in its finally block.
        /// </summary>
        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Does nothing when no wait form is visible, so it can be called on every path without
        /// checking first.
        /// </summary>
        private void CloseWaitForm()
        {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }
    }
}
