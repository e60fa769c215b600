/*
 * Runs a dialog that copies a purchase tax model user from its own company to other companies the
 * user ticks in a grid. The constructor loads the source company by the model's CompanyId,
 * resolves the service, fills read-only header fields describing the model and lists candidate
 * companies from the service. OK collects the ticked rows, asks for confirmation, calls the
 * service's copy and then shows any context notifications, grouped by key; the dialog closes with
 * OK only when the service holds none. The service's start, progress and end events drive a
 * DevExpress wait form with a progress bar. The resolved service is cast to the concrete
 * PurchaseTaxModelUserService for events and notifications, so that cast throws if the kernel
 * returns any other implementation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.DependencyInjection;
using Obberel.UI.Helpers.Extentions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings.MarketingDocumentNumeration
{
    public class PurchaseTaxModelUserCopyForm : Obberel.UI.Form
    {
        #region Variables
        /// <summary>
        /// Source company, loaded once in the constructor; its name fills the header and the
        /// confirmation message.
        /// </summary>
        private readonly CompanySource _companySource;
        private readonly IPurchaseTaxModelUserService _purchaseTaxModelUserService;
        /// <summary>
        /// The model being copied, passed as-is to CopyTaxModelUser on save.
        /// </summary>
        private readonly PurchaseTaxModelUser _purchaseTaxModelUser;
        #endregion

        #region Controls
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditText txtSapUseId;
        private Obberel.UI.EditText txtSeqCode;
        private Obberel.UI.EditText txtCompSourceNumber;
        private Obberel.UI.EditText txtSeqDesc;
        private Obberel.UI.EditText txtSapUseDesc;
        private Obberel.UI.EditText txtCompSourceName;
        private Obberel.UI.StaticText lbUtilization;
        private Obberel.UI.StaticText lbSequence;
        private Obberel.UI.StaticText lbCompSourceName;
        private Obberel.UI.DataGrid gridModelTaxUser;
        private DevExpress.XtraGrid.Views.Grid.GridView viewModelTaxUser;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private System.ComponentModel.IContainer components = null;
        #endregion
        
        #region Constructor
        /// <summary>
        /// Order matters: InitializeComponent must create the controls, and _companySource and the
        /// service must be set, before InitializeForm fills the header and the grid; the progress
        /// events are wired last.
        /// </summary>
        public PurchaseTaxModelUserCopyForm(PurchaseTaxModelUser purchaseTaxModelUser)
        {
            InitializeComponent();
            _companySource = DI.Factory.DBContractOne.GetByKey<CompanySource>(purchaseTaxModelUser.CompanyId, i18n("Empresa"));
            _purchaseTaxModelUserService = AppContractOneKernel.Resolve<IPurchaseTaxModelUserService>(this);
            _purchaseTaxModelUser = purchaseTaxModelUser;
            InitializeForm(purchaseTaxModelUser);
            SetEventsFromService((PurchaseTaxModelUserService)_purchaseTaxModelUserService);
        }

        /// <summary>
        /// Localizes the texts, fills the header, sets up the grid's columns against a fresh DB
        /// context, and only then binds the data.
        /// </summary>
        private void InitializeForm(PurchaseTaxModelUser purchaseTaxModelUser)
        {
            var db = new DI.Factory.DBContractOne();
            SetAllText();
            FormatControls(_companySource, purchaseTaxModelUser);
            FormatGrid(db);
            FillGrid(purchaseTaxModelUser.CompanyId);
        }

        /// <summary>
        /// Binds the companies the service offers as copy targets for this company id;
        /// BestFitColumns runs after binding so widths match the loaded rows.
        /// </summary>
        private void FillGrid(int CompanyId)
        {
            gridModelTaxUser.DataSource = _purchaseTaxModelUserService.GetCompaniesCopyByPurchaseTaxModelUser(CompanyId);
            viewModelTaxUser.BestFitColumns();
        }

        private void FormatGrid(DI.Factory.DBContractOne db)
        {
            viewModelTaxUser.FormatGrid<CompanySource>(db);
            // Only the company Id and name stay visible, which is enough to pick targets.
            List<string> aux = new() { CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName };
            viewModelTaxUser.SetVisbleOnly(aux);
            // The connection, credential, license and token fields are also handed to
            // RemoveColumns, beyond being hidden by SetVisbleOnly.
            GridViewFormatHelper.RemoveColumns(viewModelTaxUser, new List<string>() { CompanySource.FieldsName.CompanyDb, CompanySource.FieldsName.UserName, CompanySource.FieldsName.Password,
                                                                                      CompanySource.FieldsName.BusinessPlaceId, CompanySource.FieldsName.BusinessPlaceName, CompanySource.FieldsName.ServerType,
                                                                                      CompanySource.FieldsName.LicenseServer, CompanySource.FieldsName.IsCcc, CompanySource.FieldsName.ShopToken, CompanySource.FieldsName.LogPath});
        }

        /// <summary>
        /// Fills the six header boxes, all created with Enabled = false, so they only display the
        /// source company and the model's use and sequence.
        /// </summary>
        private void FormatControls(CompanySource companySource, PurchaseTaxModelUser purchaseTaxModelUser)
        {
            txtCompSourceName.EditValue = companySource.CompanyName;
            txtCompSourceNumber.EditValue = companySource.Id;
            txtSapUseDesc.EditValue =  purchaseTaxModelUser.SapUseName;
            txtSapUseId.EditValue = purchaseTaxModelUser.SapUseId;
            txtSeqDesc.EditValue = purchaseTaxModelUser.SeqName;
            txtSeqCode.EditValue = purchaseTaxModelUser.SeqCode;
        }
        #endregion

        #region Events
        /// <summary>
        /// Any exception from Save, including one from the copy itself, is shown and the dialog
        /// stays open; success is reported and the form closed only when Save returns true.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save())
                {
                    ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Returns true only when at least one company is ticked, the user confirms, and the
        /// service reports no context notifications after the copy.
        /// </summary>
        private bool Save()
        {
            List<CompanySource> lstCopyCompany = GetSelectedsHelper.GetSelectedList<CompanySource>(viewModelTaxUser);
            // With nothing ticked this returns false, so the dialog stays open and nothing is copied.
            if (lstCopyCompany.IsEmpty()) return false;
            // {0} becomes the source company's name.
            string msg = i18n("Deseja copiar o Modelo Por Utilização de Entrada da empresa {0} para as empresas selecionadas?", _companySource.CompanyName);
            if (!FormHelper.UserConfirm(this, msg)) return false;
            // Copying is done entirely by the service; on failure it is expected to leave
            // notifications behind rather than throw, which the next two lines read.
            _purchaseTaxModelUserService.CopyTaxModelUser(_purchaseTaxModelUser, lstCopyCompany);
            CreateNotificationExceptionIfNecessary((PurchaseTaxModelUserService)_purchaseTaxModelUserService);
            return !_purchaseTaxModelUserService.HasCtxNotifications;
        }

        /// <summary>
        /// Builds one error message from the service's notifications and shows it without throwing,
        /// so Save can still return false normally.
        /// </summary>
        private void CreateNotificationExceptionIfNecessary(PurchaseTaxModelUserService service)
        {
            if (!service.HasCtxNotifications) return;
            // {0} is a newline, so each notification starts on its own line under the header.
            StringBuilder msg = new(i18n("Não foi possível copiar modelo de aprovação:{0}", Environment.NewLine));
            // Notifications are grouped by Key and only the first message of each group is kept;
            // for example three with key A and one with key B yield two lines.
            foreach (var item in service.NotificationsCtx.GroupBy(c => c.Key))
                msg.AppendLine(item.First().Message);
            ShowMessageError(new Exception(msg.ToString()), false);
        }

        /// <summary>
        /// Closes with Cancel so the caller can tell no copy was confirmed.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }
        #endregion
        
        #region Methods 
        private void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(lbCompSourceName);
            LanguageExtensionUI.SetText(lbUtilization);
            LanguageExtensionUI.SetText(lbSequence);
            LanguageExtensionUI.SetText(cmdOk);
            LanguageExtensionUI.SetText(cmdCancel);
        }
        #endregion
        
        #region Progress Bar
        /// <summary>
        /// Subscribes the progress handlers to the concrete service so a long copy shows a wait
        /// form.
        /// </summary>
        private void SetEventsFromService(PurchaseTaxModelUserService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        /// <summary>
        /// Shows the raw percentage number as the wait form's description; exceptions are caught
        /// and shown here, so they never reach the code raising the event.
        /// </summary>
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription(args.Percent.ToString());

            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Opens the wait form only when none is visible, so a second start event does not try to
        /// open another one.
        /// </summary>
        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Default is checked for null first because it has no value before any wait form
                // has been shown.
                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default == null
                    || !DevExpress.XtraSplashScreen.SplashScreenManager.Default.IsSplashFormVisible)
                {
                    // Parents the wait form to this dialog, then sets its caption and toggles its
                    // progress bar from the event arguments.
                    DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(this, typeof(FormHelpers.ProgressWaitForm), true, true, false);
                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowPresBar, args.ShowPressBar);
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Closes the wait form when the service signals the end of processing.
        /// </summary>
        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
            
        }
        
        /// <summary>
        /// Guarded so an end event without a visible wait form does nothing.
        /// </summary>
        private void CloseWaitForm()
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null
                && DevExpress.XtraSplashScreen.SplashScreenManager.Default.IsSplashFormVisible)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer component container along with the form.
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
        /// Common look for the header boxes: disabled and read-only share one back colour, focused
        /// gets another, and values display with the numeric format "f0", which has no decimals, so
        /// 12.7 shows as "13".
        /// </summary>
        private static void FormatEditText(Obberel.UI.EditText editText)
        {
            editText.Properties.AllowMouseWheel = false;
            editText.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editText.Properties.Appearance.Options.UseFont = true;
            editText.Properties.Appearance.Options.UseTextOptions = true;
            editText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editText.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editText.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editText.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editText.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editText.Properties.AppearanceFocused.Options.UseBackColor = true;
            editText.Properties.AppearanceFocused.Options.UseForeColor = true;
            editText.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editText.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editText.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editText.Properties.AutoHeight = false;
            editText.Properties.DisplayFormat.FormatString = "f0";
            editText.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editText.Properties.EditFormat.FormatString = "f0";
            editText.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        }

        /// <summary>
        /// Builds the layout; the grid view uses check-box row multi-select, and those ticked rows
        /// are what Save reads as the target companies.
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
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.txtSapUseId);
            this.groupBox1.Controls.Add(this.txtSeqCode);
            this.groupBox1.Controls.Add(this.txtCompSourceNumber);
            this.groupBox1.Controls.Add(this.txtSeqDesc);
            this.groupBox1.Controls.Add(this.txtSapUseDesc);
            this.groupBox1.Controls.Add(this.txtCompSourceName);
            this.groupBox1.Controls.Add(this.lbUtilization);
            this.groupBox1.Controls.Add(this.lbSequence);
            this.groupBox1.Controls.Add(this.lbCompSourceName);
            this.groupBox1.Location = new System.Drawing.Point(0, -20);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(822, 107);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // txtSapUseId
            // 
            this.txtSapUseId.DataSourceInformation = null;
            this.txtSapUseId.Enabled = false;
            this.txtSapUseId.Location = new System.Drawing.Point(97, 48);
            this.txtSapUseId.Margin = new System.Windows.Forms.Padding(4);
            this.txtSapUseId.Name = "txtSapUseId";
            FormatEditText(this.txtSapUseId);
            this.txtSapUseId.Size = new System.Drawing.Size(51, 17);
            this.txtSapUseId.TabIndex = 8;
            // 
            // txtSeqCode
            // 
            this.txtSeqCode.DataSourceInformation = null;
            this.txtSeqCode.Enabled = false;
            this.txtSeqCode.Location = new System.Drawing.Point(97, 71);
            this.txtSeqCode.Margin = new System.Windows.Forms.Padding(4);
            this.txtSeqCode.Name = "txtSeqCode";
            FormatEditText(this.txtSeqCode);
            this.txtSeqCode.Size = new System.Drawing.Size(51, 17);
            this.txtSeqCode.TabIndex = 7;
            // 
            // txtCompSourceNumber
            // 
            this.txtCompSourceNumber.DataSourceInformation = null;
            this.txtCompSourceNumber.Enabled = false;
            this.txtCompSourceNumber.Location = new System.Drawing.Point(97, 24);
            this.txtCompSourceNumber.Margin = new System.Windows.Forms.Padding(4);
            this.txtCompSourceNumber.Name = "txtCompSourceNumber";
            FormatEditText(this.txtCompSourceNumber);
            this.txtCompSourceNumber.Size = new System.Drawing.Size(51, 17);
            this.txtCompSourceNumber.TabIndex = 6;
            // 
            // txtSeqDesc
            // 
            this.txtSeqDesc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSeqDesc.DataSourceInformation = null;
            this.txtSeqDesc.Enabled = false;
            this.txtSeqDesc.Location = new System.Drawing.Point(149, 71);
            this.txtSeqDesc.Margin = new System.Windows.Forms.Padding(4);
            this.txtSeqDesc.Name = "txtSeqDesc";
            FormatEditText(this.txtSeqDesc);
            this.txtSeqDesc.Size = new System.Drawing.Size(234, 17);
            this.txtSeqDesc.TabIndex = 5;
            // 
            // txtSapUseDesc
            // 
            this.txtSapUseDesc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSapUseDesc.DataSourceInformation = null;
            this.txtSapUseDesc.Enabled = false;
            this.txtSapUseDesc.Location = new System.Drawing.Point(149, 48);
            this.txtSapUseDesc.Margin = new System.Windows.Forms.Padding(4);
            this.txtSapUseDesc.Name = "txtSapUseDesc";
            FormatEditText(this.txtSapUseDesc);
            this.txtSapUseDesc.Size = new System.Drawing.Size(234, 17);
            this.txtSapUseDesc.TabIndex = 4;
            // 
            // txtCompSourceName
            // 
            this.txtCompSourceName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtCompSourceName.DataSourceInformation = null;
            this.txtCompSourceName.Enabled = false;
            this.txtCompSourceName.Location = new System.Drawing.Point(149, 24);
            this.txtCompSourceName.Margin = new System.Windows.Forms.Padding(4);
            this.txtCompSourceName.Name = "txtCompSourceName";
            FormatEditText(this.txtCompSourceName);
            this.txtCompSourceName.Size = new System.Drawing.Size(234, 17);
            this.txtCompSourceName.TabIndex = 3;
            // 
            // lbUtilization
            // 
            this.lbUtilization.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUtilization.LinkedTo = this.txtSapUseDesc;
            this.lbUtilization.Location = new System.Drawing.Point(12, 48);
            this.lbUtilization.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbUtilization.Name = "lbUtilization";
            this.lbUtilization.Size = new System.Drawing.Size(137, 17);
            this.lbUtilization.TabIndex = 2;
            this.lbUtilization.Text = "Utilização";
            // 
            // lbSequence
            // 
            this.lbSequence.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSequence.LinkedTo = this.txtSeqDesc;
            this.lbSequence.Location = new System.Drawing.Point(12, 71);
            this.lbSequence.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSequence.Name = "lbSequence";
            this.lbSequence.Size = new System.Drawing.Size(137, 17);
            this.lbSequence.TabIndex = 1;
            this.lbSequence.Text = "Sequência";
            // 
            // lbCompSourceName
            // 
            this.lbCompSourceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCompSourceName.LinkedTo = this.txtCompSourceName;
            this.lbCompSourceName.Location = new System.Drawing.Point(12, 24);
            this.lbCompSourceName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCompSourceName.Name = "lbCompSourceName";
            this.lbCompSourceName.Size = new System.Drawing.Size(137, 17);
            this.lbCompSourceName.TabIndex = 0;
            this.lbCompSourceName.Text = "Empresa";
            // 
            // gridModelTaxUser
            // 
            this.gridModelTaxUser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridModelTaxUser.DontSavePosition = false;
            this.gridModelTaxUser.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridModelTaxUser.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridModelTaxUser.Location = new System.Drawing.Point(0, 83);
            this.gridModelTaxUser.MainView = this.viewModelTaxUser;
            this.gridModelTaxUser.Margin = new System.Windows.Forms.Padding(4);
            this.gridModelTaxUser.Name = "gridModelTaxUser";
            this.gridModelTaxUser.Size = new System.Drawing.Size(822, 376);
            this.gridModelTaxUser.TabIndex = 2;
            this.gridModelTaxUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.viewModelTaxUser });
            // 
            // viewModelTaxUser
            // 
            this.viewModelTaxUser.DetailHeight = 397;
            this.viewModelTaxUser.GridControl = this.gridModelTaxUser;
            this.viewModelTaxUser.Name = "viewModelTaxUser";
            this.viewModelTaxUser.OptionsSelection.MultiSelect = true;
            this.viewModelTaxUser.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewModelTaxUser.OptionsView.ShowDetailButtons = false;
            this.viewModelTaxUser.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.Location = new System.Drawing.Point(10, 465);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 25);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.Location = new System.Drawing.Point(105, 465);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 25);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // PurchaseTaxModelUserCopyForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 503);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.gridModelTaxUser);
            this.Controls.Add(this.groupBox1);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PurchaseTaxModelUserCopyForm";
            this.Text = "Copiar Modelo por Utilização Entrada";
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
