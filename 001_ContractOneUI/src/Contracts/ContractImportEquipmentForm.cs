/*
 * Runs a three-page wizard that turns spreadsheet rows into equipment objects for the caller.
 * Clicking the file box opens a file dialog, reads the sheet names through the spreadsheet import
 * service and fills the sheet combo. The List button loads the chosen sheet into a read-only grid
 * after its columns are checked against the equipment service's expected columns. On Finish, each
 * grid row goes to the equipment service, and the results are collected in the list that
 * EquipmentList exposes before the form closes with OK. The welcome page link saves a template
 * spreadsheet into a folder the user picks.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Budget;
using ContractOne.DI.Contracts;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Settings;
using ContractOne.DependencyInjection;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using System.Collections.Generic;
using ContractOne.UI.Helpers;
using ContractOne.UI.FormHelpers;
using Obberel.UI;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Contracts
{
    public partial class ContractImportEquipmentForm : Obberel.UI.Form
    {
        private ISpreadSheetValidations _sheetValidation;
        private ISpreadSheetImportService _sheetService;
        private IContractEquipmentService _equipmentService;
        private ContractEquipment _equipment;
        private Setting _setting;
        /// <summary>
        /// Filled only by the Finish handler and cleared there if any row fails.
        /// </summary>
        private List<ContractEquipment> _lista;

        /// <summary>
        /// Returns the field itself rather than a copy, so callers see later changes; read it after
        /// the dialog returns OK.
        /// </summary>
        public List<ContractEquipment> EquipmentList { get => _lista; }

        /// <summary>
        /// InitializeComponent must run before SetEvents, because SetEvents attaches handlers to
        /// controls that the designer code creates.
        /// </summary>
        public ContractImportEquipmentForm()
        {
            InitializeComponent();

            _sheetService = new SpreadSheetImportService();
            _sheetValidation = new SpreadSheetValidations();
            _equipment = new ContractEquipment();
            _equipmentService = AppContractOneKernel.Resolve<IContractEquipmentService>(this);
            _lista = new List<ContractEquipment>();
            // Read once here; its flag is passed unchanged for every row in
            // CreateEquipment(DataTable).
            _setting = Setting.GetSetting();
            SetEvents();
        }

        /// <summary>
        /// Handlers are added, not replaced, so calling this a second time would make each event
        /// run its handler twice.
        /// </summary>
        public void SetEvents()
        {
            txtFile.Click += new EventHandler(TxtFile_Click);
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.WizardControl1_SelectedPageChanging);
            this.linkLabelSpreadSheet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelSpreadSheet_LinkClicked);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.WizardControl1_FinishClick);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.WizardControl1_CancelClick);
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

        private FolderBrowserDialog CreateFolderDialog() => new FolderBrowserDialog()
        {
            Description = LanguageExtension.i18n("Selecione a pasta de destino"),
        };

        private void SaveSheetInDirectory()
        {
            using (var folderBrowser = this.CreateFolderDialog())
            {
                // A cancelled folder dialog returns before any save, so the success message is not
                // shown either.
                if (!DialogResult.OK.Equals(folderBrowser.ShowDialog()))
                    return;

                _equipmentService.SaveSheetInDirectory(folderBrowser.SelectedPath);
            }

            ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        /// <summary>
        /// The cursor is reset in finally because FillComboSheetItems switches to the wait cursor
        /// and may throw after doing so.
        /// </summary>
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
        /// Only forward moves are handled; an exception sets e.Cancel so the wizard stays on the
        /// current page, and finally restores the cursor and closes any visible splash form.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            try
            {
                if (FormHelper.IsForward(e.Direction))
                {
                    if (IsPageSelectFile(e.Page))
                        CreateEquipment();
                }

            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
            }
        }

        /// <summary>
        /// If List was never pressed, DataSource is not a DataTable, so data is null, SaveEquipment
        /// returns at once, and the form still closes with OK and an empty list.
        /// </summary>
        private void WizardControl1_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                DataTable data = (gridSheetRow.DataSource as DataTable);
                SaveEquipment(data);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Clearing drops rows converted before the failure, and the form stays open so
                // Finish can be retried without duplicates.
                _lista.Clear();
                ShowMessageError(ex, false);
            }
        }

        public void SaveEquipment(DataTable data)
        {
            if (data == null)
                return;

            CreateEquipment(data);
        }

        /// <summary>
        /// Each row becomes one list entry, so a sheet with 3 rows adds 3 items; _equipment is
        /// overwritten per row and ends holding the last one.
        /// </summary>
        private void CreateEquipment(DataTable dataTable)
        {
            string companyDb = Program.GetCompanyDb();

            foreach (DataRow row in dataTable.Rows)
            {
                _equipment = _equipmentService.CreateEquipment(
                    row,
                    companyDb,
                    _setting.CreateQuerySearchingForSapStandardItemSerialNumber
                    );

                _lista.Add(_equipment);
            }
        }

        /// <summary>
        /// Sets DialogResult to Cancel so the caller can tell the wizard was abandoned and ignore
        /// EquipmentList.
        /// </summary>
        private void WizardControl1_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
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

        private void CreateEquipment()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            var data = (gridSheetRow.DataSource as DataTable);
        }

        private void CloseWaitForm()
        {
            // Default is checked for null first because IsSplashFormVisible is read from it.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null && DevExpress.XtraSplashScreen.SplashScreenManager.Default.IsSplashFormVisible)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

        private void FillComboSheetItems()
        {
            string fileName = GetFileName();
            // An empty name means the dialog was cancelled, so the combo and the file box keep
            // their previous contents.
            if (string.IsNullOrEmpty(fileName))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            FillComboSheetItems(fileName);
        }

        private string GetFileName()
        {
            using (var openDialog = CreateOpenDialog())
            {
                return DialogResult.OK.Equals(openDialog.ShowDialog()) ? GetFileName(openDialog) : string.Empty;
            }
        }

        private OpenFileDialog CreateOpenDialog() => new OpenFileDialog
        {
            Filter = FileHelper.Filter,
            Title = LanguageExtension.i18n("Selecione o arquivo"),
            Multiselect = false,
        };

        private string GetFileName(OpenFileDialog openDialog)
        {
            return openDialog.FileName;
        }

        /// <summary>
        /// txtFile is set only after the sheet names are read, so a failed read leaves the previous
        /// path in place.
        /// </summary>
        private void FillComboSheetItems(string fileName)
        {
            List<string> sheetNames = _sheetService.GetSheetNames(fileName);
            FillComboSheetItems(sheetNames);

            txtFile.EditValue = fileName;
        }

        private void FillComboSheetItems(IList<string> sheetNames)
        {
            // Clearing first keeps sheet names from an earlier file out of the list; each name
            // serves as both value and description.
            cboSheets.ValidValues.Clear();

            foreach (string name in sheetNames)
                cboSheets.ValidValues.Add(name, name);
        }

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

        /// <summary>
        /// The wait cursor set here is reset by the finally block in btnList_Click.
        /// </summary>
        private void ListSheetLinesInGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            FillGridSheetItems();
            viewSheetRow.BestFitColumns();
        }

        /// <summary>
        /// GetSheetData runs before the grid is cleared, so a failed read or column check leaves
        /// the previous rows on screen.
        /// </summary>
        private void FillGridSheetItems()
        {
            DataTable data = GetSheetData();
            gridSheetRow.DataSource = null;

            gridSheetRow.DataSource = data;
            SetGridColumnsEdit(viewSheetRow);
        }

        private DataTable GetSheetData()
        {
            // The path comes from the file box text, which FillComboSheetItems sets after a
            // successful sheet-name read.
            string fileName = txtFile.Text;
            if (cboSheets.SelectedItem == null)
                throw new Exception(LanguageExtension.i18n("Nenhuma planilha selecionada"));

            string sheetName = cboSheets.SelectedItem.ToString();
            DataTable data = _sheetService.GetSpreadsheet(fileName, sheetName);

            // The table is returned only after ValidSheetColumns checks it against the equipment
            // service's EquipmentColumns.
            _sheetValidation.ValidSheetColumns(data, _equipmentService.EquipmentColumns);

            return data;
        }

        private bool IsPageSelectFile(DevExpress.XtraWizard.BaseWizardPage page) => wizardControl1.SelectedPage.Equals(wizardPageSelectFile);

        /// <summary>
        /// All columns are made read-only so the rows converted on Finish are exactly the rows
        /// loaded from the sheet.
        /// </summary>
        private void SetGridColumnsEdit(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            foreach (GridColumn column in view.Columns)
                column.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Passes the form, the wizard, the link, two of the pages and the two labels to
        /// LanguageExtensionUI.SetText.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(this.wizardControl1);
            LanguageExtensionUI.SetText(this.linkLabelSpreadSheet);
            LanguageExtensionUI.SetText(this.wizardPageSlider);
            LanguageExtensionUI.SetText(this.wizardPageSelectFile);
            LanguageExtensionUI.SetText(this.staticText2);
            LanguageExtensionUI.SetText(this.staticText1);
        }
    }
}
