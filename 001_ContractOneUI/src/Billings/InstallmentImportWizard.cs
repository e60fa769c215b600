using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using Obberel.Framework;
using Obberel.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Billings
{
    /// <summary>
    /// Provides a form for importing installments from a spreadsheet.
    /// </summary>
    public partial class InstallmentImportWizard : Obberel.UI.Form
    {
        private readonly int _contractId;
        private readonly int _contractLineId;

        // Services and helpers
        private IPercentageCalculator _percentageCalculator;
        private IDirectoryHelper _directoryHelper;
        private ISpreadSheetImportService _sheetService;
        private ISpreadSheetValidations _sheetValidation;
        private IInstallmentImportationService _importServ;

        // Lists to hold imported installments and import errors.
        private List<Installment> _installments;
        private List<InstallmentNotImported> _installmentsNotImported;

        #region Setup

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallmentImportWizard"/> class with the specified contract ID.
        /// </summary>
        public InstallmentImportWizard(int contractId, int contractLineId)
        {
            InitializeComponent();
            SetAllText();
            _contractId = contractId;
            _contractLineId = contractLineId;

            _percentageCalculator = new PercentageCalculator();
            _directoryHelper = new DirectoryHelper();
            _sheetService = new SpreadSheetImportService();
            _sheetValidation = new SpreadSheetValidations();
            // The import service shares the validation and directory helpers created above.
            _importServ = new InstallmentImportationService(_percentageCalculator,_sheetValidation, _directoryHelper);

            // The lists are created here so they are never null before the first import.
            CleanInstallments();
            FormatControls(new DBContractOne());
            SetEvents();
        }

        #endregion

        #region Events

        /// <summary>
        /// Subscribes the various controls and service callbacks to their corresponding event handlers.
        /// </summary>
        private void SetEvents()
        {
            // The service events are subscribed before any import, so the wait form can follow the
            // progress.
            SetEventsFromService(_importServ);
            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;
            txtFile.Click += TxtFile_Click;
            btnList.Click += BtnList_Click;
        }

        private void WizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                // Setting DialogResult tells the caller whether the wizard was finished or
                // cancelled.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void WizardControl1_CancelClick(object sender, CancelEventArgs e)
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

        private void WizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            try
            {
                if (FormHelper.IsForward(e.Direction))
                {
                    // This checks the current page, the one being left. Moving forward from the
                    // file page requires a listed preview first.
                    if (IsPageSelectFile()) ValidIfHasLines();
                    // e.Page is the page being moved to, so the import runs while the wizard is
                    // still on the previous page. If it throws, the catch cancels the move and the
                    // completion page is never shown.
                    if (IsPageCompletion(e.Page)) ImportInstallments();
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps the user on the current page so they can correct the file or
                // sheet and try again.
                e.Cancel = true;
                ShowMessageError(ex);
            }
            finally
            {
                // The finally block restores the cursor and closes any wait form on success and on
                // failure, since ImportInstallments sets the wait cursor and the service start
                // event may open a wait form.
                CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
            }
        }

        private void WizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            try
            {
                // After the change, SelectedPage is already the new page, so the overload without
                // arguments is enough here.
                if (IsPageCompletion()) SetCompletionPage();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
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
                ShowMessageError(ex);
            }
            finally { CursorHelper.SetCursor(this, Cursors.Default); }
        }

        private void LinkLabelSpreadSheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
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
        /// Asks for a destination folder and saves the spreadsheet template in it.
        /// </summary>
        private void SaveSheetInDirectory()
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog
            {
                Description = "Selecione a pasta de destino".i18n()
            };
            // Cancelling the folder dialog saves nothing and shows no message.
            if (!DialogResult.OK.Equals(folderDialog.ShowDialog())) return;

            _importServ.SaveSheetInDirectory(folderDialog.SelectedPath);
            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        #endregion

        #region Page Type Checks

        /// <summary>
        /// Determines whether the current page is the Welcome page.
        /// </summary>
        private bool IsPageWelcome()
        {
            return wizardControl1.SelectedPage.Equals(welcomeWizardPage1);
        }

        /// <summary>
        /// Determines whether the current page is the Select File page.
        /// </summary>
        private bool IsPageSelectFile()
        {
            return wizardControl1.SelectedPage.Equals(wizardPageSelectFile);
        }

        /// <summary>
        /// Determines whether the current page is the Completion page.
        /// </summary>
        private bool IsPageCompletion()
        {
            return wizardControl1.SelectedPage.Equals(completionWizardPage1);
        }

        /// <summary>
        /// Determines whether the given page is the Welcome page.
        /// </summary>
        private bool IsPageWelcome(BaseWizardPage page)
        {
            return page.Equals(welcomeWizardPage1);
        }

        /// <summary>
        /// Determines whether the given page is the Select File page.
        /// </summary>
        private bool IsPageSelectFile(BaseWizardPage page)
        {
            return page.Equals(wizardPageSelectFile);
        }

        /// <summary>
        /// Determines whether the given page is the Completion page.
        /// </summary>
        private bool IsPageCompletion(BaseWizardPage page)
        {
            return page.Equals(completionWizardPage1);
        }

        #endregion

        #region Format Grid

        /// <summary>
        /// Formats the controls (grids) for error and import result display.
        /// </summary>
        private void FormatControls(DBContractOne db)
        {
            //Format Row Grid
            FormatGridResult(db);

            //Format Grid Errors
            FormatGridResultNotImported(db);
        }

        /// <summary>
        /// Formats the grid used to display import results of installments.
        /// </summary>
        private void FormatGridResult(DBContractOne db)
        {
            viewInstallmentResult.FormatGrid<Installment>(db);

            var visibleFields = new List<string>
            {
                Installment.FieldsName.Id,
                Installment.FieldsName.Sequence,
                Installment.FieldsName.DueDate,
                Installment.FieldsName.DateBilling,
                Installment.FieldsName.ReferenceDateInitial,
                Installment.FieldsName.ReferenceDateFinal,
                Installment.FieldsName.DocTotal,
                Installment.FieldsName.Discount,
                Installment.FieldsName.DiscountContractInstallment,
            };

            viewInstallmentResult.SetVisbleOnly(visibleFields);
            // Amounts are shown with two decimals in the current culture. For example, 1234.5
            // shows as 1,234.50 where a comma groups thousands.
            viewInstallmentResult.FormatNumericColumn("n2", 
                Installment.FieldsName.DocTotal,
                Installment.FieldsName.Discount);

            // Dates use day/month/year. For example, 5 March 2024 shows as 05/03/2024.
            viewInstallmentResult.FormatDateColumn("dd/MM/yyyy",
                Installment.FieldsName.DueDate,
                Installment.FieldsName.DateBilling,
                Installment.FieldsName.ReferenceDateInitial,
                Installment.FieldsName.ReferenceDateFinal);

            viewInstallmentResult.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Formats the grid used to display installments imported with errors.
        /// </summary>
        private void FormatGridResultNotImported(DBContractOne db)
        {
            viewHist.FormatGrid<InstallmentNotImported>(db);

            var visibleFields = new List<string>
            {
                InstallmentNotImported.FieldsName.ErrorMessage,
                InstallmentNotImported.FieldsName.Id,
                InstallmentNotImported.FieldsName.Sequence,
                InstallmentNotImported.FieldsName.DueDate,
                InstallmentNotImported.FieldsName.DateBilling,
                InstallmentNotImported.FieldsName.ReferenceDateInitial,
                InstallmentNotImported.FieldsName.ReferenceDateFinal,
                InstallmentNotImported.FieldsName.DocTotal,
                InstallmentNotImported.FieldsName.Discount,
                InstallmentNotImported.FieldsName.DiscountContractInstallment,
            };

            viewHist.SetVisbleOnly(visibleFields);
            viewHist.FormatNumericColumn("n2",
                InstallmentNotImported.FieldsName.DocTotal,
                InstallmentNotImported.FieldsName.Discount);

            viewHist.FormatDateColumn("dd/MM/yyyy",
                InstallmentNotImported.FieldsName.DueDate,
                InstallmentNotImported.FieldsName.DateBilling,
                InstallmentNotImported.FieldsName.ReferenceDateInitial,
                InstallmentNotImported.FieldsName.ReferenceDateFinal);

            viewHist.CreateMenuExportLocalized();
        }
        #endregion

        #region Spreadsheet reading

        /// <summary>
        /// Loads the worksheet names from the selected spreadsheet file and displays them in the combo box.
        /// </summary>
        private void FillComboSheetItems()
        {
            string fileName = GetFileName();
            if (string.IsNullOrEmpty(fileName)) return;

            // The wait cursor is set only after the dialog closes. TxtFile_Click restores it in
            // its finally block.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            FillComboSheetItems(fileName);
        }

        /// <summary>
        /// Retrieves the sheet names from the given file, populates the combo box, and sets the file path text box.
        /// </summary>
        private void FillComboSheetItems(string fileName)
        {
            List<string> sheetNames = _sheetService.GetSheetNames(fileName);
            FillComboSheetItems(sheetNames);
            // The path is shown only after the sheet names were read, so a failed read leaves the
            // previous path in place.
            txtFile.EditValue = fileName;
        }

        /// <summary>
        /// Adds each sheet name from the provided list to the combo box items with matching value and display.
        /// </summary>
        private void FillComboSheetItems(IList<string> sheetNames)
        {
            // The old entries are cleared so sheets from a previously chosen file do not remain.
            cboSheets.ValidValues.Clear();
            foreach (string sheetName in sheetNames) cboSheets.ValidValues.Add(sheetName, sheetName);
        }

        /// <summary>
        /// Displays an open file dialog to choose a spreadsheet and returns the selected file path.
        /// </summary>
        private string GetFileName()
        {
            OpenFileDialog openDialog = CreateOpenDialog();
            // If the dialog is cancelled, this returns an empty string, and the caller then leaves
            // the combo box and the path unchanged.
            return !DialogResult.OK.Equals(openDialog.ShowDialog()) ? string.Empty : GetFileName(openDialog);
        }

        /// <summary>
        /// Validates the selected file via the sheet validation service and returns its file path.
        /// </summary>
        private string GetFileName(OpenFileDialog openDialog)
        {
            // The file is validated before its path is returned. A rejected file throws, so the
            // sheet list is not reloaded.
            _sheetValidation.ValidFile(openDialog.FileName);
            return openDialog.FileName;
        }

        /// <summary>
        /// Creates and configures an open file dialog for selecting a spreadsheet file.
        /// </summary>
        private OpenFileDialog CreateOpenDialog()
        {
            OpenFileDialog openDialog = new OpenFileDialog
            {
                Multiselect = false,
                Filter = DI.Budget.FileHelper.Filter,
                Title = "Selecione o arquivo".i18n()
            };
            return openDialog;
        }

        /// <summary>
        /// Loads the installments from the selected sheet into the grid for preview.
        /// </summary>
        private void ListSheetLinesInGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            // Both the file and the sheet must be filled in before the sheet is read.
            ValidControls(txtFile, cboSheets);
            FillGridSheetItems();
            viewSheetRow.BestFitColumns();
        }

        /// <summary>
        /// Reads the spreadsheet data, validates it, removes blank rows, binds it to the grid and
        /// wires up a display formatter for date columns.
        /// </summary>
        private void FillGridSheetItems()
        {
            DataTable table = GetSheetData();
            // Sheet validation runs before blank rows are removed, so it sees the table as it was
            // read from the file.
            _sheetValidation.ValidSheet(table);
            RemoveEmptyRows(table);

            // Clearing the source first makes the grid rebuild its columns when the new table has
            // a different layout.
            gridSheetRow.DataSource = null;
            gridSheetRow.DataSource = table;
            // This runs after binding because the columns exist only once the table is attached.
            // The preview grid is read-only.
            SetGridColumnsEdit(viewSheetRow);

            viewSheetRow.CustomColumnDisplayText += ViewSheetRow_CustomColumnDisplayText;
        }

        /// <summary>
        /// Formats and displays dates in the grid for columns representing dates.
        /// </summary>
        private void ViewSheetRow_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            string[] columnInDateFormat = new string[]
            {
                Installment.FieldsName.DueDate,
                Installment.FieldsName.DateBilling,
                Installment.FieldsName.ReferenceDateInitial,
                Installment.FieldsName.ReferenceDateFinal
            };

            // Only the four date fields get custom text. All other columns show their raw values.
            if (columnInDateFormat.Contains(e.Column.FieldName))
            {
                // Empty cells keep the default, empty display text.
                if (e.Value == null || e.Value == DBNull.Value) return;

                if (e.Value is DateTime dateValue)
                {
                    e.DisplayText = dateValue.ToString("dd/MM/yyyy");
                }
                else if (e.Value is double oaDate)
                {
                    // A number in a date column is read as an OLE Automation date. For example,
                    // 2.0 becomes 01/01/1900 and 1.0 becomes 31/12/1899.
                    e.DisplayText = DateTime.FromOADate(oaDate).ToString("dd/MM/yyyy");
                }
                else if (e.Value is string stringValue && double.TryParse(stringValue, out double parsedOADate)) 
                {
                    // Numeric text is parsed with the current culture before it is turned into a
                    // date. Text that does not parse keeps the grid's default display.
                    e.DisplayText = DateTime.FromOADate(parsedOADate).ToString("dd/MM/yyyy");
                }
            }
        }


        /// <summary>
        /// Removes all rows from the DataTable where every field is empty or whitespace.
        /// </summary>
        private void RemoveEmptyRows(DataTable table)
        {
            // List to temporarily store rows that will be removed.
            var rowsToRemove = new List<DataRow>();

            // Iterate through each row in the DataTable.
            foreach (DataRow row in table.Rows)
            {
                // Check if the current row is completely empty.
                if (IsRowCompletelyEmpty(row))
                {
                    // Add the empty row to the list of rows to be removed.
                    rowsToRemove.Add(row);
                }
            }

            // Remove all the identified empty rows from the DataTable.
            foreach (var row in rowsToRemove)
            {
                // Rows are removed in a second loop because removing them while enumerating
                // table.Rows would throw.
                table.Rows.Remove(row);
            }
        }


        /// <summary>
        /// Gets the sheet data from the selected file and sheet name, validates that the required columns exist,
        /// and returns the spreadsheet rows as a DataTable.
        /// </summary>
        private DataTable GetSheetData()
        {
            string fileName = txtFile.Text;
            // Listing without a chosen sheet stops here with a message instead of reading the
            // file.
            if (cboSheets.SelectedItem == null) throw new Exception("Nenhuma planilha selecionada".i18n());

            string sheetName = cboSheets.SelectedItem.ToString();
            DataTable table = _sheetService.GetSpreadsheet(fileName, sheetName);
            // The table must contain the columns the import service expects. Otherwise this throws
            // before anything is bound.
            _sheetValidation.ValidSheetColumns(table, _importServ.InstallmentColumns);
            return table;
        }

        /// <summary>
        /// Determines whether a DataRow is completely empty (all fields are null, DBNull or whitespace).
        /// </summary>
        private bool IsRowCompletelyEmpty(DataRow row)
        {
            // Iterate through each cell (object) in the DataRow.
            foreach (var cell in row.ItemArray)
            {
                // Check if the cell is not null, not DBNull, and contains a non-whitespace string.
                // If any cell has content, the row is not empty.
                if (cell != null && cell != DBNull.Value && !string.IsNullOrWhiteSpace(cell.ToString()))
                {
                    // Any cell with non-whitespace text keeps the row. Null, DBNull, empty and
                    // whitespace-only cells all count as blank.
                    return false; // Found data, so not empty
                }
            }
            // If the loop completes without finding any content, the row is empty.
            return true;
        }

        /// <summary>
        /// Disables editing on all columns of the specified grid view.
        /// </summary>
        private void SetGridColumnsEdit(GridView view)
        {
            foreach (GridColumn column in view.Columns) column.OptionsColumn.AllowEdit = false;
        }

        #endregion

        #region Assistente para Importação de parcelas 14/09/2023

        /// <summary>
        /// Imports the installments from the sheet rows shown in the grid.
        /// </summary>
        private void ImportInstallments()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            // This is null if no table was ever bound to the preview grid.
            DataTable dataSource = gridSheetRow.DataSource as DataTable;

            // This sets the caption for the wait form that the service start event opens.
            _importServ.SetOnStartProcessDoc("Processando parcelas...".i18n());

            // The lists are replaced before each import, so results from an earlier run are not
            // added to the new ones.
            CleanInstallments();
            _importServ.ImportInstallments(dataSource, _contractId, _contractLineId);

            // Results are copied from the service into the form's lists, which the completion page
            // binds to.
            _installments.AddRange(_importServ.InstallmentsImported);
            _installmentsNotImported.AddRange(_importServ.InstallmentsNotImported);
        }
        /// <summary>
        /// Updates the Completion page with imported installments and any import errors.
        /// </summary>
        private void SetCompletionPage()
        {
            // The tab for rows that were not imported appears only when the service reports
            // failures.
            xtraTabPageHist.PageVisible = _importServ.HasInstallmentsNotImported;
            // Back and Cancel are turned off once results are shown, so the import cannot be
            // repeated from this wizard and Finish is the only way out.
            completionWizardPage1.AllowBack = completionWizardPage1.AllowCancel = false;

            // The grids are bound to the form's own lists, which ImportInstallments filled from
            // the service results.
            gridInstallmentResult.DataSource = _installments;
            gridHist.DataSource = _installmentsNotImported;

            viewInstallmentResult.BestFitColumns();
            viewHist.BestFitColumns();
        }

        #endregion

        #region Validate and clean data

        private void ValidControls(EditTextButton editText, Obberel.UI.ComboBox combo)
        {
            if (string.IsNullOrEmpty(editText.Text)) throw new Exception("Informe o arquivo".i18n());
            // A selected item whose text is empty counts as no selection.
            if (combo.SelectedItem == null || string.IsNullOrEmpty(combo.SelectedItem.To<string>())) throw new Exception("Informe a planilha".i18n());
        }

        private void ValidIfHasLines()
        {
            DataTable data = gridSheetRow.DataSource as DataTable;
            if ((data == null) || (decimal.Zero.Equals(data.Rows.Count))) throw new Exception("Não há itens para importação".i18n());
        }

        /// <summary>
        /// Cleans the installments.
        /// </summary>
        private void CleanInstallments()
        {
            _installments = new List<Installment>();
            _installmentsNotImported = new List<InstallmentNotImported>();
        }

        #endregion

        #region Operation Methods
        /// <summary>
        /// Handles the click event of the List button.
        /// </summary>
        private void BtnList_Click(object sender, EventArgs e)
        {
            try
            {
                ListSheetLinesInGrid();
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


        #endregion

        #region Generic methods

        private void SetEventsFromService(IInstallmentImportationService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Progress is shown as the percent value turned into text in the wait form
                // description.
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The wait form is shown only if none is visible yet, so repeated start events do
                // not open a second one.
                if ((SplashScreenManager.Default == null) || (!SplashScreenManager.Default.IsSplashFormVisible))
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(global::DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowProgressBar, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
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
                ShowMessageError(ex);
            }
        }

        private void CloseWaitForm()
        {
            // The wait form is closed only when it is visible, so this method can be called from
            // both the end event and the page-change finally without failing.
            if ((SplashScreenManager.Default != null) && (SplashScreenManager.Default.IsSplashFormVisible))
                SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Sets the multi languages.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            staticText1.SetText();
            staticText2.SetText();
            btnList.SetText();
            wizardPageSelectFile.SetText();
            staticText3.SetText();
            xtraTabPageDocSheet.SetText();
            btnReimport.SetText();
            xtraTabPageHist.SetText();
            completionWizardPage1.SetText();
            wizardPageSlider.SetText();
            welcomeWizardPage1.SetText();
            wizardControl1.SetText();
        }


        #endregion
    }
}
