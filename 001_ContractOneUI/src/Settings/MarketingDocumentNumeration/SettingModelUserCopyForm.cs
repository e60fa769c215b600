/*
 * Shows one output-utilization tax model belonging to a source company and copies it to the
 * companies the user checks in a grid. The constructor loads the source company, fills the
 * read-only header fields, lists candidate companies from TaxModelUserService and subscribes to
 * the service's progress events. OK asks for confirmation, calls CopyTaxModelUser and shows the
 * service's notifications grouped by key. The dialog closes with DialogResult.OK only when no
 * notifications remain. The service's start, progress and end events open, update and close a
 * DevExpress wait form.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.UI.FormHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obberel.DI;
using Obberel.UI;
using ContractOne.Common.Extentions;
using ContractOne.DI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI.Helpers.Extentions;
using System.Text;
using ContractOne.UI.Helpers;
using ContractOne.UI.ExtentionsUI;
using ContractOne.Common.Localizations;
using DevExpress.XtraSplashScreen;

namespace ContractOne.UI.Settings.MarketingDocumentNumeration
{
    public class SettingModelUserCopyForm : Obberel.UI.Form
    {
        /// <summary>
        /// Source company, loaded once in the constructor; FormatControls and the confirmation
        /// message in Save both read it.
        /// </summary>
        private CompanySource _companySource;
        /// <summary>
        /// One service instance per form; it supplies the grid rows, performs the copy and raises
        /// the progress events handled below.
        /// </summary>
        private TaxModelUserService _taxModelUserService;
        private TaxModelUser _taxModelUser;

        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.DataGrid gridModelTaxUser;
        private GridView viewModelTaxUser;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private StaticText lbUtilization;
        private StaticText lbSequence;
        private StaticText lbCompSourceName;
        private EditText txtSeqDesc;
        private EditText txtSapUseDesc;
        private EditText txtCompSourceName;
        private EditText txtSapUseId;
        private EditText txtSeqCode;
        private EditText txtCompSourceNumber;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because InitializeForm writes into the controls.
        /// _companySource must be set before InitializeForm because FormatControls reads it. Events
        /// are attached after FillGrid, so the grid query runs with no progress handlers attached.
        /// </summary>
        public SettingModelUserCopyForm(TaxModelUser taxModelUser)
        {
            InitializeComponent();

            _companySource = DI.Factory.DBContractOne.GetByKey<CompanySource>(taxModelUser.CompanyId, "Empresa".i18n());
            _taxModelUserService = new TaxModelUserService();
            _taxModelUser = taxModelUser;
            InitializeForm(taxModelUser);
            SetEventsFromService(_taxModelUserService);
        }

        /// <summary>
        /// The db instance created here is used only to build the grid columns.
        /// </summary>
        private void InitializeForm(TaxModelUser taxModelUser)
        {
            DBContractOne db = new DI.Factory.DBContractOne();

            SetAllText();

            FormatControls(_companySource, taxModelUser);

            FormatGrid(db);

            FillGrid(taxModelUser.CompanyId);
        }
        /// <summary>
        /// BestFitColumns runs after the data source is assigned so that column widths fit the
        /// loaded rows.
        /// </summary>
        private void FillGrid(int CompanyId)
        {
            gridModelTaxUser.DataSource = _taxModelUserService.GetCompaniesCopyByTaxModelUser(CompanyId);
            viewModelTaxUser.BestFitColumns();
        }

        private void FormatControls(CompanySource companySource, TaxModelUser taxModelUser)
        {
            txtCompSourceName.EditValue = companySource.CompanyName;
            txtCompSourceNumber.EditValue = companySource.Id;

            txtSapUseDesc.EditValue = taxModelUser.SapUseDesc;
            txtSapUseId.EditValue = taxModelUser.SapUseId;

            txtSeqDesc.EditValue = taxModelUser.SeqDesc;
            txtSeqCode.EditValue = taxModelUser.SeqCode;
        }

        /// <summary>
        /// Builds the columns from CompanySource and leaves only Id and CompanyName visible. It
        /// then removes the connection, credential, token and log-path columns from the view
        /// entirely, not just hiding them.
        /// </summary>
        private void FormatGrid(DBContractOne db)
        {
            viewModelTaxUser.FormatGrid<CompanySource>(db);

            var columnsVisble = new List<string>() { CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName };

            viewModelTaxUser.SetVisbleOnly(columnsVisble);

            GridViewFormatHelper.RemoveColumns(viewModelTaxUser, new List<string>
            {
                CompanySource.FieldsName.CompanyDb,
                CompanySource.FieldsName.UserName,
                CompanySource.FieldsName.Password,
                CompanySource.FieldsName.BusinessPlaceId,
                CompanySource.FieldsName.BusinessPlaceName,
                CompanySource.FieldsName.ServerType,
                CompanySource.FieldsName.LicenseServer,
                CompanySource.FieldsName.IsCcc,
                CompanySource.FieldsName.ShopToken,
                CompanySource.FieldsName.LogPath
            });
        }

        /// <summary>
        /// When Save returns false, the dialog stays open; this happens when the user declines or
        /// the copy produced notifications. Exceptions are shown and also leave the dialog open.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save())
                {
                    this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());

                    this.DialogResult = DialogResult.OK;

                    this.Close();
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Reads the rows checked through the grid's checkbox selection. With zero rows checked it
        /// returns true, so OK closes with the success message and nothing is copied. Declining the
        /// confirmation returns false. After the copy, any notification on the service makes the
        /// result false.
        /// </summary>
        private bool Save()
        {
            var companies = GetSelectedsHelper.GetSelectedList<CompanySource>(viewModelTaxUser);

            if (companies.IsEmpty())
                return true;

            var msg = "Deseja copiar o Modelo Por Utilização de Saída da empresa {0} para as empresas selecionadas?".i18n(_companySource.CompanyName);
            if (!FormHelper.UserConfirm(this, msg))
                return false;

            _taxModelUserService.CopyTaxModelUser(_taxModelUser, companies);
            CreateNotificationExceptionIfNecessary(_taxModelUserService);

            return !_taxModelUserService.HasCtxNotifications;
        }
        /// <summary>
        /// Duplicate keys collapse to their first message. For example, three notifications with
        /// keys A, A and B produce the header line plus two message lines.
        /// </summary>
        private void CreateNotificationExceptionIfNecessary(TaxModelUserService service)
        {
            if (!service.HasCtxNotifications) return;

            var stringBuilder = new StringBuilder("Não foi possível copiar modelo de aprovação:{0}".i18n(Environment.NewLine));
            foreach (var group in service.NotificationsCtx.GroupBy(c => c.Key))
                stringBuilder.AppendLine(group.First().Message);

            this.ShowMessageError(new Exception(stringBuilder.ToString()));
        }
        /// <summary>
        /// Closes with DialogResult.Cancel and copies nothing.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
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
        /// Localizes the form caption, the three labels and both buttons. The text boxes are left
        /// alone because FormatControls fills them with data.
        /// </summary>
        private void SetAllText()
        {
            this.SetText();
            lbCompSourceName.SetText();
            lbUtilization.SetText();
            lbSequence.SetText();
            cmdOk.SetText();
            cmdCancel.SetText();
        }

        #region ProcessDocEvents
        /// <summary>
        /// Handlers stay attached for as long as the service lives, and the form owns the service.
        /// </summary>
        private void SetEventsFromService(TaxModelUserService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }
        /// <summary>
        /// The percentage is shown as the wait form's description text.
        /// </summary>
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.ToString());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Opens the wait form only when none is visible, so repeated start events do not stack
        /// forms. The caption and the progress-bar flag come from the event arguments.
        /// </summary>
        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                if (SplashScreenManager.Default is null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowProgressBar, args.ShowPressBar);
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
        /// Does nothing when no wait form is showing, so an end event without a matching start is
        /// ignored.
        /// </summary>
        private void CloseWaitForm()
        {
            if (SplashScreenManager.Default is not null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Layout is generated by the designer. Every text box is disabled and serves only for
        /// display. CheckBoxRowSelect multi-select on viewModelTaxUser provides the checked rows
        /// that Save reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtSapUseId = new Obberel.UI.EditText();
            this.txtSeqCode = new Obberel.UI.EditText();
            this.txtCompSourceNumber = new Obberel.UI.EditText();
            this.txtSeqDesc = new Obberel.UI.EditText();
            this.txtSapUseDesc = new Obberel.UI.EditText();
            this.txtCompSourceName = new Obberel.UI.EditText();
            this.lbUtilization = new Obberel.UI.StaticText();
            this.lbSequence = new Obberel.UI.StaticText();
            this.lbCompSourceName = new Obberel.UI.StaticText();
            this.gridModelTaxUser = new Obberel.UI.DataGrid();
            this.viewModelTaxUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSapUseId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeqCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompSourceNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeqDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSapUseDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompSourceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridModelTaxUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelTaxUser)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtSapUseId);
            this.groupBox1.Controls.Add(this.txtSeqCode);
            this.groupBox1.Controls.Add(this.txtCompSourceNumber);
            this.groupBox1.Controls.Add(this.txtSeqDesc);
            this.groupBox1.Controls.Add(this.txtSapUseDesc);
            this.groupBox1.Controls.Add(this.txtCompSourceName);
            this.groupBox1.Controls.Add(this.lbUtilization);
            this.groupBox1.Controls.Add(this.lbSequence);
            this.groupBox1.Controls.Add(this.lbCompSourceName);
            this.groupBox1.Location = new System.Drawing.Point(2, -9);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(808, 109);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // txtSapUseId
            // 
            this.txtSapUseId.DataSourceInformation = null;
            this.txtSapUseId.Enabled = false;
            this.txtSapUseId.Location = new System.Drawing.Point(97, 52);
            this.txtSapUseId.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtSapUseId.Name = "txtSapUseId";
            this.txtSapUseId.Properties.AllowMouseWheel = false;
            this.txtSapUseId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSapUseId.Properties.Appearance.Options.UseFont = true;
            this.txtSapUseId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSapUseId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSapUseId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSapUseId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSapUseId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSapUseId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtSapUseId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSapUseId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSapUseId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSapUseId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSapUseId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSapUseId.Properties.AutoHeight = false;
            this.txtSapUseId.Properties.DisplayFormat.FormatString = "f0";
            this.txtSapUseId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSapUseId.Properties.EditFormat.FormatString = "f0";
            this.txtSapUseId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSapUseId.Size = new System.Drawing.Size(51, 17);
            this.txtSapUseId.TabIndex = 8;
            // 
            // txtSeqCode
            // 
            this.txtSeqCode.DataSourceInformation = null;
            this.txtSeqCode.Enabled = false;
            this.txtSeqCode.Location = new System.Drawing.Point(97, 76);
            this.txtSeqCode.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtSeqCode.Name = "txtSeqCode";
            this.txtSeqCode.Properties.AllowMouseWheel = false;
            this.txtSeqCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSeqCode.Properties.Appearance.Options.UseFont = true;
            this.txtSeqCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSeqCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSeqCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSeqCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSeqCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSeqCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtSeqCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSeqCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSeqCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSeqCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSeqCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSeqCode.Properties.AutoHeight = false;
            this.txtSeqCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtSeqCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSeqCode.Properties.EditFormat.FormatString = "f0";
            this.txtSeqCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSeqCode.Size = new System.Drawing.Size(51, 17);
            this.txtSeqCode.TabIndex = 7;
            // 
            // txtCompSourceNumber
            // 
            this.txtCompSourceNumber.DataSourceInformation = null;
            this.txtCompSourceNumber.Enabled = false;
            this.txtCompSourceNumber.Location = new System.Drawing.Point(97, 27);
            this.txtCompSourceNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCompSourceNumber.Name = "txtCompSourceNumber";
            this.txtCompSourceNumber.Properties.AllowMouseWheel = false;
            this.txtCompSourceNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompSourceNumber.Properties.Appearance.Options.UseFont = true;
            this.txtCompSourceNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompSourceNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompSourceNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompSourceNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompSourceNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompSourceNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompSourceNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompSourceNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompSourceNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompSourceNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompSourceNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompSourceNumber.Properties.AutoHeight = false;
            this.txtCompSourceNumber.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompSourceNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompSourceNumber.Properties.EditFormat.FormatString = "f0";
            this.txtCompSourceNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompSourceNumber.Size = new System.Drawing.Size(51, 17);
            this.txtCompSourceNumber.TabIndex = 6;
            // 
            // txtSeqDesc
            // 
            this.txtSeqDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSeqDesc.DataSourceInformation = null;
            this.txtSeqDesc.Enabled = false;
            this.txtSeqDesc.Location = new System.Drawing.Point(149, 76);
            this.txtSeqDesc.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtSeqDesc.Name = "txtSeqDesc";
            this.txtSeqDesc.Properties.AllowMouseWheel = false;
            this.txtSeqDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSeqDesc.Properties.Appearance.Options.UseFont = true;
            this.txtSeqDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSeqDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSeqDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSeqDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSeqDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSeqDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtSeqDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSeqDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSeqDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSeqDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSeqDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSeqDesc.Properties.AutoHeight = false;
            this.txtSeqDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtSeqDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSeqDesc.Properties.EditFormat.FormatString = "f0";
            this.txtSeqDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSeqDesc.Size = new System.Drawing.Size(220, 17);
            this.txtSeqDesc.TabIndex = 5;
            // 
            // txtSapUseDesc
            // 
            this.txtSapUseDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSapUseDesc.DataSourceInformation = null;
            this.txtSapUseDesc.Enabled = false;
            this.txtSapUseDesc.Location = new System.Drawing.Point(149, 52);
            this.txtSapUseDesc.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtSapUseDesc.Name = "txtSapUseDesc";
            this.txtSapUseDesc.Properties.AllowMouseWheel = false;
            this.txtSapUseDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSapUseDesc.Properties.Appearance.Options.UseFont = true;
            this.txtSapUseDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSapUseDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSapUseDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSapUseDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSapUseDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSapUseDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtSapUseDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSapUseDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSapUseDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSapUseDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSapUseDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSapUseDesc.Properties.AutoHeight = false;
            this.txtSapUseDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtSapUseDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSapUseDesc.Properties.EditFormat.FormatString = "f0";
            this.txtSapUseDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSapUseDesc.Size = new System.Drawing.Size(220, 17);
            this.txtSapUseDesc.TabIndex = 4;
            // 
            // txtCompSourceName
            // 
            this.txtCompSourceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompSourceName.DataSourceInformation = null;
            this.txtCompSourceName.Enabled = false;
            this.txtCompSourceName.Location = new System.Drawing.Point(149, 27);
            this.txtCompSourceName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCompSourceName.Name = "txtCompSourceName";
            this.txtCompSourceName.Properties.AllowMouseWheel = false;
            this.txtCompSourceName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompSourceName.Properties.Appearance.Options.UseFont = true;
            this.txtCompSourceName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompSourceName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompSourceName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompSourceName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompSourceName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompSourceName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompSourceName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompSourceName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompSourceName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompSourceName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompSourceName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompSourceName.Properties.AutoHeight = false;
            this.txtCompSourceName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompSourceName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompSourceName.Properties.EditFormat.FormatString = "f0";
            this.txtCompSourceName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompSourceName.Size = new System.Drawing.Size(220, 17);
            this.txtCompSourceName.TabIndex = 3;
            // 
            // lbUtilization
            // 
            this.lbUtilization.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUtilization.LinkedTo = this.txtSapUseDesc;
            this.lbUtilization.Location = new System.Drawing.Point(12, 52);
            this.lbUtilization.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbUtilization.Name = "lbUtilization";
            this.lbUtilization.Size = new System.Drawing.Size(137, 17);
            this.lbUtilization.TabIndex = 2;
            this.lbUtilization.Text = "Utilização";
            // 
            // lbSequence
            // 
            this.lbSequence.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSequence.LinkedTo = this.txtSeqDesc;
            this.lbSequence.Location = new System.Drawing.Point(12, 76);
            this.lbSequence.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSequence.Name = "lbSequence";
            this.lbSequence.Size = new System.Drawing.Size(137, 17);
            this.lbSequence.TabIndex = 1;
            this.lbSequence.Text = "Sequência";
            // 
            // lbCompSourceName
            // 
            this.lbCompSourceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCompSourceName.LinkedTo = this.txtCompSourceName;
            this.lbCompSourceName.Location = new System.Drawing.Point(12, 27);
            this.lbCompSourceName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCompSourceName.Name = "lbCompSourceName";
            this.lbCompSourceName.Size = new System.Drawing.Size(137, 17);
            this.lbCompSourceName.TabIndex = 0;
            this.lbCompSourceName.Text = "Empresa";
            // 
            // gridModelTaxUser
            // 
            this.gridModelTaxUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridModelTaxUser.DontSavePosition = false;
            this.gridModelTaxUser.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridModelTaxUser.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridModelTaxUser.Location = new System.Drawing.Point(6, 111);
            this.gridModelTaxUser.MainView = this.viewModelTaxUser;
            this.gridModelTaxUser.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridModelTaxUser.Name = "gridModelTaxUser";
            this.gridModelTaxUser.Size = new System.Drawing.Size(805, 392);
            this.gridModelTaxUser.TabIndex = 1;
            this.gridModelTaxUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewModelTaxUser});
            // 
            // viewModelTaxUser
            // 
            this.viewModelTaxUser.DetailHeight = 431;
            this.viewModelTaxUser.GridControl = this.gridModelTaxUser;
            this.viewModelTaxUser.Name = "viewModelTaxUser";
            this.viewModelTaxUser.OptionsSelection.MultiSelect = true;
            this.viewModelTaxUser.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewModelTaxUser.OptionsView.ShowDetailButtons = false;
            this.viewModelTaxUser.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(14, 517);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 28);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(108, 517);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // SettingModelUserCopyForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 557);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.gridModelTaxUser);
            this.Controls.Add(this.groupBox1);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "SettingModelUserCopyForm";
            this.Text = "Copiar Modelo por Utilização Saída";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSapUseId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeqCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompSourceNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeqDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSapUseDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompSourceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridModelTaxUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelTaxUser)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
