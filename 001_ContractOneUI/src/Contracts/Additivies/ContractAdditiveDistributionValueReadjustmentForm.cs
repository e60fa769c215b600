/*
 * Displays one readjustment contract additive and its distribution value lines, with the header
 * editors and comments box disabled in the designer. The constructor checks update permission,
 * builds the controls and resolves the services. It then runs three steps in order: InitializeForm
 * registers field bindings, fills the combos and formats the grid; FillControls loads the contract
 * and company and pushes the additive's fields into the bound controls; FillGridDistributionValue
 * loads the lines. The _bind map is shared state, so SetBinds must run before FillControls reads
 * it. OK only closes the dialog.
 */
using ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Services;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using Obberel.UI.XtraExtension;
using System;
using System.Collections.Generic;

namespace ContractOne.UI.Contracts.Additivies
{
    public class ContractAdditiveDistributionValueReadjustmentForm : Obberel.UI.Form
    {
        private readonly IAdditiveLineDistributionValueService _additiveLineDistributionValueService;
        private readonly IContractService _contractService;
        private readonly ICompanySourceService _companySourceService;
        /// <summary>
        /// Built from the company database and used only to produce the calculation type formatting
        /// parameter for the grid.
        /// </summary>
        private GridViewExtensionsHelper _extensionsHelper;
        /// <summary>
        /// Set once in the constructor. Its ContractId drives the contract lookup and its Id drives
        /// the grid query.
        /// </summary>
        private ContractAdditive _additive;

        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.EditDateTime txtDocDate;
        private Obberel.UI.StaticText lblDocDate;
        private Obberel.UI.ComboBox typeComboBox;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.StaticText typeStatic;
        private Obberel.UI.StaticText lblStatus;
        private Obberel.UI.EditText sequenceNumberEdit;
        private Obberel.UI.StaticText sequenceNumberStatic;
        private Obberel.UI.EditText txtId;
        private Obberel.UI.StaticText lblId;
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
        private Obberel.UI.EditText editTextDocTotal;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditMemo txtComments;
        private Obberel.UI.StaticText lblComments;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage pageDistributionValue;
        private Obberel.UI.DataGrid gridDistributionValue;
        private DevExpress.XtraGrid.Views.Grid.GridView viewgridDistributionValue;
        private Obberel.UI.StaticText staticText17;
        private Obberel.UI.EditText txtCurrency;

        /// <summary>
        /// Maps ContractAdditive field names to the controls that show them. Dictionary.Add throws
        /// on a duplicate key, so SetBinds can run only once per form.
        /// </summary>
        private Dictionary<string, System.Windows.Forms.Control> _bind = new Dictionary<string, System.Windows.Forms.Control>();

        private System.ComponentModel.IContainer components = null;

        public ContractAdditiveDistributionValueReadjustmentForm(ContractAdditive additive)
        {
            // Runs before InitializeComponent, so the check happens before any control exists.
            Permission.HasPermission(Security.ContractAdditive, Obberel.DI.B1.UserPermissions.PermissionType.Update, true);
            InitializeComponent();

            // Used only during initialization, for filling the combos and formatting the grid. The
            // form does not keep it.
            var db = new DBContractOne();
            _additiveLineDistributionValueService = DependencyInjection.AppContractOneKernel.Resolve<IAdditiveLineDistributionValueService>(this);
            _contractService = DependencyInjection.AppContractOneKernel.Resolve<IContractService>(this);
            _companySourceService = DependencyInjection.AppContractOneKernel.Resolve<ICompanySourceService>(this);
            _extensionsHelper = new GridViewExtensionsHelper(Program.GetCompanyDb());

            _additive = additive;

            // Combos are filled and grid columns are formatted before FillControls and the grid
            // data source run, so their values land in prepared controls.
            InitializeForm(db);

            FillControls();
            
            FillGridDistributionValue();

        }

        private void InitializeForm(DBContractOne db)
        {
            SetBinds();

            cboStatus.FillValues<ContractStatus, ContractStatusEnum>(db, ContractStatusEnum.None);
            // Each combo gets a different second argument: None for status, Readjustment for type.
            typeComboBox.FillValues<ContractAdditiveType, ContractAdditiveTypeEnum>(db, ContractAdditiveTypeEnum.Readjustment);

            FormatDistributionValueGrid(db);
        }

        private void SetBinds()
        {
            _bind.Add(ContractAdditive.FieldsName.ContractId, txtContractId);
            _bind.Add(ContractAdditive.FieldsName.Id, txtId);
            _bind.Add(ContractAdditive.FieldsName.SequenceNumber, sequenceNumberEdit);
            _bind.Add(ContractAdditive.FieldsName.StatusId, cboStatus);
            _bind.Add(ContractAdditive.FieldsName.DateAdd, txtDocDate);
            _bind.Add(ContractAdditive.FieldsName.Comments, txtComments);

            _bind.Add(ContractAdditive.FieldsName.CardCode, txtCardCode);
            _bind.Add(ContractAdditive.FieldsName.CardName, txtCardName);
            _bind.Add(ContractAdditive.FieldsName.CompanyId, txtCompanyId);
            _bind.Add(ContractAdditive.FieldsName.TypeId, typeComboBox);

            _bind.Add(ContractAdditive.FieldsName.DocTotal, editTextDocTotal);
        }

        /// <summary>
        /// Columns come from the view model type through FormatGrid. Later steps adjust those
        /// columns, so they must already exist.
        /// </summary>
        private void FormatDistributionValueGrid(DBContractOne db)
        {
            try
            {
                // EndUpdate sits in finally, so the view is never left suspended if a formatting
                // step throws.
                viewgridDistributionValue.BeginUpdate();

                // Maps the DistributionReleaseTypeId column to DistributionReleaseType rows, using
                // Id as the key and Name as the shown text.
                var distributionReleaseType = GridViewExtension.CreateFormatGridParam<DistributionReleaseType>(db, AdditiveLineDistributionValueViewModel.FieldsName.DistributionReleaseTypeId, DistributionReleaseType.FieldsName.Id, DistributionReleaseType.FieldsName.Name);
                var calculationType = _extensionsHelper.CalculationTypeExprension();

                viewgridDistributionValue.FormatGrid<AdditiveLineDistributionValueViewModel>(db, distributionReleaseType, calculationType);

                SetGridReadjustmentFieldsVisible();

                SetGridReadjustmentFormatColumn();

                viewgridDistributionValue.BestFitColumns();
            }
            finally { viewgridDistributionValue.EndUpdate(); }
        }

        private void SetGridReadjustmentFieldsVisible()
        {
            // Hides every column not in this list. UndertakingCode is absent, but it still appears
            // as the group row caption once grouped below.
            viewgridDistributionValue.SetVisbleOnly(new List<string>()
            {
                AdditiveLineDistributionValueViewModel.FieldsName.DistributionReleaseTypeId,
                AdditiveLineDistributionValueViewModel.FieldsName.SpreadsheetBase,
                AdditiveLineDistributionValueViewModel.FieldsName.AddToIrrfBase,
                AdditiveLineDistributionValueViewModel.FieldsName.ReferenceValue,
                AdditiveLineDistributionValueViewModel.FieldsName.AccountBalance,
                AdditiveLineDistributionValueViewModel.FieldsName.FinancialReport,
                AdditiveLineDistributionValueViewModel.FieldsName.FinancialReportCategory,

                AdditiveLineDistributionValueViewModel.FieldsName.CalculationTypeId,
                AdditiveLineDistributionValueViewModel.FieldsName.SuggestedPercentage,
                AdditiveLineDistributionValueViewModel.FieldsName.SuggestedReadJustment,
                AdditiveLineDistributionValueViewModel.FieldsName.PercentageApplied,
                AdditiveLineDistributionValueViewModel.FieldsName.ReadJustmentApplied,
                AdditiveLineDistributionValueViewModel.FieldsName.ReadJustmentValue
            });
        }

        private void SetGridReadjustmentFormatColumn()
        {
            // n6 keeps six decimals for percentages, while n2 rounds amounts to two. For example,
            // 0.0525 shows as 0.052500, and 1234.567 shows as 1,234.57 (the separators depend on
            // culture).
            viewgridDistributionValue.Columns[AdditiveLineDistributionValueViewModel.FieldsName.SuggestedPercentage].DisplayFormat.FormatString = "{0:n6}";
            viewgridDistributionValue.Columns[AdditiveLineDistributionValueViewModel.FieldsName.SuggestedReadJustment].DisplayFormat.FormatString = "{0:n2}";
            viewgridDistributionValue.Columns[AdditiveLineDistributionValueViewModel.FieldsName.PercentageApplied].DisplayFormat.FormatString = "{0:n6}";
            viewgridDistributionValue.Columns[AdditiveLineDistributionValueViewModel.FieldsName.ReadJustmentApplied].DisplayFormat.FormatString = "{0:n2}";
            viewgridDistributionValue.Columns[AdditiveLineDistributionValueViewModel.FieldsName.ReferenceValue].DisplayFormat.FormatString = "{0:n2}";

            // Grouping is done in code even though the designer disables user grouping. Lines are
            // grouped by undertaking code, and the groups are expanded after the data loads.
            viewgridDistributionValue.Columns[AdditiveLineDistributionValueViewModel.FieldsName.UndertakingCode].Group();
        }
        private void FillControls()
        {
            // The additive stores only the contract id. The contract supplies alternate number,
            // currency and the CompanyId used for the company name lookup.
            var contract = _contractService.Get(_additive.ContractId);
            var source = _companySourceService.GetCompanySourceInfo(contract.CompanyId);

            // These three fields come from the contract and company source, not from the additive,
            // so they are set directly rather than through _bind.
            txtAlternateNumber.Text = contract.AlternateNumber;
            txtCurrency.Text = contract.Currency;
            txtCompanyName.Text = source.CompanyName;

            // Copies each additive field named in _bind into its mapped control.
            _bind.FillControls(_additive);
        }

        private void FillGridDistributionValue()
        {
            // Rows are fetched by the additive's Id, after the columns were formatted.
            gridDistributionValue.DataSource = _additiveLineDistributionValueService.GetAdditiveLineDistributionValueViewModels(_additive.Id);

            // Widths are fitted again because the earlier fit ran with no rows.
            viewgridDistributionValue.BestFitColumns();
            // Groups created by the UndertakingCode grouping would otherwise start collapsed.
            viewgridDistributionValue.ExpandAllGroups();
        }

        /// <summary>
        /// The designer gives the button a Cancel result, but this handler sets the form's result
        /// to OK before closing. Any exception is shown through ShowMessageError.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base form
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a header panel and a lower splitter holding the grid tab (tab header hidden)
        /// and a footer with comments and total. Each BeginInit and SuspendLayout at the top is
        /// matched by an EndInit or ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.txtCurrency = new Obberel.UI.EditText();
            this.staticText17 = new Obberel.UI.StaticText();
            this.txtDocDate = new Obberel.UI.EditDateTime();
            this.lblDocDate = new Obberel.UI.StaticText();
            this.typeComboBox = new Obberel.UI.ComboBox();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.typeStatic = new Obberel.UI.StaticText();
            this.lblStatus = new Obberel.UI.StaticText();
            this.sequenceNumberEdit = new Obberel.UI.EditText();
            this.sequenceNumberStatic = new Obberel.UI.StaticText();
            this.txtId = new Obberel.UI.EditText();
            this.lblId = new Obberel.UI.StaticText();
            this.txtCardName = new Obberel.UI.EditTextButton();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.txtAlternateNumber = new Obberel.UI.EditTextButton();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.lblContractId = new Obberel.UI.StaticText();
            this.lblAlternateNumber = new Obberel.UI.StaticText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtCardCode = new Obberel.UI.EditText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lblCardCode = new Obberel.UI.StaticText();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.pageDistributionValue = new DevExpress.XtraTab.XtraTabPage();
            this.gridDistributionValue = new Obberel.UI.DataGrid();
            this.viewgridDistributionValue = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtComments = new Obberel.UI.EditMemo();
            this.lblComments = new Obberel.UI.StaticText();
            this.editTextDocTotal = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.cmdOK = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
            this.spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
            this.spliContainer2.Panel2.SuspendLayout();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.pageDistributionValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDistributionValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewgridDistributionValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDocTotal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(2, 1);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.txtCurrency);
            this.spliContainer1.Panel1.Controls.Add(this.staticText17);
            this.spliContainer1.Panel1.Controls.Add(this.txtDocDate);
            this.spliContainer1.Panel1.Controls.Add(this.lblDocDate);
            this.spliContainer1.Panel1.Controls.Add(this.typeComboBox);
            this.spliContainer1.Panel1.Controls.Add(this.cboStatus);
            this.spliContainer1.Panel1.Controls.Add(this.typeStatic);
            this.spliContainer1.Panel1.Controls.Add(this.lblStatus);
            this.spliContainer1.Panel1.Controls.Add(this.sequenceNumberEdit);
            this.spliContainer1.Panel1.Controls.Add(this.sequenceNumberStatic);
            this.spliContainer1.Panel1.Controls.Add(this.txtId);
            this.spliContainer1.Panel1.Controls.Add(this.lblId);
            this.spliContainer1.Panel1.Controls.Add(this.txtCardName);
            this.spliContainer1.Panel1.Controls.Add(this.txtCompanyName);
            this.spliContainer1.Panel1.Controls.Add(this.txtCompanyId);
            this.spliContainer1.Panel1.Controls.Add(this.txtAlternateNumber);
            this.spliContainer1.Panel1.Controls.Add(this.lnkContract);
            this.spliContainer1.Panel1.Controls.Add(this.txtContractId);
            this.spliContainer1.Panel1.Controls.Add(this.lblContractId);
            this.spliContainer1.Panel1.Controls.Add(this.lblAlternateNumber);
            this.spliContainer1.Panel1.Controls.Add(this.lnkCardCode);
            this.spliContainer1.Panel1.Controls.Add(this.lblCompany);
            this.spliContainer1.Panel1.Controls.Add(this.txtCardCode);
            this.spliContainer1.Panel1.Controls.Add(this.lblCardCode);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.spliContainer2);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(895, 501);
            this.spliContainer1.SplitterPosition = 103;
            this.spliContainer1.TabIndex = 0;
            // 
            // txtCurrency
            // 
            this.txtCurrency.DataSourceInformation = null;
            this.txtCurrency.Enabled = false;
            this.txtCurrency.Location = new System.Drawing.Point(145, 80);
            this.txtCurrency.Name = "txtCurrency";
            this.txtCurrency.Properties.AllowMouseWheel = false;
            this.txtCurrency.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCurrency.Properties.Appearance.Options.UseFont = true;
            this.txtCurrency.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCurrency.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCurrency.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCurrency.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCurrency.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCurrency.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCurrency.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCurrency.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCurrency.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCurrency.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCurrency.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCurrency.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCurrency.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCurrency.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCurrency.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCurrency.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCurrency.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCurrency.Properties.AutoHeight = false;
            this.txtCurrency.Properties.DisplayFormat.FormatString = "f0";
            this.txtCurrency.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCurrency.Properties.EditFormat.FormatString = "f0";
            this.txtCurrency.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCurrency.Size = new System.Drawing.Size(100, 17);
            this.txtCurrency.TabIndex = 126;
            // 
            // staticText17
            // 
            this.staticText17.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText17.LinkedTo = this.txtCurrency;
            this.staticText17.Location = new System.Drawing.Point(6, 80);
            this.staticText17.Name = "staticText17";
            this.staticText17.Size = new System.Drawing.Size(139, 17);
            this.staticText17.TabIndex = 125;
            this.staticText17.Text = "Moeda";
            // 
            // txtDocDate
            // 
            this.txtDocDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocDate.DataSourceInformation = null;
            this.txtDocDate.EditValue = new System.DateTime(2021, 11, 24, 0, 0, 0, 0);
            this.txtDocDate.Enabled = false;
            this.txtDocDate.Location = new System.Drawing.Point(746, 63);
            this.txtDocDate.Name = "txtDocDate";
            this.txtDocDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDocDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDocDate.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.txtDocDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDocDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDocDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDocDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDocDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDocDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDocDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtDocDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDocDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtDocDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtDocDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtDocDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtDocDate.Size = new System.Drawing.Size(142, 20);
            this.txtDocDate.TabIndex = 119;
            // 
            // lblDocDate
            // 
            this.lblDocDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblDocDate.LinkedTo = this.txtDocDate;
            this.lblDocDate.Location = new System.Drawing.Point(624, 63);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(122, 20);
            this.lblDocDate.TabIndex = 124;
            this.lblDocDate.Text = "Data Lançamento";
            // 
            // typeComboBox
            // 
            this.typeComboBox.DataSourceInformation = null;
            this.typeComboBox.Enabled = false;
            this.typeComboBox.Location = new System.Drawing.Point(145, 61);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.typeComboBox.Properties.Appearance.Options.UseFont = true;
            this.typeComboBox.Properties.AutoHeight = false;
            this.typeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.typeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.typeComboBox.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.typeComboBox.Size = new System.Drawing.Size(373, 18);
            this.typeComboBox.TabIndex = 118;
            this.typeComboBox.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // cboStatus
            // 
            this.cboStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Enabled = false;
            this.cboStatus.Location = new System.Drawing.Point(746, 44);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboStatus.Size = new System.Drawing.Size(142, 18);
            this.cboStatus.TabIndex = 117;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // typeStatic
            // 
            this.typeStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.typeStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.typeStatic.LinkedTo = this.typeComboBox;
            this.typeStatic.Location = new System.Drawing.Point(6, 61);
            this.typeStatic.Name = "typeStatic";
            this.typeStatic.Size = new System.Drawing.Size(139, 18);
            this.typeStatic.TabIndex = 123;
            this.typeStatic.Text = "Tipo de Aditivo";
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblStatus.LinkedTo = this.cboStatus;
            this.lblStatus.Location = new System.Drawing.Point(624, 44);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(122, 18);
            this.lblStatus.TabIndex = 122;
            this.lblStatus.Text = "Status";
            // 
            // sequenceNumberEdit
            // 
            this.sequenceNumberEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sequenceNumberEdit.DataSourceInformation = null;
            this.sequenceNumberEdit.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.sequenceNumberEdit.Enabled = false;
            this.sequenceNumberEdit.Location = new System.Drawing.Point(746, 7);
            this.sequenceNumberEdit.Name = "sequenceNumberEdit";
            this.sequenceNumberEdit.Properties.AllowMouseWheel = false;
            this.sequenceNumberEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.sequenceNumberEdit.Properties.Appearance.Options.UseFont = true;
            this.sequenceNumberEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.sequenceNumberEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sequenceNumberEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.sequenceNumberEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.sequenceNumberEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sequenceNumberEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.sequenceNumberEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.sequenceNumberEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.sequenceNumberEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.sequenceNumberEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.sequenceNumberEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.sequenceNumberEdit.Properties.AutoHeight = false;
            this.sequenceNumberEdit.Properties.DisplayFormat.FormatString = "f0";
            this.sequenceNumberEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sequenceNumberEdit.Properties.EditFormat.FormatString = "f0";
            this.sequenceNumberEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sequenceNumberEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.sequenceNumberEdit.Properties.MaskSettings.Set("mask", "f0");
            this.sequenceNumberEdit.Size = new System.Drawing.Size(142, 17);
            this.sequenceNumberEdit.TabIndex = 115;
            // 
            // sequenceNumberStatic
            // 
            this.sequenceNumberStatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sequenceNumberStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.sequenceNumberStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.sequenceNumberStatic.LinkedTo = this.sequenceNumberEdit;
            this.sequenceNumberStatic.Location = new System.Drawing.Point(624, 7);
            this.sequenceNumberStatic.Name = "sequenceNumberStatic";
            this.sequenceNumberStatic.Size = new System.Drawing.Size(122, 17);
            this.sequenceNumberStatic.TabIndex = 120;
            this.sequenceNumberStatic.Text = "Nº do Aditivo";
            // 
            // txtId
            // 
            this.txtId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtId.DataSourceInformation = null;
            this.txtId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtId.Enabled = false;
            this.txtId.Location = new System.Drawing.Point(746, 25);
            this.txtId.Name = "txtId";
            this.txtId.Properties.AllowMouseWheel = false;
            this.txtId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtId.Properties.Appearance.Options.UseFont = true;
            this.txtId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtId.Properties.AutoHeight = false;
            this.txtId.Properties.DisplayFormat.FormatString = "f0";
            this.txtId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtId.Properties.EditFormat.FormatString = "f0";
            this.txtId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtId.Properties.MaskSettings.Set("mask", "f0");
            this.txtId.Size = new System.Drawing.Size(142, 17);
            this.txtId.TabIndex = 116;
            // 
            // lblId
            // 
            this.lblId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblId.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblId.LinkedTo = this.txtId;
            this.lblId.Location = new System.Drawing.Point(624, 25);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(122, 17);
            this.lblId.TabIndex = 121;
            this.lblId.Text = "Código Interno";
            // 
            // txtCardName
            // 
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Enabled = false;
            this.txtCardName.Location = new System.Drawing.Point(244, 43);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardName.Properties.Appearance.Options.UseFont = true;
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AutoHeight = false;
            this.txtCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCardName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Properties.EditFormat.FormatString = "f0";
            this.txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Size = new System.Drawing.Size(274, 17);
            this.txtCardName.TabIndex = 114;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(244, 25);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(274, 17);
            this.txtCompanyName.TabIndex = 113;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Enabled = false;
            this.txtCompanyId.Location = new System.Drawing.Point(145, 25);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(97, 17);
            this.txtCompanyId.TabIndex = 112;
            // 
            // txtAlternateNumber
            // 
            this.txtAlternateNumber.DataSourceInformation = null;
            this.txtAlternateNumber.Enabled = false;
            this.txtAlternateNumber.Location = new System.Drawing.Point(397, 7);
            this.txtAlternateNumber.Name = "txtAlternateNumber";
            this.txtAlternateNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAlternateNumber.Properties.Appearance.Options.UseFont = true;
            this.txtAlternateNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AutoHeight = false;
            this.txtAlternateNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtAlternateNumber.Properties.DisplayFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Properties.EditFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Size = new System.Drawing.Size(121, 17);
            this.txtAlternateNumber.TabIndex = 111;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(123, 7);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(16, 14);
            this.lnkContract.TabIndex = 110;
            this.lnkContract.Text = "lnkContract";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtContractId.Enabled = false;
            this.txtContractId.Location = new System.Drawing.Point(145, 7);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtContractId.Properties.MaskSettings.Set("mask", "f0");
            this.txtContractId.Size = new System.Drawing.Size(97, 17);
            this.txtContractId.TabIndex = 108;
            // 
            // lblContractId
            // 
            this.lblContractId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblContractId.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblContractId.LinkedTo = this.txtContractId;
            this.lblContractId.Location = new System.Drawing.Point(6, 7);
            this.lblContractId.Name = "lblContractId";
            this.lblContractId.Size = new System.Drawing.Size(139, 17);
            this.lblContractId.TabIndex = 109;
            this.lblContractId.Text = "Nº do Contrato";
            // 
            // lblAlternateNumber
            // 
            this.lblAlternateNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAlternateNumber.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblAlternateNumber.LinkedTo = this.txtAlternateNumber;
            this.lblAlternateNumber.Location = new System.Drawing.Point(244, 7);
            this.lblAlternateNumber.Name = "lblAlternateNumber";
            this.lblAlternateNumber.Size = new System.Drawing.Size(153, 17);
            this.lblAlternateNumber.TabIndex = 107;
            this.lblAlternateNumber.Text = "Nº Alternativo";
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.lnkCardCode.LinkedTo = this.txtCardCode;
            this.lnkCardCode.Location = new System.Drawing.Point(123, 44);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 106;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Enabled = false;
            this.txtCardCode.Location = new System.Drawing.Point(145, 43);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(97, 17);
            this.txtCardCode.TabIndex = 105;
            // 
            // lblCompany
            // 
            this.lblCompany.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(6, 25);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(139, 17);
            this.lblCompany.TabIndex = 104;
            this.lblCompany.Text = "Empresa";
            // 
            // lblCardCode
            // 
            this.lblCardCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCardCode.LinkedTo = this.txtCardCode;
            this.lblCardCode.Location = new System.Drawing.Point(6, 43);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(139, 17);
            this.lblCardCode.TabIndex = 103;
            this.lblCardCode.Text = "Parceiro de Negócio";
            // 
            // spliContainer2
            // 
            this.spliContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.tabControl1);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.txtComments);
            this.spliContainer2.Panel2.Controls.Add(this.lblComments);
            this.spliContainer2.Panel2.Controls.Add(this.editTextDocTotal);
            this.spliContainer2.Panel2.Controls.Add(this.staticText1);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(895, 389);
            this.spliContainer2.SplitterPosition = 115;
            this.spliContainer2.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.pageDistributionValue;
            this.tabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl1.Size = new System.Drawing.Size(895, 268);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageDistributionValue});
            // 
            // pageDistributionValue
            // 
            this.pageDistributionValue.Controls.Add(this.gridDistributionValue);
            this.pageDistributionValue.Name = "pageDistributionValue";
            this.pageDistributionValue.Size = new System.Drawing.Size(888, 261);
            this.pageDistributionValue.Text = "Distribuição de Valores";
            // 
            // gridDistributionValue
            // 
            this.gridDistributionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDistributionValue.DontSavePosition = false;
            this.gridDistributionValue.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDistributionValue.Location = new System.Drawing.Point(0, 0);
            this.gridDistributionValue.MainView = this.viewgridDistributionValue;
            this.gridDistributionValue.Name = "gridDistributionValue";
            this.gridDistributionValue.Size = new System.Drawing.Size(888, 261);
            this.gridDistributionValue.TabIndex = 1;
            this.gridDistributionValue.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewgridDistributionValue});
            // 
            // viewgridDistributionValue
            // 
            this.viewgridDistributionValue.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewgridDistributionValue.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewgridDistributionValue.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewgridDistributionValue.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewgridDistributionValue.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewgridDistributionValue.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewgridDistributionValue.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewgridDistributionValue.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewgridDistributionValue.GridControl = this.gridDistributionValue;
            this.viewgridDistributionValue.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewgridDistributionValue.Name = "viewgridDistributionValue";
            this.viewgridDistributionValue.OptionsCustomization.AllowColumnMoving = false;
            this.viewgridDistributionValue.OptionsCustomization.AllowFilter = false;
            this.viewgridDistributionValue.OptionsCustomization.AllowGroup = false;
            this.viewgridDistributionValue.OptionsCustomization.AllowSort = false;
            this.viewgridDistributionValue.OptionsView.ColumnAutoWidth = false;
            this.viewgridDistributionValue.OptionsView.ShowDetailButtons = false;
            this.viewgridDistributionValue.OptionsView.ShowGroupPanel = false;
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtComments.DataSourceInformation = null;
            this.txtComments.Enabled = false;
            this.txtComments.Location = new System.Drawing.Point(145, 4);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(328, 104);
            this.txtComments.TabIndex = 39;
            // 
            // lblComments
            // 
            this.lblComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblComments.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblComments.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblComments.LinkedTo = this.txtComments;
            this.lblComments.Location = new System.Drawing.Point(6, 4);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(139, 104);
            this.lblComments.TabIndex = 38;
            this.lblComments.Text = "Observação:";
            // 
            // editTextDocTotal
            // 
            this.editTextDocTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editTextDocTotal.DataSourceInformation = null;
            this.editTextDocTotal.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.editTextDocTotal.Enabled = false;
            this.editTextDocTotal.Location = new System.Drawing.Point(746, 5);
            this.editTextDocTotal.Name = "editTextDocTotal";
            this.editTextDocTotal.Properties.AllowMouseWheel = false;
            this.editTextDocTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextDocTotal.Properties.Appearance.Options.UseFont = true;
            this.editTextDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AutoHeight = false;
            this.editTextDocTotal.Properties.DisplayFormat.FormatString = "n2";
            this.editTextDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDocTotal.Properties.EditFormat.FormatString = "n2";
            this.editTextDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDocTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.editTextDocTotal.Properties.MaskSettings.Set("mask", "n2");
            this.editTextDocTotal.Size = new System.Drawing.Size(142, 17);
            this.editTextDocTotal.TabIndex = 36;
            // 
            // staticText1
            // 
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText1.LinkedTo = this.editTextDocTotal;
            this.staticText1.Location = new System.Drawing.Point(624, 5);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(122, 17);
            this.staticText1.TabIndex = 37;
            this.staticText1.Text = "Total";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(12, 508);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 59;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // ContractAdditiveDistributionValueReadjustmentForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 543);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.spliContainer1);
            this.IconOptions.ShowIcon = false;
            this.Name = "ContractAdditiveDistributionValueReadjustmentForm";
            this.Text = "Aditivo de Reajuste de Distribuição de Valores";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).EndInit();
            this.spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).EndInit();
            this.spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.pageDistributionValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDistributionValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewgridDistributionValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDocTotal.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
