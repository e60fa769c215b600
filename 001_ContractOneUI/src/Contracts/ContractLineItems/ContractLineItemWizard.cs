/*
 * Runs a four-page wizard that turns the rows of a chosen spreadsheet sheet into contract line
 * items for the caller. Clicking the file editor opens a file dialog, checks the file and fills
 * the sheet combo with that file's sheet names. The List button loads the chosen sheet into a
 * DataTable, checks its columns against the item service, and shows it in a read-only grid. Moving
 * forward from the selection page requires at least one row; the service then converts the table,
 * and the result is appended to LineItems. The service's start, progress and end events drive the
 * progress bar and the status bar.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Budget;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.UI.Helpers;
using Obberel.Framework;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts.ContractLineItems
{
    /// <summary>
    /// After the dialog closes, callers read LineItems; Finish sets DialogResult.OK and Cancel sets
    /// DialogResult.Cancel.
    /// </summary>
    public class ContractLineItemWizard : Obberel.UI.Form
    {
        #region Fields

        private IContractLineItemService _itemService;
        private ISpreadSheetImportService _sheetService;
        private ISpreadSheetValidations _sheetValidation;
		/// <summary>
		/// Filled only when the user leaves the selection page going forward.
		/// </summary>
		private List<ContractLineItem> _lineItems;
        /// <summary>
        /// Matches the page order set in InitializeComponent: welcome 0, example 1, selection 2,
        /// completion 3. Reordering the pages requires changing this value.
        /// </summary>
        private const int SELECTION_PAGE = 2;

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageSelectionSheet;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private StaticText staticText1;
        private EditTextButton txtFile;
        private Obberel.UI.Button btnListItems;
        private Obberel.UI.ComboBox cboSheetItems;
        private StaticText staticText2;
        private Obberel.UI.DataGrid grdSheetItems;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSheetItems;
        private Obberel.UI.ProgressBar progressBarProcess;
        private DevExpress.XtraWizard.WizardPage wizardPageExemple;
        private DevExpress.XtraEditors.Controls.ImageSlider imageSlider1;
        private LinkLabel linkLabelItems;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the form's own list instance, not a copy.
        /// </summary>
        public List<ContractLineItem> LineItems => _lineItems;

        #endregion

        #region Constructors

        public ContractLineItemWizard()
        {
            InitializeComponent();

            _itemService = new ContractLineItemService();
            _sheetService = new SpreadSheetImportService();
            _sheetValidation = new SpreadSheetValidations();
            _lineItems = new List<ContractLineItem>();
            // Runs after InitializeComponent and after the services are created, because it
            // subscribes to both the controls and _itemService.
            AssignEvents();
		}

        #endregion

        #region Methods

        private void AssignEvents()
        {
            txtFile.Click += TxtFile_Click;
            linkLabelItems.LinkClicked += LinkLabelItems_LinkClicked;
            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            SignEventsFromService();
        }

        private void SignEventsFromService()
        {
            _itemService.OnProcessDoc += new OnProcessDocumentsHandle(_itemService_OnProcessDoc);
            _itemService.OnStartProcessDoc += new OnProcessDocumentsHandle(_itemService_OnStartProcessDoc);
            _itemService.OnEndProcessDoc += new OnProcessDocumentsHandle(_itemService_OnEndProcessDoc);
        }

        private void _itemService_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso"), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Success);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _itemService_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                SetDefaultProgressBar();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The bar's range is 0 to 100, set in SetDefaultProgressBar, so Percent maps straight onto
        /// Position. Update repaints the bar immediately instead of waiting for the message loop.
        /// </summary>
        private void _itemService_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                progressBarProcess.Position = args.Percent;
                progressBarProcess.Update();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Acts only on a forward move from the selection page; going back, or moving between other
        /// pages, does nothing here. Any exception sets e.Cancel, so the wizard stays on the page.
        /// The finally block hides the bar and restores the cursor on every path.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            try
            {
                if (DevExpress.XtraWizard.Direction.Forward.Equals(e.Direction) && IsPageSelectionSheet())
                {
                    // Throws before any conversion work starts when the grid has no rows.
                    ValidIfHasLines();
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
					SaveLineItems();
                }	
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
            finally
            {
                progressBarProcess.Visible = false;
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
		/// <summary>
		/// The DataTable read here is the one bound to the grid by FillGridSheetItems.
		/// </summary>
		private void SaveLineItems()
        {
            var data = grdSheetItems.DataSource as DataTable;
            var lines = CreateLineItems(data);
            _lineItems.AddRange(lines);
            // Called only after AddRange succeeds; if the conversion throws, this step is skipped.
            _itemService.SetOnEndProcessDoc("", true);
        }

        private List<ContractLineItem> CreateLineItems(DataTable data)
        {
            // Called before the conversion, so the start handler can show and reset the progress
            // bar first.
            _itemService.SetOnStartProcessDoc("Realizando validação e criação de itens...", true);
            var lines = _itemService.CreateContractLineItemsByDataTable(data);
            return lines;
        }

		/// <summary>
		/// A range of 0 to 100 with a step of 1 makes Position a plain percentage.
		/// </summary>
		private void SetDefaultProgressBar()
        {
            progressBarProcess.Visible = true;
            progressBarProcess.Properties.Step = 1;
            progressBarProcess.Properties.PercentView = true;
            progressBarProcess.Properties.Maximum = 100;
            progressBarProcess.Properties.Minimum = 0;
        }

        private bool IsPageSelectionSheet()
            => SELECTION_PAGE.Equals(wizardControl1.SelectedPageIndex);

        /// <summary>
        /// FillComboSheetItems sets the wait cursor only after a file is chosen, so the finally
        /// block always resets it.
        /// </summary>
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
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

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

        private void FillComboSheetItems()
        {
            var fileName = GetFileName();

            // A cancelled dialog gives an empty name, which leaves the combo and the file text as
            // they were.
            if (string.IsNullOrEmpty(fileName))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            FillComboSheetItems(fileName);
        }

        private void FillComboSheetItems(string fileName)
        {
            var sheetNames = _sheetService.GetSheetNames(fileName);
            FillComboSheetItems(sheetNames);
            // The path is stored only after the sheet names were read, so a failure keeps the
            // previous path.
            txtFile.EditValue = fileName;
        }

        private void FillComboSheetItems(IList<string> sheetNames)
        {
            // Cleared first, so sheet names from a previously chosen file are not mixed in.
            cboSheetItems.ValidValues.Clear();

            foreach (var name in sheetNames)
                cboSheetItems.ValidValues.Add(name, name);
        }

        private string GetFileName()
        {
            var openDialog = CreateOpenDialog();
            // ValidFile runs only when the user pressed OK. Its exception reaches TxtFile_Click,
            // which shows it.
            return DialogResult.OK.Equals(openDialog.ShowDialog()) ? GetFileName(openDialog) : string.Empty;
        }

        private string GetFileName(OpenFileDialog openDialog)
        {
            _sheetValidation.ValidFile(openDialog.FileName);
            return openDialog.FileName;
        }

        private OpenFileDialog CreateOpenDialog()
        {
            var openDialog = new OpenFileDialog()
            {
                Multiselect = false,
                Filter = FileHelper.Filter,
                Title = "Selecione o arquivo"
            };

            return openDialog;
        }

        private FolderBrowserDialog CreateFolderDialog()
        {
            var folderDialog = new FolderBrowserDialog()
            {
                Description = "Selecione a pasta de destino"
            };

            return folderDialog;
        }

        /// <summary>
        /// Subscribed in InitializeComponent rather than in AssignEvents.
        /// </summary>
        private void BtnListItems_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ListItemsInGrid();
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

        private void ListItemsInGrid()
        {
            // Must run before GetSheetData, which calls ToString on SelectedItem and would fail on
            // null.
            ValidControls(txtFile, cboSheetItems);
            FillGridSheetItems();
            viewSheetItems.BestFitColumns();
        }

        private void FillGridSheetItems()
        {
            var sheetData = GetSheetData();
            _sheetValidation.ValidSheet(sheetData);
            // Clears the previous binding before the new table is bound.
            grdSheetItems.DataSource = null;
            grdSheetItems.DataSource = sheetData;
            // Makes every column read-only, so the grid is only a preview of the sheet.
            SetGridColumnsEdit(viewSheetItems);
        }

        private DataTable GetSheetData()
        {
            // Takes the path stored in TxtFile_Click's flow.
            var fileName = txtFile.Text;
            var sheetName = cboSheetItems.SelectedItem.ToString();
            var sheetData = _sheetService.GetSpreadsheet(fileName, sheetName);
            // Checks the columns the service expects before ValidSheet checks the sheet data.
            _sheetValidation.ValidSheetColumns(sheetData, _itemService.ContractLineItemColumns);
            return sheetData;
        }

        private void SetGridColumnsEdit(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
                column.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Each failure throws a plain Exception with a user-facing message, which
        /// BtnListItems_Click shows.
        /// </summary>
        private void ValidControls(EditTextButton editText, Obberel.UI.ComboBox combo)
        {
            if (Verify.IsNullOrEmpty(editText.Text))
                throw new Exception("Informe o arquivo");

            // Fails when nothing is selected, and also when the selection converts to an empty
            // string.
            if (Verify.IsNull(combo.SelectedItem) || Verify.IsNullOrEmpty(combo.SelectedItem.To<string>()))
                throw new Exception("Informe a planilha");
        }

        private void LinkLabelItems_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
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
        /// Cancelling the folder dialog returns without effect. Otherwise the service writes into
        /// the chosen folder, and success is reported on the status bar.
        /// </summary>
        private void SaveSheetInDirectory()
        {
            var folderDialog = CreateFolderDialog();

            if (!DialogResult.OK.Equals(folderDialog.ShowDialog()))
                return;

            _itemService.SaveSheetInDirectory(folderDialog.SelectedPath);
            SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso"), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Success);
        }

        private void ValidIfHasLines()
        {
            // Null when List was never used, because the grid then has no DataSource bound.
            var data = grdSheetItems.DataSource as DataTable;

            if (data == null || 0 == data.Rows.Count)
                throw new Exception("Não há itens para importação");
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order in Pages.AddRange sets the page indexes that SELECTION_PAGE relies on.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractLineItemWizard));
            wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            progressBarProcess = new Obberel.UI.ProgressBar();
            welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            linkLabelItems = new LinkLabel();
            wizardPageSelectionSheet = new DevExpress.XtraWizard.WizardPage();
            grdSheetItems = new Obberel.UI.DataGrid();
            viewSheetItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            btnListItems = new Obberel.UI.Button();
            cboSheetItems = new Obberel.UI.ComboBox();
            staticText2 = new StaticText();
            staticText1 = new StaticText();
            txtFile = new EditTextButton();
            completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            wizardPageExemple = new DevExpress.XtraWizard.WizardPage();
            imageSlider1 = new DevExpress.XtraEditors.Controls.ImageSlider();
            ((System.ComponentModel.ISupportInitialize)wizardControl1).BeginInit();
            wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)progressBarProcess.Properties).BeginInit();
            welcomeWizardPage1.SuspendLayout();
            wizardPageSelectionSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdSheetItems).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewSheetItems).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboSheetItems.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtFile.Properties).BeginInit();
            wizardPageExemple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imageSlider1).BeginInit();
            SuspendLayout();
            // 
            // wizardControl1
            // 
            wizardControl1.Controls.Add(progressBarProcess);
            wizardControl1.Controls.Add(welcomeWizardPage1);
            wizardControl1.Controls.Add(wizardPageSelectionSheet);
            wizardControl1.Controls.Add(completionWizardPage1);
            wizardControl1.Controls.Add(wizardPageExemple);
            wizardControl1.Dock = DockStyle.Fill;
            wizardControl1.Name = "wizardControl1";
            wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
                welcomeWizardPage1,
                wizardPageExemple,
                wizardPageSelectionSheet,
                completionWizardPage1});
            wizardControl1.Size = new System.Drawing.Size(709, 393);
            // 
            // progressBarProcess
            // 
            progressBarProcess.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            progressBarProcess.Location = new System.Drawing.Point(16, 361);
            progressBarProcess.Name = "progressBarProcess";
            progressBarProcess.Size = new System.Drawing.Size(422, 18);
            progressBarProcess.TabIndex = 10;
            progressBarProcess.Visible = false;
            // 
            // welcomeWizardPage1
            // 
            welcomeWizardPage1.Controls.Add(linkLabelItems);
            welcomeWizardPage1.IntroductionText = "O assistente simplifica a importação de registros em simples etapas";
            welcomeWizardPage1.Name = "welcomeWizardPage1";
            welcomeWizardPage1.ProceedText = "Para continuar, clique em Avançar";
            welcomeWizardPage1.Size = new System.Drawing.Size(492, 237);
            welcomeWizardPage1.Text = "Bem vindo ao assistente para importação de lista de itens";
            // 
            // linkLabelItems
            // 
            linkLabelItems.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            linkLabelItems.AutoSize = true;
            linkLabelItems.Location = new System.Drawing.Point(3, 194);
            linkLabelItems.Name = "linkLabelItems";
            linkLabelItems.Size = new System.Drawing.Size(254, 13);
            linkLabelItems.TabIndex = 48;
            linkLabelItems.TabStop = true;
            linkLabelItems.Text = "Salvar Modelo de Planilha para Importação de Itens";
            // 
            // wizardPageSelectionSheet
            // 
            wizardPageSelectionSheet.Controls.Add(grdSheetItems);
            wizardPageSelectionSheet.Controls.Add(btnListItems);
            wizardPageSelectionSheet.Controls.Add(cboSheetItems);
            wizardPageSelectionSheet.Controls.Add(staticText2);
            wizardPageSelectionSheet.Controls.Add(staticText1);
            wizardPageSelectionSheet.Controls.Add(txtFile);
            wizardPageSelectionSheet.DescriptionText = "Selecione a planilha para importação de lista de itens";
            wizardPageSelectionSheet.Name = "wizardPageSelectionSheet";
            wizardPageSelectionSheet.Size = new System.Drawing.Size(677, 248);
            wizardPageSelectionSheet.Text = "Importação de planilha";
            // 
            // grdSheetItems
            // 
            grdSheetItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdSheetItems.DontSavePosition = false;
            grdSheetItems.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdSheetItems.Location = new System.Drawing.Point(3, 26);
            grdSheetItems.MainView = viewSheetItems;
            grdSheetItems.Name = "grdSheetItems";
            grdSheetItems.Size = new System.Drawing.Size(671, 219);
            grdSheetItems.TabIndex = 64;
            grdSheetItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                viewSheetItems});
            // 
            // viewSheetItems
            // 
            viewSheetItems.GridControl = grdSheetItems;
            viewSheetItems.Name = "viewSheetItems";
            viewSheetItems.OptionsCustomization.AllowGroup = false;
            viewSheetItems.OptionsView.ColumnAutoWidth = false;
            viewSheetItems.OptionsView.ShowDetailButtons = false;
            viewSheetItems.OptionsView.ShowGroupPanel = false;
            // 
            // btnListItems
            // 
            btnListItems.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnListItems.Location = new System.Drawing.Point(599, 3);
            btnListItems.Name = "btnListItems";
            btnListItems.Size = new System.Drawing.Size(75, 20);
            btnListItems.TabIndex = 63;
            btnListItems.Text = "Listar";
            btnListItems.Click += new EventHandler(BtnListItems_Click);
            // 
            // cboSheetItems
            // 
            cboSheetItems.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cboSheetItems.DataSourceInformation = null;
            cboSheetItems.Location = new System.Drawing.Point(476, 5);
            cboSheetItems.Name = "cboSheetItems";
            cboSheetItems.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cboSheetItems.Properties.Appearance.Options.UseFont = true;
            cboSheetItems.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboSheetItems.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cboSheetItems.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cboSheetItems.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cboSheetItems.Properties.AppearanceFocused.Options.UseBackColor = true;
            cboSheetItems.Properties.AppearanceFocused.Options.UseForeColor = true;
            cboSheetItems.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboSheetItems.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cboSheetItems.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cboSheetItems.Properties.AutoHeight = false;
            cboSheetItems.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cboSheetItems.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboSheetItems.ShowTextCombo = eShowTextCombo.ShowDescription;
            cboSheetItems.Size = new System.Drawing.Size(117, 17);
            cboSheetItems.TabIndex = 62;
            cboSheetItems.ValueAlign = eValueAlign.Left;
            // 
            // staticText2
            // 
            staticText2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            staticText2.LinkedTo = cboSheetItems;
            staticText2.Location = new System.Drawing.Point(429, 5);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(47, 17);
            staticText2.TabIndex = 61;
            staticText2.Text = "Planilhas";
            // 
            // staticText1
            // 
            staticText1.LinkedTo = txtFile;
            staticText1.Location = new System.Drawing.Point(3, 5);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(50, 17);
            staticText1.TabIndex = 1;
            staticText1.Text = "Arquivo";
            // 
            // txtFile
            // 
            txtFile.DataSourceInformation = null;
            txtFile.Location = new System.Drawing.Point(53, 5);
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
            txtFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            txtFile.Properties.DisplayFormat.FormatString = "f0";
            txtFile.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtFile.Properties.EditFormat.FormatString = "f0";
            txtFile.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtFile.Size = new System.Drawing.Size(264, 17);
            txtFile.TabIndex = 0;
            // 
            // completionWizardPage1
            // 
            completionWizardPage1.AllowBack = false;
            completionWizardPage1.AllowCancel = false;
            completionWizardPage1.FinishText = "Você completou com sucesso o assistente";
            completionWizardPage1.Name = "completionWizardPage1";
            completionWizardPage1.ProceedText = "Para fechar este assistente, clique em Concluir.";
            completionWizardPage1.Size = new System.Drawing.Size(492, 260);
            completionWizardPage1.Text = "Finalizando o assistente";
            // 
            // wizardPageExemple
            // 
            wizardPageExemple.Controls.Add(imageSlider1);
            wizardPageExemple.DescriptionText = "Siga os passos informados no slide para executar a importação";
            wizardPageExemple.Name = "wizardPageExemple";
            wizardPageExemple.Size = new System.Drawing.Size(677, 248);
            wizardPageExemple.Text = "Passos para Importação";
            // 
            // imageSlider1
            // 
            imageSlider1.AllowLooping = true;
            imageSlider1.CurrentImageIndex = 0;
            imageSlider1.Dock = DockStyle.Fill;
            imageSlider1.Images.Add((System.Drawing.Image)resources.GetObject("imageSlider1.Images"));
            imageSlider1.Images.Add((System.Drawing.Image)resources.GetObject("imageSlider1.Images1"));
            imageSlider1.Images.Add((System.Drawing.Image)resources.GetObject("imageSlider1.Images2"));
            imageSlider1.Location = new System.Drawing.Point(0, 0);
            imageSlider1.Name = "imageSlider1";
            imageSlider1.Size = new System.Drawing.Size(677, 248);
            imageSlider1.TabIndex = 48;
            imageSlider1.Text = "imageSlider1";
            // 
            // ContractLineItemWizard
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(709, 393);
            Controls.Add(wizardControl1);
            IconOptions.ShowIcon = false;
            Name = "ContractLineItemWizard";
            Text = "Assistente de Importação de Itens";
            ((System.ComponentModel.ISupportInitialize)wizardControl1).EndInit();
            wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)progressBarProcess.Properties).EndInit();
            welcomeWizardPage1.ResumeLayout(false);
            welcomeWizardPage1.PerformLayout();
            wizardPageSelectionSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdSheetItems).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewSheetItems).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboSheetItems.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtFile.Properties).EndInit();
            wizardPageExemple.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imageSlider1).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}
