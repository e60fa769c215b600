/*
 * Drives a step-by-step import of condominium statement rows from a spreadsheet. The user picks a
 * file, which fills the sheet combo, then lists one sheet into a read-only preview grid. Moving
 * forward from that page requires the preview to have rows. Entering the completion page hands the
 * preview's DataTable to the importation service, which saves the rows and exposes imported and
 * not-imported lists; the completion page then shows these in two grids. Services are built in
 * Initialize before SetEvents subscribes to the import service's progress events, which open,
 * update and close a wait form.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.CondominiumStatements;
using ContractOne.DI.CondominiumStatements.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using DevExpress.DataAccess.UI.Native;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWizard;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ContractOne.UI.Helpers;
using ContractOne.UI.Extensions;
using ContractOne.DI.Budget;
using Form = Obberel.UI.Form;
using Button = Obberel.UI.Button;
using ComboBox = Obberel.UI.ComboBox;
using DataGrid = Obberel.UI.DataGrid;

namespace ContractOne.UI.CondominiumStatements
{
    /// <summary>
    /// Assistente para importar os lançamentos de despesa de um documento Excel
    /// </summary>
    public class CondominiumStatementWizard : Form
    {
        /// <summary>
        /// The calculator and directory helper are used only to build the importation service in
        /// Initialize.
        /// </summary>
        private IPercentageCalculator _percentageCalculator;
        private IDirectoryHelper _directoryHelper;

        /// <summary>
        /// Reads sheet names and sheet contents from the chosen file; the validation object checks
        /// the file, the sheet and its columns, and the same instance is also passed to the
        /// importation service.
        /// </summary>
        private ISpreadSheetImportService _sheetService;
        private ISpreadSheetValidations _sheetValidation;
        /// <summary>
        /// Saves the previewed rows, produces the imported and not-imported result collections, and
        /// raises the progress events handled below.
        /// </summary>
        private ICondominiumStatementImportationService _importServ;
        private ICondominiumStatementService _condominiumStatementServ;

        /// <summary>
        /// Filled from the importation service after each save and bound to the two completion
        /// grids; CleancondominiumStatements replaces them with new empty lists before every
        /// import.
        /// </summary>
        private List<CondominiumStatement> _condominiumStatements;
        private List<CondominiumStatementNotImported> _condominiumStatementsNotImporteds;

        /// <summary>
        /// Order matters: controls must exist before SetAllText localizes them, and SetEvents
        /// subscribes to _importServ, so it must run after Initialize has created that service.
        /// </summary>
        public CondominiumStatementWizard()
        {
            InitializeComponent();
            SetAllText();
            Initialize();
            SetEvents();
        }

        #region Event Methods

        /// <summary>
        /// The caller reads DialogResult OK to tell a finished wizard from a cancelled one.
        /// </summary>
        private void WizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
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
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Checks run only on forward moves. Leaving the file page requires previewed rows, and
        /// entering the completion page runs the import. Any exception sets e.Cancel, so the wizard
        /// stays on the current page. The finally block resets the cursor and closes the wait form
        /// even when the import throws partway.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            try
            {
                if (FormHelper.IsForward(e.Direction))
                {
                    // While the page is still changing, SelectedPage is the page being left, so
                    // this tests the page the user is leaving; e.Page below is the target.
                    if (IsPageSelectFile())
                        ValidIfHasLines();
                    // Going forward from the file page to the completion page runs both checks:
                    // ValidIfHasLines throws first on an empty preview, so the import is never
                    // started without rows.
                    if (IsPageCompletion(e.Page))
                        CreateCondominiumStatements();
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
        /// After the change SelectedPage is the new page, so the parameterless check is used here
        /// to fill the completion page once it is shown.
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

        /// <summary>
        /// Faz a criação de um planilha modelo para importação da cobrança extra e a salva em um diretório.
        /// </summary>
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

        /// <summary>
        /// Clicking the file box opens the file dialog and refills the sheet combo; the cursor is
        /// reset here because FillComboSheetItems switches to the wait cursor once a file is
        /// chosen.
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

        #endregion

        #region Validations

        private bool IsPageSelectFile()
            => wizardControl1.SelectedPage.Equals(wizardPageSelectFile);

        private bool IsPageCompletion()
            => wizardControl1.SelectedPage.Equals(completionWizardPage1);

        private bool IsPageCompletion(BaseWizardPage page)
            => page.Equals(completionWizardPage1);

        #endregion

        #region Format Controls

        /// <summary>
        /// Aplica as formatações da grid das linhas que foram criadas na importação da planilha.
        /// </summary>
        /// <param name="db"></param>
        private void FormatControls(DBContractOne db)
        {
            // Both result grids are formatted once at startup, before any import has filled their
            // lists.
            FormatGridResult(db);
            FormatGridResultNotImported(db);
        }

        /// <summary>
        /// Aplica as formatações da grid das linhas que foram criadas na importação da planilha.
        /// </summary>
        /// <param name="db"></param>
        private void FormatGridResult(DBContractOne db)
        {
            // FormatGrid builds the grid from the entity type and the database context;
            // SetVisbleOnly then limits the view to the listed fields.
            viewcondominiumStatementResult.FormatGrid<CondominiumStatement>(db);
            var columns = new List<string>() {
                CondominiumStatement.FieldsName.IdentificationCode,
                CondominiumStatement.FieldsName.UndertakingId,
                CondominiumStatement.FieldsName.Description,
                CondominiumStatement.FieldsName.RecordType,
                CondominiumStatement.FieldsName.ReferenceDateInitial,
                CondominiumStatement.FieldsName.ReferenceDateFinal,
                CondominiumStatement.FieldsName.ReferenceDateInitial,
                CondominiumStatement.FieldsName.ReferenceDateFinal,
                CondominiumStatement.FieldsName.DocValue,
                CondominiumStatement.FieldsName.Status
            };
            viewcondominiumStatementResult.SetVisbleOnly(columns);
            // The value column gets two decimal places, so 1234.5 shows as 1234.50 with the
            // culture's separators, and both reference dates show day/month/year.
            viewcondominiumStatementResult.FormatNumericColumn("n2", CondominiumStatement.FieldsName.DocValue);
            viewcondominiumStatementResult.FormatDateColumn("dd/MM/yyyy", CondominiumStatement.FieldsName.ReferenceDateInitial, CondominiumStatement.FieldsName.ReferenceDateFinal);
            viewcondominiumStatementResult.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Aplica as formatações da grid das linhas que não foram importadas da planilha.
        /// </summary>
        /// <param name="db"></param>
        private void FormatGridResultNotImported(DBContractOne db)
        {
            // Same layout as the imported grid, with the error message listed first so the reason
            // a row was rejected is visible.
            viewHist.FormatGrid<CondominiumStatementNotImported>(db);
            var columns = new List<string>() {
                CondominiumStatementNotImported.FieldsName.ErrorMessage,
                CondominiumStatementNotImported.FieldsName.Id,
                CondominiumStatementNotImported.FieldsName.IdentificationCode,
                CondominiumStatementNotImported.FieldsName.UndertakingId,
                CondominiumStatementNotImported.FieldsName.Description,
                CondominiumStatementNotImported.FieldsName.RecordType,
                CondominiumStatementNotImported.FieldsName.ReferenceDateInitial,
                CondominiumStatementNotImported.FieldsName.ReferenceDateFinal,
                CondominiumStatementNotImported.FieldsName.ReferenceDateInitial,
                CondominiumStatementNotImported.FieldsName.ReferenceDateFinal,
                CondominiumStatementNotImported.FieldsName.DocValue,
                CondominiumStatementNotImported.FieldsName.Status
            };
            viewHist.SetVisbleOnly(columns);
            viewHist.FormatNumericColumn("n2", CondominiumStatementNotImported.FieldsName.DocValue);
            viewHist.FormatDateColumn("dd/MM/yyyy", CondominiumStatementNotImported.FieldsName.ReferenceDateInitial, CondominiumStatementNotImported.FieldsName.ReferenceDateFinal);
            viewHist.CreateMenuExportLocalized();
        }

        #endregion
        #region Save Sheet In Directory

        private FolderBrowserDialog CreateFolderDialog()
        {
            return new FolderBrowserDialog()
            {
                Description = "Selecione a pasta de destino".i18n()
            };
        }

        /// <summary>
        /// Cria a planilha modelo e a salva em um diretório determinado pelo usuário.
        /// </summary>
        private void SaveSheetInDirectory()
        {
            // Cancelling the folder dialog returns before the service is called, so no file is
            // written and no success message appears.
            var dialog = CreateFolderDialog();
            if (!System.Windows.Forms.DialogResult.OK.Equals(dialog.ShowDialog()))
                return;

            // The importation service writes the template spreadsheet into the chosen folder; its
            // exceptions reach the link handler's catch.
            _importServ.SaveSheetInDirectory(dialog.SelectedPath);

            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        #endregion

        #region Get Sheet File Methods

        /// <summary>
        /// An empty name means the dialog was cancelled, so the current path and sheet list stay as
        /// they were.
        /// </summary>
        private void FillComboSheetItems()
        {
            string fileName = GetFileName();
            if (string.IsNullOrEmpty(fileName))
                return;

            // The wait cursor is set only after the dialog closes; TxtFile_Click restores it in
            // its finally block.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            FillComboSheetItems(fileName);
        }

        private void FillComboSheetItems(string fileName)
        {
            // If reading the sheet names throws, neither the combo nor the path box is changed; on
            // success the combo is refilled and only then is the path stored.
            var sheetNames = _sheetService.GetSheetNames(fileName);
            FillComboSheetItems(sheetNames);
            txtFile.EditValue = fileName;
        }

        private void FillComboSheetItems(IList<string> sheetNames)
        {
            // Clearing first keeps sheet names from a previously chosen file out of the combo;
            // each name serves as both value and display text.
            cboSheets.ValidValues.Clear();
            foreach (string sheetName in sheetNames)
                cboSheets.ValidValues.Add(sheetName, sheetName);
        }

        private string GetFileName()
        {
            var openDialog = CreateOpenDialog();
            if (!System.Windows.Forms.DialogResult.OK.Equals(openDialog.ShowDialog()))
                return string.Empty;

            return GetFileName(openDialog);
        }

        /// <summary>
        /// ValidFile runs before the path is returned; if it throws, the exception reaches
        /// TxtFile_Click's catch and the path is not stored.
        /// </summary>
        private string GetFileName(OpenFileDialog openDialog)
        {
            _sheetValidation.ValidFile(openDialog.FileName);

            return openDialog.FileName;
        }

        /// <summary>
        /// Single selection and the shared file filter limit the dialog to one file of the accepted
        /// types.
        /// </summary>
        private OpenFileDialog CreateOpenDialog()
        {
            var openDialog = new OpenFileDialog()
            {
                Multiselect = false,
                Filter = FileHelper.Filter,
                Title = "Selecione o arquivo".i18n()
            };

            return openDialog;
        }

        #endregion

        #region ListSheeLines

        /// <summary>
        /// Handler for the Listar button; any validation or read error is shown and the cursor is
        /// restored.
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

        /// <summary>
        /// Lista as linhas da planilha nesta pagina, para que o usuário verifique se estão corretas antes de finalizar o wizard
        /// </summary>
        private void ListSheetLinesInGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            // Validating the file box and sheet combo first gives a clear message before any
            // attempt to read the file.
            ValidControls(txtFile, cboSheets);
            FillGridSheetItems();

            // Column widths are fitted after binding so they match the newly loaded sheet.
            viewSheetRow.BestFitColumns();
        }

        #endregion

        #region FillGrid Sheet Items

        /// <summary>
        /// The sheet is validated before it is bound, so a failing sheet leaves the previous
        /// preview in the grid.
        /// </summary>
        private void FillGridSheetItems()
        {
            var sheetData = GetSheetData();
            _sheetValidation.ValidSheet(sheetData);

            gridSheetRow.DataSource = null;
            gridSheetRow.DataSource = sheetData;

            // All preview columns are made read-only, so the table later imported holds exactly
            // the values read from the file.
            SetGridColumnsEdit(viewSheetRow);
        }

        private DataTable GetSheetData()
        {
            // The path comes from the text box, which FillComboSheetItems sets only after the
            // sheet names were read.
            string fileName = txtFile.Text;

            if (cboSheets.SelectedItem == null)
                throw new Exception("Nenhuma planilha selecionada".i18n());
            var sheetName = cboSheets.SelectedItem.ToString();

            var dt = _sheetService.GetSpreadsheet(fileName, sheetName);
            // The sheet's columns are checked against the column list the importation service
            // expects, so a sheet with the wrong layout fails here rather than during the save.
            _sheetValidation.ValidSheetColumns(dt, _importServ.CondominiumStatementColumns);

            return dt;
        }

        private void SetGridColumnsEdit(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
                column.OptionsColumn.AllowEdit = false;
        }

        #endregion

        #region Save Cond Stat.

        /// <summary>
        /// Inicializa as variáveis que serão usadas para apresentação dos resultados da importação da planilha.
        /// </summary>
        private void CleancondominiumStatements()
        {
            // New list instances, not cleared ones, so results from an earlier import never mix
            // with the current one.
            _condominiumStatements = new List<CondominiumStatement>();
            _condominiumStatementsNotImporteds = new List<CondominiumStatementNotImported>();
        }

        /// <summary>
        /// Importa as linhas de despesa da planilha e as salva no banco de dados.
        /// </summary>
        private void CreateCondominiumStatements()
        {
            // The finally block in WizardControl1_SelectedPageChanging resets this wait cursor.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            // The input is the DataTable bound by the preview, which ValidIfHasLines has already
            // required to be non-null with at least one row.
            var sheetData = gridSheetRow.DataSource as DataTable;

            // Start and end notifications bracket the save; if the save throws, the end call is
            // skipped and the finally block in SelectedPageChanging closes the wait form instead.
            _importServ.SetOnStartProcessDoc("Processando itens...".i18n(), true);
            CleancondominiumStatements();
            _importServ.SaveCondominiumStatement(sheetData);

            // The service's result collections are copied into the wizard's own lists, which
            // SetCompletionPage binds to the grids.
            _condominiumStatements.AddRange(_importServ.CondominiumStatementImporteds);
            _condominiumStatementsNotImporteds.AddRange(_importServ.CondominiumStatementNotImporteds);

            _importServ.SetOnEndProcessDoc("", true);
        }

        #endregion
        #region Completion Page

        /// <summary>
        /// Planilha as informações do resultado da importação na página de confirmação da wizard
        /// </summary>
        private void SetCompletionPage()
        {
            // The not-imported tab appears only when the service reports rows that were not
            // imported.
            xtraTabPageHist.PageVisible = _importServ.HasCondominiumStatementNotImported;

            // Back and Cancel are disabled because the rows are already saved when this page is
            // shown, leaving Finish as the only way out.
            completionWizardPage1.AllowBack = completionWizardPage1.AllowCancel = false;
            gridCondominiumStatementResult.DataSource = _condominiumStatements;
            gridHist.DataSource = _condominiumStatementsNotImporteds;
            viewcondominiumStatementResult.BestFitColumns();
            viewHist.BestFitColumns();
        }

        #endregion

        #region Validations

        /// <summary>
        /// An empty path, or a sheet selection that is null or converts to an empty string, throws
        /// a localized message that the calling handler shows.
        /// </summary>
        private void ValidControls(EditTextButton editText, ComboBox combo)
        {
            if (string.IsNullOrEmpty(editText.Text))
                throw new Exception("Informe o arquivo".i18n());

            if ((combo.SelectedItem == null) || (string.IsNullOrEmpty(combo.SelectedItem.To<string>())))
                throw new Exception("Informe a planilha".i18n());
        }

        private void ValidIfHasLines()
        {
            DataTable table = (gridSheetRow.DataSource as DataTable);
            // A table that was never listed (null) and a sheet with only a header (zero rows) both
            // count as nothing to import, which cancels the page change.
            bool hasNoCharges = ((table == null) || (0.Equals(table.Rows.Count)));
            if (hasNoCharges)
                throw new Exception("Não há itens para importação".i18n());
        }

        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds the wizard layout. Navigation follows the Pages collection: welcome, image
        /// slider, file selection, completion. This differs from the order in which the pages are
        /// added to Controls. The Listar button and the second link get their click handlers here,
        /// and the other events are attached in SetEvents.
        /// </summary>
        private void InitializeComponent()
        {
            var splashScreenManager1 = new SplashScreenManager(this, null, true, true);
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CondominiumStatementWizard));
            wizardControl1 = new WizardControl();
            welcomeWizardPage1 = new WelcomeWizardPage();
            wizardPageSlider = new WizardPage();
            imageSlider1 = new DevExpress.XtraEditors.Controls.ImageSlider();
            completionWizardPage1 = new CompletionWizardPage();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPageHist = new DevExpress.XtraTab.XtraTabPage();
            gridHist = new DataGrid();
            viewHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            btnReimport = new Button();
            xtraTabPageDocSheet = new DevExpress.XtraTab.XtraTabPage();
            gridCondominiumStatementResult = new DataGrid();
            viewcondominiumStatementResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            staticText3 = new StaticText();
            wizardPageSelectFile = new WizardPage();
            gridSheetRow = new DataGrid();
            viewSheetRow = new DevExpress.XtraGrid.Views.Grid.GridView();
            btnList = new Button();
            txtFile = new EditTextButton();
            cboSheets = new ComboBox();
            staticText2 = new StaticText();
            staticText1 = new StaticText();
            linkLabelSpreadSheet = new System.Windows.Forms.LinkLabel();
            linkLabelCnt = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)wizardControl1).BeginInit();
            wizardControl1.SuspendLayout();
            welcomeWizardPage1.SuspendLayout();
            wizardPageSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imageSlider1).BeginInit();
            completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPageHist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridHist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewHist).BeginInit();
            xtraTabPageDocSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCondominiumStatementResult).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewcondominiumStatementResult).BeginInit();
            wizardPageSelectFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridSheetRow).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewSheetRow).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtFile.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboSheets.Properties).BeginInit();
            SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // wizardControl1
            // 
            wizardControl1.Controls.Add(welcomeWizardPage1);
            wizardControl1.Controls.Add(wizardPageSlider);
            wizardControl1.Controls.Add(completionWizardPage1);
            wizardControl1.Controls.Add(wizardPageSelectFile);
            wizardControl1.Dock = DockStyle.Fill;
            wizardControl1.Name = "wizardControl1";
            wizardControl1.Pages.AddRange(new BaseWizardPage[] { welcomeWizardPage1, wizardPageSlider, wizardPageSelectFile, completionWizardPage1 });
            wizardControl1.Size = new System.Drawing.Size(800, 450);
            wizardControl1.Text = "Cadastro de Demonstrativo de Condomínio";
            wizardControl1.WizardStyle = WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            welcomeWizardPage1.Controls.Add(linkLabelCnt);
            welcomeWizardPage1.Name = "welcomeWizardPage1";
            welcomeWizardPage1.Size = new System.Drawing.Size(759, 282);
            // 
            // wizardPageSlider
            // 
            wizardPageSlider.Controls.Add(imageSlider1);
            wizardPageSlider.Name = "wizardPageSlider";
            wizardPageSlider.Size = new System.Drawing.Size(759, 282);
            wizardPageSlider.Text = "Passos para cadastro";
            // 
            // imageSlider1
            // 
            imageSlider1.AllowLooping = true;
            imageSlider1.CurrentImageIndex = 0;
            imageSlider1.Cursor = Cursors.Default;
            imageSlider1.Dock = System.Windows.Forms.DockStyle.Fill;
            imageSlider1.Images.Add((System.Drawing.Image)resources.GetObject("imageSlider1.Images"));
            imageSlider1.Location = new System.Drawing.Point(0, 0);
            imageSlider1.Name = "imageSlider1";
            imageSlider1.Size = new System.Drawing.Size(759, 282);
            imageSlider1.TabIndex = 1;
            imageSlider1.Text = "imageSlider1";
            // 
            // completionWizardPage1
            // 
            completionWizardPage1.Controls.Add(xtraTabControl1);
            completionWizardPage1.Controls.Add(staticText3);
            completionWizardPage1.Name = "completionWizardPage1";
            completionWizardPage1.Size = new System.Drawing.Size(759, 282);
            completionWizardPage1.Text = "Concluindo o assistente";
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            xtraTabControl1.Location = new System.Drawing.Point(3, 3);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPageHist;
            xtraTabControl1.Size = new System.Drawing.Size(753, 258);
            xtraTabControl1.TabIndex = 65;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPageHist, xtraTabPageDocSheet });
            // 
            // xtraTabPageHist
            // 
            xtraTabPageHist.Controls.Add(gridHist);
            xtraTabPageHist.Controls.Add(btnReimport);
            xtraTabPageHist.Name = "xtraTabPageHist";
            xtraTabPageHist.Size = new System.Drawing.Size(746, 231);
            xtraTabPageHist.Text = "Registros não importados";
            // 
            // gridHist
            // 
            gridHist.DontSavePosition = false;
            gridHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridHist.Location = new System.Drawing.Point(0, 0);
            gridHist.MainView = viewHist;
            gridHist.Name = "gridHist";
            gridHist.Size = new System.Drawing.Size(746, 231);
            gridHist.TabIndex = 8;
            gridHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewHist });
            gridHist.Dock = DockStyle.Fill;
            // 
            // viewHist
            // 
            viewHist.GridControl = gridHist;
            viewHist.Name = "viewHist";
            viewHist.OptionsView.ColumnAutoWidth = false;
            viewHist.OptionsView.ShowDetailButtons = false;
            viewHist.OptionsView.ShowGroupPanel = false;
            // 
            // btnReimport
            // 
            btnReimport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | AnchorStyles.Right;
            btnReimport.Location = new System.Drawing.Point(671, 204);
            btnReimport.Name = "btnReimport";
            btnReimport.Size = new System.Drawing.Size(75, 24);
            btnReimport.TabIndex = 61;
            btnReimport.Text = "Reimportar";
            // 
            // xtraTabPageDocSheet
            // 
            xtraTabPageDocSheet.Controls.Add(gridCondominiumStatementResult);
            xtraTabPageDocSheet.Name = "xtraTabPageDocSheet";
            xtraTabPageDocSheet.Size = new System.Drawing.Size(746, 231);
            xtraTabPageDocSheet.Text = "Registros Importados";
            // 
            // gridCondominiumStatementResult
            // 
            gridCondominiumStatementResult.DontSavePosition = false;
            gridCondominiumStatementResult.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridCondominiumStatementResult.Location = new System.Drawing.Point(0, 0);
            gridCondominiumStatementResult.MainView = viewcondominiumStatementResult;
            gridCondominiumStatementResult.Name = "gridCondominiumStatementResult";
            gridCondominiumStatementResult.Size = new System.Drawing.Size(746, 231);
            gridCondominiumStatementResult.TabIndex = 16;
            gridCondominiumStatementResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewcondominiumStatementResult });
            gridCondominiumStatementResult.Dock = DockStyle.Fill;
            // 
            // viewcondominiumStatementResult
            // 
            viewcondominiumStatementResult.GridControl = gridCondominiumStatementResult;
            viewcondominiumStatementResult.Name = "viewcondominiumStatementResult";
            viewcondominiumStatementResult.OptionsView.ColumnAutoWidth = false;
            viewcondominiumStatementResult.OptionsView.ShowDetailButtons = false;
            viewcondominiumStatementResult.OptionsView.ShowGroupPanel = false;
            // 
            // staticText3
            // 
            staticText3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | AnchorStyles.Left;
            staticText3.LinkedTo = null;
            staticText3.Location = new System.Drawing.Point(3, 264);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(689, 13);
            staticText3.TabIndex = 64;
            staticText3.Text = "Para fechar este assistente, clique em concluir.";
            // 
            // wizardPageSelectFile
            // 
            wizardPageSelectFile.Controls.Add(gridSheetRow);
            wizardPageSelectFile.Controls.Add(btnList);
            wizardPageSelectFile.Controls.Add(txtFile);
            wizardPageSelectFile.Controls.Add(cboSheets);
            wizardPageSelectFile.Controls.Add(staticText2);
            wizardPageSelectFile.Controls.Add(staticText1);
            wizardPageSelectFile.Name = "wizardPageSelectFile";
            wizardPageSelectFile.Size = new System.Drawing.Size(759, 282);
            wizardPageSelectFile.Text = "Selecione a planilha para o cadastro de cobrança extra";
            // 
            // gridSheetRow
            // 
            gridSheetRow.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridSheetRow.DontSavePosition = false;
            gridSheetRow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridSheetRow.Location = new System.Drawing.Point(3, 27);
            gridSheetRow.MainView = viewSheetRow;
            gridSheetRow.Name = "gridSheetRow";
            gridSheetRow.Size = new System.Drawing.Size(753, 252);
            gridSheetRow.TabIndex = 83;
            gridSheetRow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewSheetRow });
            // 
            // viewSheetRow
            // 
            viewSheetRow.GridControl = gridSheetRow;
            viewSheetRow.Name = "viewSheetRow";
            viewSheetRow.OptionsView.ColumnAutoWidth = false;
            viewSheetRow.OptionsView.ShowDetailButtons = false;
            viewSheetRow.OptionsView.ShowGroupPanel = false;
            // 
            // btnList
            // 
            btnList.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Right;
            btnList.Location = new System.Drawing.Point(681, 3);
            btnList.Name = "btnList";
            btnList.Size = new System.Drawing.Size(75, 21);
            btnList.TabIndex = 82;
            btnList.Text = "Listar";
            btnList.Click += btnList_Click;
            // 
            // txtFile
            // 
            txtFile.DataSourceInformation = null;
            txtFile.ImeMode = ImeMode.NoControl;
            txtFile.Location = new System.Drawing.Point(49, 5);
            txtFile.Name = "txtFile";
            txtFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtFile.Properties.Appearance.Options.UseFont = true;
            txtFile.Properties.Appearance.Options.UseTextOptions = true;
            txtFile.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtFile.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtFile.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtFile.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtFile.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtFile.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtFile.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtFile.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtFile.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtFile.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtFile.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtFile.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtFile.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtFile.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtFile.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtFile.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtFile.Properties.AutoHeight = false;
            txtFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton() });
            txtFile.Properties.DisplayFormat.FormatString = "f0";
            txtFile.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtFile.Properties.EditFormat.FormatString = "f0";
            txtFile.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtFile.Size = new System.Drawing.Size(264, 17);
            txtFile.TabIndex = 81;
            // 
            // cboSheets
            // 
            cboSheets.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Right;
            cboSheets.DataSourceInformation = null;
            cboSheets.Location = new System.Drawing.Point(558, 5);
            cboSheets.Name = "cboSheets";
            cboSheets.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cboSheets.Properties.Appearance.Options.UseFont = true;
            cboSheets.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboSheets.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cboSheets.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cboSheets.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cboSheets.Properties.AppearanceFocused.Options.UseBackColor = true;
            cboSheets.Properties.AppearanceFocused.Options.UseForeColor = true;
            cboSheets.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboSheets.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cboSheets.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cboSheets.Properties.AutoHeight = false;
            cboSheets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
            cboSheets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cboSheets.ShowTextCombo = eShowTextCombo.False;
            cboSheets.Size = new System.Drawing.Size(117, 17);
            cboSheets.TabIndex = 80;
            cboSheets.ValueAlign = eValueAlign.Left;
            // 
            // staticText2
            // 
            staticText2.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Right;
            staticText2.LinkedTo = cboSheets;
            staticText2.Location = new System.Drawing.Point(511, 5);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(47, 17);
            staticText2.TabIndex = 79;
            staticText2.Text = "Planilhas";
            // 
            // staticText1
            // 
            staticText1.LinkedTo = txtFile;
            staticText1.Location = new System.Drawing.Point(0, 5);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(49, 17);
            staticText1.TabIndex = 78;
            staticText1.Text = "Arquivo";
            // 
            // linkLabelSpreadSheet
            // 
            linkLabelSpreadSheet.Anchor = System.Windows.Forms.AnchorStyles.Bottom | AnchorStyles.Left;
            linkLabelSpreadSheet.AutoSize = true;
            linkLabelSpreadSheet.Location = new System.Drawing.Point(11, 254);
            linkLabelSpreadSheet.Name = "linkLabelSpreadSheet";
            linkLabelSpreadSheet.Size = new System.Drawing.Size(289, 13);
            linkLabelSpreadSheet.TabIndex = 48;
            linkLabelSpreadSheet.TabStop = true;
            linkLabelSpreadSheet.Text = "Salvar modelo de planilha para cadastro de cobrança extra";
            // 
            // linkLabelCnt
            // 
            linkLabelCnt.AutoSize = true;
            linkLabelCnt.Location = new System.Drawing.Point(12, 257);
            linkLabelCnt.Name = "linkLabelCnt";
            linkLabelCnt.Size = new System.Drawing.Size(361, 13);
            linkLabelCnt.TabIndex = 46;
            linkLabelCnt.TabStop = true;
            linkLabelCnt.Text = "Salvar Modelo de Planilha para Criação de Demonstrativo de Condomínio";
            linkLabelCnt.LinkClicked += linkLabelCnt_LinkClicked_1;
            // 
            // CondominiumStatementWizard
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(wizardControl1);
            IconOptions.ShowIcon = false;
            Name = "CondominiumStatementWizard";
            Text = "Assistente para Cadastro de Demonstrativo de Condomínio";
            ((System.ComponentModel.ISupportInitialize)wizardControl1).EndInit();
            wizardControl1.ResumeLayout(false);
            welcomeWizardPage1.ResumeLayout(false);
            welcomeWizardPage1.PerformLayout();
            wizardPageSlider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imageSlider1).EndInit();
            completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPageHist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridHist).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewHist).EndInit();
            xtraTabPageDocSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridCondominiumStatementResult).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewcondominiumStatementResult).EndInit();
            wizardPageSelectFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridSheetRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewSheetRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtFile.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboSheets.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
        #region SUPPORT
        /// <summary>
        /// Creates every service used by the wizard, passing the shared validation instance into
        /// the importation service, then starts with empty result lists and formats the result
        /// grids using a new database context.
        /// </summary>
        private void Initialize()
        {
            _percentageCalculator = new PercentageCalculator();
            _directoryHelper = new DirectoryHelper();

            _sheetService = new SpreadSheetImportService();
            _sheetValidation = new SpreadSheetValidations();

            _condominiumStatementServ = new CondominiumStatementService();
            _importServ = new CondominiumStatementImportationService(_percentageCalculator, _directoryHelper, _sheetValidation, _condominiumStatementServ);

            CleancondominiumStatements();
            DBContractOne db = new DBContractOne();
            string nameDB = Program.GetCompanyDb();
            FormatControls(db);
        }

        /// <summary>
        /// The Listar button and linkLabelCnt are wired in InitializeComponent; this method
        /// attaches the service, wizard, file box and template link handlers.
        /// </summary>
        private void SetEvents()
        {
            SetEventsFromService(_importServ);
            linkLabelSpreadSheet.LinkClicked += LinkLabelSpreadSheet_LinkClicked;

            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;
            txtFile.Click += TxtFile_Click;
        }

        private void SetEventsFromService(ICondominiumStatementImportationService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        /// <summary>
        /// Writes the reported percentage, converted to text, as the wait form's description;
        /// errors are shown instead of stopping the import.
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

        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // A wait form is opened only when none is visible, so repeated start notifications
                // do not stack forms.
                if ((SplashScreenManager.Default == null) || (!SplashScreenManager.Default.IsSplashFormVisible))
                {
                    // The last false argument stops ShowForm from throwing when a form is already
                    // open; the caption and progress-bar flag come from the event arguments.
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(WaitFormCommand.ShowProgressBar, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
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
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Does nothing when no wait form is visible, so both the end event and the finally blocks
        /// can call it without checking first.
        /// </summary>
        private void CloseWaitForm()
        {
            if ((SplashScreenManager.Default != null) && (SplashScreenManager.Default.IsSplashFormVisible))
                SplashScreenManager.CloseForm();            
        }

        /// <summary>
        /// Saves the same template as LinkLabelSpreadSheet_LinkClicked, through
        /// SaveSheetInDirectory.
        /// </summary>
        private void linkLabelCnt_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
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
        #endregion

        #region TRADUÇÃO
        /// <summary>
        /// Applies localized text to the form and to each control that shows a caption, after
        /// InitializeComponent has set the default Portuguese text.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(linkLabelCnt);
            LanguageExtensionUI.SetText(linkLabelSpreadSheet);
            LanguageExtensionUI.SetText(staticText1);
            LanguageExtensionUI.SetText(staticText2);
            LanguageExtensionUI.SetText(btnList);
            LanguageExtensionUI.SetText(wizardPageSelectFile);
            LanguageExtensionUI.SetText(staticText3);
            LanguageExtensionUI.SetText(xtraTabPageDocSheet);
            LanguageExtensionUI.SetText(btnReimport);
            LanguageExtensionUI.SetText(xtraTabPageHist);
            LanguageExtensionUI.SetText(completionWizardPage1);
            LanguageExtensionUI.SetText(wizardPageSlider);
            LanguageExtensionUI.SetText(wizardControl1);
        }
        #endregion
        #region FIELDS
        private IContainer components = null;
        /// <summary>
        /// Disposes the component container when there is one, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private WizardControl wizardControl1;
        private WelcomeWizardPage welcomeWizardPage1;
        private WizardPage wizardPageSlider;
        private CompletionWizardPage completionWizardPage1;
        private LinkLabel linkLabelSpreadSheet;
        private WizardPage wizardPageSelectFile;
        private DevExpress.XtraEditors.Controls.ImageSlider imageSlider1;
        private DataGrid gridSheetRow;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSheetRow;
        private Button btnList;
        private EditTextButton txtFile;
        private ComboBox cboSheets;
        private StaticText staticText2;
        private StaticText staticText1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageHist;
        private DataGrid gridHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewHist;
        private Button btnReimport;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDocSheet;
        private DataGrid gridCondominiumStatementResult;
        private DevExpress.XtraGrid.Views.Grid.GridView viewcondominiumStatementResult;
        private StaticText staticText3;
        private LinkLabel linkLabelCnt;
        #endregion
    }
}
