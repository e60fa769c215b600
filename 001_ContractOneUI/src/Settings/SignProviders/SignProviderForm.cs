/*
 * Edits one signature-provider record and shows the test-request history kept for it. The
 * constructor builds the services, loads the provider's request record, and sets up the combos and
 * grid. It then maps field names to controls in two dictionaries and copies the records into them
 * before any change handlers are attached. Edits to the provider controls feed SetUpdateFormMode,
 * which relabels the OK button from the record state. Save, RequestConsent and SendRequestTest
 * each copy the controls back into the provider or reload the request record, and the button
 * handlers wrap them with a wait cursor and error display.
 */
namespace ContractOne.UI.Settings.SignProviders
{
    using ContractOne.UI.Helpers;
    using ContractOne.UI.Properties;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using global::ContractOne.Common.Verifications;
    using global::ContractOne.DI.Factory;
    using global::ContractOne.DI.Helpers;
    using global::ContractOne.DI.Settings.SignProviders;
    using global::ContractOne.DI.Settings.SignProviders.Repositories;
    using global::ContractOne.DI.Settings.SignProviders.Services;
    using global::ContractOne.Infra.Helpers;
    using global::ContractOne.Infra.Settings.SignProviders;
    using global::ContractOne.Integration.DocuSign;
    using global::ContractOne.UI.ExtentionsUI;
    using global::ContractOne.UI.FormHelpers;
    using Obberel.DI;
    using Obberel.Framework;
    using Obberel.UI;
    using Obberel.UI.Helpers;
    using Obberel.UI.Helpers.Extentions;
    using ContractOne.Common.Localizations;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class SignProviderForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Maps each SignProvider field name to its editing control; FillControls, FillClass,
        /// SetEnabled and OnChangeValue all walk this map, so a control left out here is neither
        /// loaded, saved nor watched for changes.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new();
        /// <summary>
        /// Same mapping for the request statistics; these controls are only ever filled and are
        /// disabled in SetControlsReadOnly, so nothing here is written back.
        /// </summary>
        private readonly Dictionary<string, Control> _bindsRequest = new();
        private IDataBaseHelperRepository _dataBaseHelperRepository;
        private ISignProviderRepository _repository;
        private ISignProviderDocuSignRepository _providerDocuSignRepository;
        private ISignProviderRequestRepository _providerRequestRepository;
        private ISignProviderIntegrationRepository _signProviderIntegrationRepository;
        private ISignProviderService _signProviderService;
        private ISignProviderRequestService _signProviderRequestService;
        private SignProvider _signProvider;
        /// <summary>
        /// Never null after SetSignProviderRequest; replaced by a freshly loaded instance after
        /// each test request.
        /// </summary>
        private SignProviderRequest _signProviderRequest;

        private System.ComponentModel.IContainer components = null;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button btnRequestConsent;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageProviderConf;
        private Obberel.UI.StaticText lbEnviroment;
        private Obberel.UI.ComboBox cboEnviroment;
        private Obberel.UI.StaticText lbEmailSubject;
        private Obberel.UI.EditText txtEmailSubject;
        private Obberel.UI.EditText txtName;
        private Obberel.UI.StaticText lbName;
        private Obberel.UI.StaticText lbPrivateKeyRsa;
        private Obberel.UI.EditMemo memoPrivateKeyRsa;
        private Obberel.UI.EditText txtUserId;
        private Obberel.UI.StaticText lbUserId;
        private Obberel.UI.EditText txtClientId;
        private Obberel.UI.StaticText lbClientId;
        private Obberel.UI.StaticText lbProviderType;
        private Obberel.UI.ComboBox cboProviderType;
        private DevExpress.XtraTab.XtraTabPage tabPageGoLive;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditText txtConsSuccessfulRequestTotal;
        private Obberel.UI.EditText txtFailedRequestTotal;
        private Obberel.UI.EditText txtSuccessfulRequestTotal;
        private Obberel.UI.StaticText lbConsSuccessfulRequestTotal;
        private Obberel.UI.StaticText lbLastRequestDate;
        private Obberel.UI.StaticText lbFailedRequestTotal;
        private Obberel.UI.StaticText lbSuccessfulRequestTotal;
        private Obberel.UI.DataGrid gridRequestLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewRequestLine;
        private Obberel.UI.EditDateTime dtLastRequestDate;
        private Obberel.UI.Button btnSendRequest;
        private Obberel.UI.PictureBox pictureInfo;

        public SignProviderForm(BoFormMode formMode, SignProvider signProvider)
        {
            // The order matters: controls must exist before anything touches them, services before
            // the request is loaded, combos before values are filled, binds before FillControls,
            // and events last so filling does not trigger SetUpdateFormMode.
            this.InitializeComponent();
            var db = new DBContractOne();
            _signProvider = signProvider;
            SetServices();
            SetSignProviderRequest(_signProvider.RequestId);
            FormatControls(db);
            FormatGridRequestLine();
            SetBinds();
            FillControls();
            FillGridRequestLine();
            this.SetControlsReadOnly(formMode, signProvider);
            SetEvents();
            SetAllText();
            // Starts in Ok mode, so pressing OK without edits just closes the form through the
            // cancel path.
            UpdateFormMode(cmdOk, BoFormMode.Ok);
            SetTextButtonTranslation(cmdOk, BoFormMode.Ok);
        }

        private void SetEvents()
        {
            // Only provider fields are watched; any change re-evaluates the record state and the
            // OK button mode.
            _binds.OnChangeValue((s, e) =>
            {
                SetUpdateFormMode();
            });
            pictureInfo.MouseEnter += PictureInfo_MouseEnter;
            pictureInfo.MouseLeave += PictureInfo_MouseLeave;
            pictureInfo.Click += PictureInfo_Click;
            // Hooked after FillControls, so the initial fill does not run this handler; the
            // initial layout for an existing provider comes from SetControlsReadOnly instead.
            cboProviderType.SelectedValueChanged += CboProviderType_SelectedValueChanged;
        }

        private void CboProviderType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected value is converted to int and cast to the enum, so a missing or
                // non-numeric selection throws and is shown as an error instead of changing the
                // layout.
                var singProviderType = (SignProviderTypeEnum)cboProviderType.Selected.Value.To<int>();
                this.SetInvisibleOrVisibleFields(singProviderType);
                this.SetDisabledOrEnabledTab(singProviderType);
                this.SetText(singProviderType);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// InventSign uses only the key field, so the user and client id rows are hidden for it.
        /// </summary>
        private void SetInvisibleOrVisibleFields(SignProviderTypeEnum singProviderType)
        {
            if (SignProviderTypeEnum.InventSign == singProviderType)
            {
                lbUserId.Visible = false;
                txtUserId.Visible = false;
                lbClientId.Visible = false;
                txtClientId.Visible = false;
            }
            else
            {
                lbUserId.Visible = true;
                txtUserId.Visible = true;
                lbClientId.Visible = true;
                txtClientId.Visible = true;
            }
        }

        /// <summary>
        /// Test requests and consent apply only to providers other than InventSign. Both are blocked
        /// together so they stay in step.
        /// </summary>
        private void SetDisabledOrEnabledTab(SignProviderTypeEnum singProviderType)
        {
            if (SignProviderTypeEnum.InventSign == singProviderType)
            {
                tabPageGoLive.PageEnabled = false;
                btnRequestConsent.Enabled = false;
            }
            else
            {
                tabPageGoLive.PageEnabled = true;
                btnRequestConsent.Enabled = true;
            }
        }

        /// <summary>
        /// The label wording follows the provider type: InventSign shows the access-key caption,
        /// every other type the RSA private key caption.
        /// </summary>
        private void SetText(SignProviderTypeEnum singProviderType)
        {
            if (SignProviderTypeEnum.InventSign == singProviderType)
            {
                lbPrivateKeyRsa.Text = "Chave de acesso";
            }
            else
                lbPrivateKeyRsa.Text = "Chave Privada RSA";
        }

        private void PictureInfo_MouseEnter(object sender, EventArgs e)
        {
            // Stretching on hover and clipping on leave gives the info icon a simple hover effect.
            pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
        }

        private void PictureInfo_MouseLeave(object sender, EventArgs e)
        {
            pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
        }

        private void PictureInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown modelessly with Show, so the user can keep the information open while
                // using this form.
                var info = _signProviderRequestService.GetInfoToExecuteRequestTest();
                InformationForm informationForm = new(info);
                informationForm.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void SetServices()
        {
            _dataBaseHelperRepository = new DataBaseHelperRepository();
            _repository = new SignProviderRepository();
            _providerDocuSignRepository = new SignProviderDocuSignRepository();
            _providerRequestRepository = new SignProviderRequestRepository();
            // A second SignProviderDocuSignRepository instance, passed to the request service as
            // its integration repository, while the first one serves consent requests directly.
            _signProviderIntegrationRepository = new SignProviderDocuSignRepository();
            // The request service receives the provider service and the repositories built above,
            // so they must be assigned before it is constructed.
            _signProviderService = new SignProviderService(_repository);
            _signProviderRequestService = new SignProviderRequestService(_dataBaseHelperRepository, _providerRequestRepository, _signProviderIntegrationRepository, _signProviderService);
        }

        private void FormatControls(DBContractOne db)
        {
            this.FormatProviderType(db);
            this.FormatEnviroment(db);
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // Prefills the last-request date with the current time in the culture's format;
            // FillControls runs later and fills the same control from the request binding.
            dtLastRequestDate.Text = DateTime.Now.ToString(LocalizedDateFormat.ObterFormatoDeDataEHoraPara(culture));
            // Right-aligns the numeric totals and the date so the figures line up.
            ControlsHelper.SetAlignment(DevExpress.Utils.HorzAlignment.Far, new EditText[] { txtSuccessfulRequestTotal, txtFailedRequestTotal, txtConsSuccessfulRequestTotal });
            ControlsHelper.SetAlignment(DevExpress.Utils.HorzAlignment.Far, new EditDateTime[] { dtLastRequestDate });
        }

        private void FormatProviderType(DBContractOne db)
        {
            // DocuSign is passed as the default selection for the provider list.
            this.cboProviderType.FillValuesBy<SignProviderType, SignProviderTypeEnum>(db, SignProviderTypeEnum.DocuSign);
        }

        private void FormatEnviroment(DBContractOne db)
        {
            // Developer (the test environment) is passed as the default selection for the environment list.
            this.cboEnviroment.FillValuesBy<SignProviderEnviroment, SignProviderEnviromentEnum>(db, SignProviderEnviromentEnum.Developer);
        }

        private void FormatGridRequestLine()
        {
           var fields = new TableAdapterFieldCollection();
            // Only the request date, message and success columns of the request-item table are
            // shown; any other column is filtered out before the grid is formatted.
            var items = DBContractOne.CreateObject<SignProviderRequestItem>().Collumns
                .Where(c => SignProviderRequestItem.FieldsName.RequestDate.Equals(c.Name) ||
                        SignProviderRequestItem.FieldsName.Message.Equals(c.Name) ||
                        SignProviderRequestItem.FieldsName.Successful.Equals(c.Name)).ToList();
            fields.AddRange(items);
            viewRequestLine.FormatGrid(fields);
            FormatColumnMessage(viewRequestLine);
            // Overrides the display format after FormatGrid, so the date column shows minutes
            // without seconds.
            viewRequestLine.Columns[SignProviderRequestItem.FieldsName.RequestDate].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
        }

        private void FormatColumnMessage(DevExpress.XtraGrid.Views.Grid.GridView gridViewReason)
        {
            var columnMessage = gridViewReason.Columns[SignProviderRequestItem.FieldsName.Message];
            // The memo editor lets long messages open in full; AllowEdit activates the editor and
            // ReadOnly keeps the text from being changed.
            columnMessage.ColumnEdit = new RepositoryItemMemoEdit();
            columnMessage.OptionsColumn.AllowEdit = true;
            columnMessage.OptionsColumn.ReadOnly = true;
        }

        private void FillControls()
        {
           _binds.FillControls(_signProvider);
           _bindsRequest.FillControls(_signProviderRequest);
        }

        private void FillGridRequestLine()
        {
            // Lines are shown with the highest Id first.
            gridRequestLine.DataSource = _signProviderRequest.Lines.OrderByDescending(c=>c.Id);
            // Column widths are fitted after the data source is set so they size to the loaded
            // rows.
            viewRequestLine.BestFitColumns();
            gridRequestLine.RefreshDataSource();
        }

        private void SetSignProviderRequest(int id)
        {                      
            // Get may return null, for example for a provider with no request yet.
            _signProviderRequest = _signProviderRequestService.Get(id);
            // Falls back to an empty request so the bindings and grid always have an object and
            // lines to work on.
            _signProviderRequest ??= DBContractOne.CreateObject<SignProviderRequest>();
            _signProviderRequest.FillLines();
        }

        private void SetBinds()
        {
            // Dictionary.Add throws on a duplicate key, so this method may run only once per form;
            // the constructor calls it exactly once.
            _binds.Add(SignProvider.FieldsName.Name, txtName);
            _binds.Add(SignProvider.FieldsName.ProviderType, cboProviderType);
            _binds.Add(SignProvider.FieldsName.Enviroment, cboEnviroment);
            _binds.Add(SignProvider.FieldsName.ClientId, txtClientId);
            _binds.Add(SignProvider.FieldsName.UserId, txtUserId);
            _binds.Add(SignProvider.FieldsName.PrivateKeyRsa, memoPrivateKeyRsa);
            _binds.Add(SignProvider.FieldsName.EmailSubject, txtEmailSubject);

            _bindsRequest.Add(SignProviderRequest.FieldsName.SuccessfulRequestTotal, txtSuccessfulRequestTotal);
            _bindsRequest.Add(SignProviderRequest.FieldsName.FailedRequestTotal, txtFailedRequestTotal);
            _bindsRequest.Add(SignProviderRequest.FieldsName.ConsSuccessfulRequestTotal, txtConsSuccessfulRequestTotal);
            _bindsRequest.Add(SignProviderRequest.FieldsName.LastRequestDate, dtLastRequestDate);
        }

        private void SetControlsReadOnly(BoFormMode formMode, SignProvider signProvider)
        {
            // Provider fields are editable in Update, Add and Search modes and disabled in every
            // other mode.
            bool isEnable = (BoFormMode.Update == formMode ||
                             BoFormMode.Add == formMode ||
                             BoFormMode.Search == formMode);
            _binds.SetEnabled(isEnable);
            _bindsRequest.SetEnabled(false);

            // In Update mode the type-dependent tab and field visibility is applied here from the
            // stored type, because the combo change handler is not attached yet.
            if(BoFormMode.Update == formMode)
            {
                this.SetDisabledOrEnabledTab(signProvider.ProviderTypeEnum);
                this.SetInvisibleOrVisibleFields(signProvider.ProviderTypeEnum);                    
            }
        }

        private void SetUpdateFormMode()
        {
            // Lets the record recompute its state from the edit; the resulting Add, Modify or
            // other state picks the OK button mode and caption.
            _signProvider.SetModifyState();
            switch (_signProvider.StateRecord)
            {
                case eState.Add:
                    UpdateFormMode(cmdOk, BoFormMode.Add);
                    SetTextButtonTranslation(cmdOk, BoFormMode.Add);
                    break;
                case eState.Modify:
                    UpdateFormMode(cmdOk, BoFormMode.Update);
                    SetTextButtonTranslation(cmdOk, BoFormMode.Update);
                    break;
                default:
                    UpdateFormMode(cmdOk, BoFormMode.Ok);
                    SetTextButtonTranslation(cmdOk, BoFormMode.Ok);
                    break;
            }
        }

        private void Save()
        {
           // Control values are copied into the provider first, so the service saves what is on
           // screen; any exception reaches btnOk_Click and the form stays open.
           _binds.FillClass(_signProvider);
            _signProviderService.Save(_signProvider);
            UpdateFormMode(cmdOk, BoFormMode.Ok);
            SetTextButtonTranslation(cmdOk, BoFormMode.Ok);
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        private void RequestConsent()
        {
            string clientId = txtClientId.Text;
            // Environment None is rejected before the client id is checked.
            var enviroment = (SignProviderEnviromentEnum)cboEnviroment.Selected.Value.To<int>();
            
            if(SignProviderEnviromentEnum.None.Equals(enviroment))
                throw new Exception(LanguageExtension.i18n("Ambiente inválido."));
            if (!string.IsNullOrEmpty(clientId))                           
            {
                // Copies unsaved edits into the provider so consent is requested with the values
                // currently on screen.
                _binds.FillClass(_signProvider);
                // The returned content is opened as a URL in the browser.
                string content = _providerDocuSignRepository.RequestConsent(_signProvider, string.Empty);
                OpenBrownser(content);
                // Shown whether or not the browser opened, since OpenBrownser handles its own
                // failure.
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            else
                throw new Exception(LanguageExtension.i18n("ID de usuário não informado."));
        }

        private void SendRequestTest()
        {
            // Runs only when the provider's record state is NonAvailable; any other state, such as
            // the Add or Modify state reached after edits, throws before a transaction opens.
            if (!_signProvider.IsEqualStateRecord(eState.NonAvailable))
                throw new Exception(LanguageExtension.i18n("Necessário atualizar formulário antes de enviar solicitação"));

            // Running the test and reloading the request share one transaction; if either throws,
            // Complete is skipped and the using block ends the transaction uncommitted.
            using (var op = TransManager.GetTrans("default", true))
            {
                var signProviderRequest = _signProviderRequestService.ExecuteRequestTest(_signProvider);
                SetSignProviderRequest(signProviderRequest.Id);       
                op.Complete();
            }           
            // Controls and grid are refreshed only after the commit, from the reloaded request.
            _bindsRequest.FillControls(_signProviderRequest);
            FillGridRequestLine();
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        
        private void OpenBrownser(string url)
        {
            try
            {
                // On Windows, UseShellExecute is needed for the shell to open the URL with the
                // default handler; Linux and macOS hand it to xdg-open and open, and on other
                // platforms nothing is started.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    System.Diagnostics.Process.Start("xdg-open", url);
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                    System.Diagnostics.Process.Start("open", url);
            }
            catch (Exception)
            {
                // Any start failure shows the link in a dialog so the user can open it by hand.
                var msg = LanguageExtension.i18n("Não foi possível abrir o navegador. Necessário realizar consentimento pela plataforma do DocuSign ou acessando o link. {0}", url);
                var informationDlg = new InformationScreenForm(msg);
                informationDlg.Show();
            }
        }

        private void btnRequestConsent_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the cursor even when RequestConsent throws.
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                this.RequestConsent();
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

        private void btnSendRequest_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                this.SendRequestTest();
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

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // When the form is not in Add or Update mode there is nothing to save, so OK
                // behaves like Cancel.
                if (!this.IsFormAddOrUpdate())
                {
                    cmdCancel_Click(sender, e);
                    return;
                }

                if (!this.UserConfirm(LanguageExtension.i18n("Deseja salvar as alterações?")))
                    return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                this.Save();
                // Reached only after Save succeeds, so the caller sees OK only for a saved record.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                // Resets the cursor whether Save succeeded, failed or was declined.
                this.ResetCursor();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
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

        public void SetAllText()
        {
            // Translates the form caption and each listed control; controls not listed here keep
            // their designer text.
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(lbSuccessfulRequestTotal);
            LanguageExtensionUI.SetText(lbFailedRequestTotal);
            LanguageExtensionUI.SetText(lbLastRequestDate);
            LanguageExtensionUI.SetText(lbConsSuccessfulRequestTotal);
            LanguageExtensionUI.SetText(btnSendRequest);
            LanguageExtensionUI.SetText(tabPageGoLive);
            LanguageExtensionUI.SetText(lbProviderType);
            LanguageExtensionUI.SetText(lbClientId);
            LanguageExtensionUI.SetText(lbUserId);
            LanguageExtensionUI.SetText(lbPrivateKeyRsa);
            LanguageExtensionUI.SetText(lbName);
            LanguageExtensionUI.SetText(lbEmailSubject);
            LanguageExtensionUI.SetText(lbEnviroment);
            LanguageExtensionUI.SetText(tabPageProviderConf);
            LanguageExtensionUI.SetText(btnRequestConsent);
            LanguageExtensionUI.SetText(cmdCancel);
            LanguageExtensionUI.SetText(cmdOk);
        }

        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            // Modes other than Ok, Add and Update leave the button text unchanged.
            switch (pBoFormMode)
            {
                case BoFormMode.Ok:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.Add:
                    pButton.Text = LanguageExtension.i18n("&Inserir");
                    break;
                case BoFormMode.Update:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls; every control field is null until this runs, so it
        /// must stay the constructor's first call.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.btnRequestConsent = new Obberel.UI.Button();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.tabPageProviderConf = new DevExpress.XtraTab.XtraTabPage();
            this.lbEnviroment = new Obberel.UI.StaticText();
            this.cboEnviroment = new Obberel.UI.ComboBox();
            this.lbEmailSubject = new Obberel.UI.StaticText();
            this.txtEmailSubject = new Obberel.UI.EditText();
            this.txtName = new Obberel.UI.EditText();
            this.lbName = new Obberel.UI.StaticText();
            this.lbPrivateKeyRsa = new Obberel.UI.StaticText();
            this.memoPrivateKeyRsa = new Obberel.UI.EditMemo();
            this.txtUserId = new Obberel.UI.EditText();
            this.lbUserId = new Obberel.UI.StaticText();
            this.txtClientId = new Obberel.UI.EditText();
            this.lbClientId = new Obberel.UI.StaticText();
            this.lbProviderType = new Obberel.UI.StaticText();
            this.cboProviderType = new Obberel.UI.ComboBox();
            this.tabPageGoLive = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.pictureInfo = new Obberel.UI.PictureBox();
            this.btnSendRequest = new Obberel.UI.Button();
            this.dtLastRequestDate = new Obberel.UI.EditDateTime();
            this.txtConsSuccessfulRequestTotal = new Obberel.UI.EditText();
            this.txtFailedRequestTotal = new Obberel.UI.EditText();
            this.txtSuccessfulRequestTotal = new Obberel.UI.EditText();
            this.lbConsSuccessfulRequestTotal = new Obberel.UI.StaticText();
            this.lbLastRequestDate = new Obberel.UI.StaticText();
            this.lbFailedRequestTotal = new Obberel.UI.StaticText();
            this.lbSuccessfulRequestTotal = new Obberel.UI.StaticText();
            this.gridRequestLine = new Obberel.UI.DataGrid();
            this.viewRequestLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageProviderConf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEnviroment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoPrivateKeyRsa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboProviderType.Properties)).BeginInit();
            this.tabPageGoLive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtLastRequestDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtLastRequestDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsSuccessfulRequestTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFailedRequestTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuccessfulRequestTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRequestLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRequestLine)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8, 388);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 6;
            this.cmdOk.Text = "&OK";
            this.cmdOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(89, 388);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "&Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // btnRequestConsent
            // 
            this.btnRequestConsent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRequestConsent.Location = new System.Drawing.Point(403, 388);
            this.btnRequestConsent.Name = "btnRequestConsent";
            this.btnRequestConsent.Size = new System.Drawing.Size(155, 23);
            this.btnRequestConsent.TabIndex = 24;
            this.btnRequestConsent.Text = "Solicitar Consentimento";
            this.btnRequestConsent.Click += new System.EventHandler(this.btnRequestConsent_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(6, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageProviderConf;
            this.tabControl1.Size = new System.Drawing.Size(554, 372);
            this.tabControl1.TabIndex = 25;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageProviderConf,
            this.tabPageGoLive});
            // 
            // tabPageProviderConf
            // 
            this.tabPageProviderConf.Controls.Add(this.lbEnviroment);
            this.tabPageProviderConf.Controls.Add(this.cboEnviroment);
            this.tabPageProviderConf.Controls.Add(this.lbEmailSubject);
            this.tabPageProviderConf.Controls.Add(this.txtEmailSubject);
            this.tabPageProviderConf.Controls.Add(this.txtName);
            this.tabPageProviderConf.Controls.Add(this.lbName);
            this.tabPageProviderConf.Controls.Add(this.lbPrivateKeyRsa);
            this.tabPageProviderConf.Controls.Add(this.memoPrivateKeyRsa);
            this.tabPageProviderConf.Controls.Add(this.txtUserId);
            this.tabPageProviderConf.Controls.Add(this.lbUserId);
            this.tabPageProviderConf.Controls.Add(this.txtClientId);
            this.tabPageProviderConf.Controls.Add(this.lbClientId);
            this.tabPageProviderConf.Controls.Add(this.lbProviderType);
            this.tabPageProviderConf.Controls.Add(this.cboProviderType);
            this.tabPageProviderConf.Name = "tabPageProviderConf";
            this.tabPageProviderConf.Size = new System.Drawing.Size(547, 345);
            this.tabPageProviderConf.Text = "Preferências";
            // 
            // lbEnviroment
            // 
            this.lbEnviroment.LinkedTo = this.cboEnviroment;
            this.lbEnviroment.Location = new System.Drawing.Point(8, 28);
            this.lbEnviroment.Name = "lbEnviroment";
            this.lbEnviroment.Size = new System.Drawing.Size(127, 17);
            this.lbEnviroment.TabIndex = 37;
            this.lbEnviroment.Text = "Ambiente";
            // 
            // cboEnviroment
            // 
            this.cboEnviroment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEnviroment.DataSourceInformation = null;
            this.cboEnviroment.Location = new System.Drawing.Point(135, 28);
            this.cboEnviroment.Name = "cboEnviroment";
            this.cboEnviroment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboEnviroment.Properties.Appearance.Options.UseFont = true;
            this.cboEnviroment.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboEnviroment.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboEnviroment.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboEnviroment.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboEnviroment.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboEnviroment.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboEnviroment.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboEnviroment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboEnviroment.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboEnviroment.Properties.AutoHeight = false;
            this.cboEnviroment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboEnviroment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboEnviroment.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cboEnviroment.Size = new System.Drawing.Size(289, 17);
            this.cboEnviroment.TabIndex = 36;
            this.cboEnviroment.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // lbEmailSubject
            // 
            this.lbEmailSubject.LinkedTo = this.txtEmailSubject;
            this.lbEmailSubject.Location = new System.Drawing.Point(8, 64);
            this.lbEmailSubject.Name = "lbEmailSubject";
            this.lbEmailSubject.Size = new System.Drawing.Size(127, 17);
            this.lbEmailSubject.TabIndex = 35;
            this.lbEmailSubject.Text = "Assunto do E-mail";
            // 
            // txtEmailSubject
            // 
            this.txtEmailSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailSubject.DataSourceInformation = null;
            this.txtEmailSubject.Location = new System.Drawing.Point(135, 64);
            this.txtEmailSubject.Name = "txtEmailSubject";
            this.txtEmailSubject.Properties.AllowMouseWheel = false;
            this.txtEmailSubject.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtEmailSubject.Properties.Appearance.Options.UseFont = true;
            this.txtEmailSubject.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEmailSubject.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEmailSubject.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtEmailSubject.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtEmailSubject.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtEmailSubject.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtEmailSubject.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtEmailSubject.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtEmailSubject.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtEmailSubject.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEmailSubject.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtEmailSubject.Properties.AutoHeight = false;
            this.txtEmailSubject.Properties.DisplayFormat.FormatString = "f0";
            this.txtEmailSubject.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEmailSubject.Properties.EditFormat.FormatString = "f0";
            this.txtEmailSubject.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEmailSubject.Size = new System.Drawing.Size(404, 17);
            this.txtEmailSubject.TabIndex = 34;
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.DataSourceInformation = null;
            this.txtName.Location = new System.Drawing.Point(135, 46);
            this.txtName.Name = "txtName";
            this.txtName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtName.Properties.Appearance.Options.UseFont = true;
            this.txtName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtName.Properties.AutoHeight = false;
            this.txtName.Properties.DisplayFormat.FormatString = "f0";
            this.txtName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtName.Properties.EditFormat.FormatString = "f0";
            this.txtName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtName.Size = new System.Drawing.Size(404, 17);
            this.txtName.TabIndex = 25;
            // 
            // lbName
            // 
            this.lbName.LinkedTo = this.txtName;
            this.lbName.Location = new System.Drawing.Point(8, 46);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(127, 17);
            this.lbName.TabIndex = 33;
            this.lbName.Text = "Nome";
            // 
            // lbPrivateKeyRsa
            // 
            this.lbPrivateKeyRsa.LinkedTo = this.memoPrivateKeyRsa;
            this.lbPrivateKeyRsa.Location = new System.Drawing.Point(8, 118);
            this.lbPrivateKeyRsa.Name = "lbPrivateKeyRsa";
            this.lbPrivateKeyRsa.Size = new System.Drawing.Size(127, 218);
            this.lbPrivateKeyRsa.TabIndex = 32;
            this.lbPrivateKeyRsa.Text = "Chave Privada RSA";
            // 
            // memoPrivateKeyRsa
            // 
            this.memoPrivateKeyRsa.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoPrivateKeyRsa.DataSourceInformation = null;
            this.memoPrivateKeyRsa.Location = new System.Drawing.Point(135, 118);
            this.memoPrivateKeyRsa.Name = "memoPrivateKeyRsa";
            this.memoPrivateKeyRsa.Size = new System.Drawing.Size(404, 218);
            this.memoPrivateKeyRsa.TabIndex = 28;
            // 
            // txtUserId
            // 
            this.txtUserId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserId.DataSourceInformation = null;
            this.txtUserId.Location = new System.Drawing.Point(135, 82);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtUserId.Properties.Appearance.Options.UseFont = true;
            this.txtUserId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUserId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUserId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUserId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtUserId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtUserId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtUserId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtUserId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtUserId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUserId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtUserId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtUserId.Properties.AutoHeight = false;
            this.txtUserId.Properties.DisplayFormat.FormatString = "f0";
            this.txtUserId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUserId.Properties.EditFormat.FormatString = "f0";
            this.txtUserId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUserId.Size = new System.Drawing.Size(404, 17);
            this.txtUserId.TabIndex = 27;
            // 
            // lbUserId
            // 
            this.lbUserId.LinkedTo = this.txtUserId;
            this.lbUserId.Location = new System.Drawing.Point(8, 82);
            this.lbUserId.Name = "lbUserId";
            this.lbUserId.Size = new System.Drawing.Size(127, 17);
            this.lbUserId.TabIndex = 31;
            this.lbUserId.Text = "ID de Usuário";
            // 
            // txtClientId
            // 
            this.txtClientId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClientId.DataSourceInformation = null;
            this.txtClientId.Location = new System.Drawing.Point(135, 100);
            this.txtClientId.Name = "txtClientId";
            this.txtClientId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtClientId.Properties.Appearance.Options.UseFont = true;
            this.txtClientId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtClientId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClientId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClientId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtClientId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtClientId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtClientId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtClientId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtClientId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClientId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtClientId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtClientId.Properties.AutoHeight = false;
            this.txtClientId.Properties.DisplayFormat.FormatString = "f0";
            this.txtClientId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClientId.Properties.EditFormat.FormatString = "f0";
            this.txtClientId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClientId.Size = new System.Drawing.Size(404, 17);
            this.txtClientId.TabIndex = 26;
            // 
            // lbClientId
            // 
            this.lbClientId.LinkedTo = this.txtClientId;
            this.lbClientId.Location = new System.Drawing.Point(8, 100);
            this.lbClientId.Name = "lbClientId";
            this.lbClientId.Size = new System.Drawing.Size(127, 17);
            this.lbClientId.TabIndex = 30;
            this.lbClientId.Text = "Chave de Integração";
            // 
            // lbProviderType
            // 
            this.lbProviderType.LinkedTo = this.cboProviderType;
            this.lbProviderType.Location = new System.Drawing.Point(8, 10);
            this.lbProviderType.Name = "lbProviderType";
            this.lbProviderType.Size = new System.Drawing.Size(127, 17);
            this.lbProviderType.TabIndex = 29;
            this.lbProviderType.Text = "Provedor";
            // 
            // cboProviderType
            // 
            this.cboProviderType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProviderType.DataSourceInformation = null;
            this.cboProviderType.Location = new System.Drawing.Point(135, 10);
            this.cboProviderType.Name = "cboProviderType";
            this.cboProviderType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboProviderType.Properties.Appearance.Options.UseFont = true;
            this.cboProviderType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboProviderType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboProviderType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboProviderType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboProviderType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboProviderType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboProviderType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboProviderType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboProviderType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboProviderType.Properties.AutoHeight = false;
            this.cboProviderType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboProviderType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboProviderType.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cboProviderType.Size = new System.Drawing.Size(289, 17);
            this.cboProviderType.TabIndex = 24;
            this.cboProviderType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // tabPageGoLive
            // 
            this.tabPageGoLive.Controls.Add(this.spliContainer1);
            this.tabPageGoLive.Name = "tabPageGoLive";
            this.tabPageGoLive.Size = new System.Drawing.Size(547, 345);
            this.tabPageGoLive.Text = "Go-Live";
            // 
            // spliContainer1
            // 
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.groupBox1);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.gridRequestLine);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(547, 345);
            this.spliContainer1.SplitterPosition = 113;
            this.spliContainer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.pictureInfo);
            this.groupBox1.Controls.Add(this.btnSendRequest);
            this.groupBox1.Controls.Add(this.dtLastRequestDate);
            this.groupBox1.Controls.Add(this.txtConsSuccessfulRequestTotal);
            this.groupBox1.Controls.Add(this.txtFailedRequestTotal);
            this.groupBox1.Controls.Add(this.txtSuccessfulRequestTotal);
            this.groupBox1.Controls.Add(this.lbConsSuccessfulRequestTotal);
            this.groupBox1.Controls.Add(this.lbLastRequestDate);
            this.groupBox1.Controls.Add(this.lbFailedRequestTotal);
            this.groupBox1.Controls.Add(this.lbSuccessfulRequestTotal);
            this.groupBox1.Location = new System.Drawing.Point(4, -3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(539, 112);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // pictureInfo
            // 
            this.pictureInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureInfo.EditValue = Resources.Info_24x24;
            this.pictureInfo.Location = new System.Drawing.Point(373, 16);
            this.pictureInfo.Name = "pictureInfo";
            this.pictureInfo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureInfo.Properties.Appearance.Options.UseBackColor = true;
            this.pictureInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureInfo.Size = new System.Drawing.Size(33, 30);
            this.pictureInfo.TabIndex = 19;
            // 
            // btnSendRequest
            // 
            this.btnSendRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendRequest.Location = new System.Drawing.Point(408, 20);
            this.btnSendRequest.Name = "btnSendRequest";
            this.btnSendRequest.Size = new System.Drawing.Size(125, 23);
            this.btnSendRequest.TabIndex = 18;
            this.btnSendRequest.Text = "Enviar Solicitação";
            this.btnSendRequest.Click += new System.EventHandler(this.btnSendRequest_Click);
            // 
            // dtLastRequestDate
            // 
            this.dtLastRequestDate.DataSourceInformation = null;
            this.dtLastRequestDate.EditValue = null;
            this.dtLastRequestDate.Location = new System.Drawing.Point(224, 74);
            this.dtLastRequestDate.Name = "dtLastRequestDate";
            this.dtLastRequestDate.Properties.Appearance.Options.UseTextOptions = true;
            this.dtLastRequestDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtLastRequestDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtLastRequestDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtLastRequestDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtLastRequestDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtLastRequestDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtLastRequestDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtLastRequestDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtLastRequestDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtLastRequestDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtLastRequestDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.dtLastRequestDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.dtLastRequestDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.dtLastRequestDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.dtLastRequestDate.Size = new System.Drawing.Size(124, 20);
            this.dtLastRequestDate.TabIndex = 17;
            // 
            // txtConsSuccessfulRequestTotal
            // 
            this.txtConsSuccessfulRequestTotal.DataSourceInformation = null;
            this.txtConsSuccessfulRequestTotal.Location = new System.Drawing.Point(224, 56);
            this.txtConsSuccessfulRequestTotal.Name = "txtConsSuccessfulRequestTotal";
            this.txtConsSuccessfulRequestTotal.Properties.AllowMouseWheel = false;
            this.txtConsSuccessfulRequestTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtConsSuccessfulRequestTotal.Properties.Appearance.Options.UseFont = true;
            this.txtConsSuccessfulRequestTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtConsSuccessfulRequestTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtConsSuccessfulRequestTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtConsSuccessfulRequestTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtConsSuccessfulRequestTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtConsSuccessfulRequestTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtConsSuccessfulRequestTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtConsSuccessfulRequestTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtConsSuccessfulRequestTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtConsSuccessfulRequestTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtConsSuccessfulRequestTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtConsSuccessfulRequestTotal.Properties.AutoHeight = false;
            this.txtConsSuccessfulRequestTotal.Properties.DisplayFormat.FormatString = "f0";
            this.txtConsSuccessfulRequestTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtConsSuccessfulRequestTotal.Properties.EditFormat.FormatString = "f0";
            this.txtConsSuccessfulRequestTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtConsSuccessfulRequestTotal.Size = new System.Drawing.Size(124, 17);
            this.txtConsSuccessfulRequestTotal.TabIndex = 16;
            // 
            // txtFailedRequestTotal
            // 
            this.txtFailedRequestTotal.DataSourceInformation = null;
            this.txtFailedRequestTotal.Location = new System.Drawing.Point(224, 38);
            this.txtFailedRequestTotal.Name = "txtFailedRequestTotal";
            this.txtFailedRequestTotal.Properties.AllowMouseWheel = false;
            this.txtFailedRequestTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFailedRequestTotal.Properties.Appearance.Options.UseFont = true;
            this.txtFailedRequestTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFailedRequestTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFailedRequestTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFailedRequestTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFailedRequestTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFailedRequestTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtFailedRequestTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFailedRequestTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFailedRequestTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFailedRequestTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFailedRequestTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFailedRequestTotal.Properties.AutoHeight = false;
            this.txtFailedRequestTotal.Properties.DisplayFormat.FormatString = "f0";
            this.txtFailedRequestTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFailedRequestTotal.Properties.EditFormat.FormatString = "f0";
            this.txtFailedRequestTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFailedRequestTotal.Size = new System.Drawing.Size(124, 17);
            this.txtFailedRequestTotal.TabIndex = 14;
            // 
            // txtSuccessfulRequestTotal
            // 
            this.txtSuccessfulRequestTotal.DataSourceInformation = null;
            this.txtSuccessfulRequestTotal.Location = new System.Drawing.Point(224, 20);
            this.txtSuccessfulRequestTotal.Name = "txtSuccessfulRequestTotal";
            this.txtSuccessfulRequestTotal.Properties.AllowMouseWheel = false;
            this.txtSuccessfulRequestTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSuccessfulRequestTotal.Properties.Appearance.Options.UseFont = true;
            this.txtSuccessfulRequestTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSuccessfulRequestTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSuccessfulRequestTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSuccessfulRequestTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSuccessfulRequestTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSuccessfulRequestTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtSuccessfulRequestTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSuccessfulRequestTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSuccessfulRequestTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSuccessfulRequestTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSuccessfulRequestTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSuccessfulRequestTotal.Properties.AutoHeight = false;
            this.txtSuccessfulRequestTotal.Properties.DisplayFormat.FormatString = "f0";
            this.txtSuccessfulRequestTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSuccessfulRequestTotal.Properties.EditFormat.FormatString = "f0";
            this.txtSuccessfulRequestTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSuccessfulRequestTotal.Size = new System.Drawing.Size(124, 17);
            this.txtSuccessfulRequestTotal.TabIndex = 13;
            // 
            // lbConsSuccessfulRequestTotal
            // 
            this.lbConsSuccessfulRequestTotal.LinkedTo = this.txtConsSuccessfulRequestTotal;
            this.lbConsSuccessfulRequestTotal.Location = new System.Drawing.Point(12, 56);
            this.lbConsSuccessfulRequestTotal.Name = "lbConsSuccessfulRequestTotal";
            this.lbConsSuccessfulRequestTotal.Size = new System.Drawing.Size(212, 17);
            this.lbConsSuccessfulRequestTotal.TabIndex = 12;
            this.lbConsSuccessfulRequestTotal.Text = "Chamadas bem-sucedidas consecutivas";
            // 
            // lbLastRequestDate
            // 
            this.lbLastRequestDate.LinkedTo = this.dtLastRequestDate;
            this.lbLastRequestDate.Location = new System.Drawing.Point(12, 74);
            this.lbLastRequestDate.Name = "lbLastRequestDate";
            this.lbLastRequestDate.Size = new System.Drawing.Size(212, 20);
            this.lbLastRequestDate.TabIndex = 11;
            this.lbLastRequestDate.Text = "Data/Hora da última solicitação";
            // 
            // lbFailedRequestTotal
            // 
            this.lbFailedRequestTotal.LinkedTo = this.txtFailedRequestTotal;
            this.lbFailedRequestTotal.Location = new System.Drawing.Point(12, 38);
            this.lbFailedRequestTotal.Name = "lbFailedRequestTotal";
            this.lbFailedRequestTotal.Size = new System.Drawing.Size(212, 17);
            this.lbFailedRequestTotal.TabIndex = 10;
            this.lbFailedRequestTotal.Text = "Solicitações com falha";
            // 
            // lbSuccessfulRequestTotal
            // 
            this.lbSuccessfulRequestTotal.LinkedTo = this.txtSuccessfulRequestTotal;
            this.lbSuccessfulRequestTotal.Location = new System.Drawing.Point(12, 20);
            this.lbSuccessfulRequestTotal.Name = "lbSuccessfulRequestTotal";
            this.lbSuccessfulRequestTotal.Size = new System.Drawing.Size(212, 17);
            this.lbSuccessfulRequestTotal.TabIndex = 9;
            this.lbSuccessfulRequestTotal.Text = "Solicitações bem-sucedidas";
            // 
            // gridRequestLine
            // 
            this.gridRequestLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRequestLine.DontSavePosition = false;
            this.gridRequestLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridRequestLine.Location = new System.Drawing.Point(0, 0);
            this.gridRequestLine.MainView = this.viewRequestLine;
            this.gridRequestLine.Name = "gridRequestLine";
            this.gridRequestLine.Size = new System.Drawing.Size(547, 226);
            this.gridRequestLine.TabIndex = 0;
            this.gridRequestLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewRequestLine});
            // 
            // viewRequestLine
            // 
            this.viewRequestLine.GridControl = this.gridRequestLine;
            this.viewRequestLine.Name = "viewRequestLine";
            this.viewRequestLine.OptionsView.ShowDetailButtons = false;
            this.viewRequestLine.OptionsView.ShowGroupPanel = false;
            // 
            // SignProviderForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 420);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnRequestConsent);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "SignProviderForm";
            this.Text = "Provedor de Assinatura";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageProviderConf.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboEnviroment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoPrivateKeyRsa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboProviderType.Properties)).EndInit();
            this.tabPageGoLive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtLastRequestDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtLastRequestDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsSuccessfulRequestTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFailedRequestTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuccessfulRequestTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRequestLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRequestLine)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
