/*
 * Shows a dialog for adding or editing one CompanySource record, which holds the SAP connection
 * credentials, database, server type, business place, shop token and XML folder. The constructor
 * that is called picks the mode. One creates a new record in Add state and hands it to
 * SetDataSourceInformation. The other takes the caller's record, marks it ReadOnly, decrypts its
 * password and passes it to FillControls. The _binds map pairs field names with controls, and
 * FillClass copies control values back into _company before saving or testing. On OK the form does
 * one of three things. It adds the single record after a duplicate-code check, adds the branch
 * records collected from BranchesForm through the service, or updates the existing record. It then
 * moves to view mode, so the next click closes with OK.
 */
using System;
using System.Collections.Generic;
using ContractOne.UI.ExtentionsUI;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Security;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.UI.Helpers;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.UI;
using Obberel.UI.Helpers;
using SAPbobsCOM;
using Trad = ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings
{
    public class CompanysForm : Form, IFormLanguage
    {
        /// <summary>
        /// The record being edited. Binding, validation, saving and the connection test all read
        /// from or write to this object.
        /// </summary>
        private CompanySource _company;
        /// <summary>
        /// The caller's list of records. It is used for the duplicate-code check and passed to
        /// AddList, and SetIsCccForCompany overwrites IsCcc on each item.
        /// </summary>
        private List<CompanySource> _companySourceList;
        /// <summary>
        /// Branch records returned by BranchesForm. Only the add constructor creates this list, and
        /// AddSapBranches_Click replaces it with the dialog's list.
        /// </summary>
        private List<CompanySource> _companySourceBranchesList;
        private ICompanySourceService _companySourceService;
        private Obberel.UI.Button btnOk;
        private Obberel.UI.Button btnCancel;
        private Obberel.UI.EditTextButton txtBusinessPlaceName;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.EditText txtBusinessPlaceId;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.EditText txtPassword;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditText txtUser;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditText txtCompanyName;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText txtCode;
        private Obberel.UI.ComboBox comboBoxServerType;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.Button btnConTest;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.EditTextButton txtCompanyDbName;
        private Obberel.UI.EditText txtCompanyDbId;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageCompSource;
        private DevExpress.XtraTab.XtraTabPage tabPageControlShop;
        private Obberel.UI.StaticText staticText9;
        private Obberel.UI.EditText txtShopToken;
        private Obberel.UI.StaticText staticText8;
        private Obberel.UI.EditTextButton txtLogPath;
        private Obberel.UI.Button AddSapBranches;
        /// <summary>
        /// Keyed by CompanySource field names. SetBinds fills it, so it must run before any
        /// FillClass, FillControls or SetDataSourceInformation call.
        /// </summary>
        private Dictionary<string, System.Windows.Forms.Control> _binds = new Dictionary<string, System.Windows.Forms.Control>();
        /// <summary>
        /// Set to true only after a branch import succeeds, and never reset. While true,
        /// btnOk_Click saves the branch list instead of _company.
        /// </summary>
        private bool _isAddSapBranches = false;
        private System.ComponentModel.IContainer components = null;

        public CompanysForm(List<CompanySource> listCompanySource)
        {
            InitializeComponent();
            SetAllText();

            // _company must exist before SetIsCccForCompany and SetBinds, which both read it. The
            // Add state makes SetBinds skip change tracking and makes FormatCompanyDb restrict its
            // query.
            _company = DBContractOne.CreateObject<CompanySource>();
            _company.StateRecord = Obberel.DI.eState.Add;
            _companySourceList = listCompanySource;
            _companySourceBranchesList = new List<CompanySource>();
            _companySourceService = AppContractOneKernel.Resolve<ICompanySourceService>(this);
            SetIsCccForCompany();
            FormatBusiness();
            FormatCompanyDb();
            SetBinds();
            _binds.SetDataSourceInformation(_company);
            // A new record starts in add mode, so the OK button reads "&Inserir".
            UpdateFormMode(btnOk, BoFormMode.fm_ADD_MODE);
            SetTextButtonTranslation(btnOk, BoFormMode.fm_ADD_MODE);
            SetBusinessPlaceReadOnly();
            SetEvents();
        }

        public CompanysForm(
            CompanySource company, 
            List<CompanySource> listCompanySource)
        {
            InitializeComponent();
            SetAllText();
            // The code is the record's key and is not editable, because the duplicate check in
            // btnOk_Click runs only for new records.
            txtCode.Enabled = false;
            // ReadOnly is set before SetBinds so that the change handler gets attached, and before
            // FormatCompanyDb so that its filter check sees this state.
            company.StateRecord = Obberel.DI.eState.ReadOnly;
            _company = company;
            // Must follow the assignment above, because DecryptPassword writes into _company. Here
            // that is the caller's own object, which therefore ends up holding the plaintext
            // password.
            DecryptPassword(company);
            _companySourceList = listCompanySource;
            _companySourceService = AppContractOneKernel.Resolve<ICompanySourceService>(this);
            SetIsCccForCompany();
            FormatBusiness();
            FormatCompanyDb();
            SetBinds();
            _binds.FillControls(_company);
            // Starts in OK mode ("&Atualizar"). Later edits restore this mode through
            // SetUpdateFormMode.
            UpdateFormMode(btnOk, BoFormMode.fm_OK_MODE);
            SetTextButtonTranslation(btnOk, BoFormMode.fm_OK_MODE);
            SetBusinessPlaceReadOnly();
            // The XML folder picker is wired here for existing records and in the add constructor
            // for new ones.
            SetEvents();
        }

        /// <summary>
        /// txtLogPath's click is the only handler not attached in InitializeComponent.
        /// </summary>
        private void SetEvents()
        {
            txtLogPath.Click += TxtLogPath_Click;
        }

        private void DecryptPassword(CompanySource company)
        {
            _company.Password = CryptoHelper.DecryptString(company.Password);
        }

        /// <summary>
        /// Errors from the folder dialog are shown to the user instead of escaping the event
        /// handler.
        /// </summary>
        private void TxtLogPath_Click(object sender, EventArgs e)
        {
            try
            {
                SetLogPath();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
                     
        /// <summary>
        /// Overwrites IsCcc on the current record and on every record in the caller's list with the
        /// hosted-environment flag.
        /// </summary>
        private void SetIsCccForCompany()
        {
            _company.IsCcc = Obberel.UI.Application.GetInstance().GetParam().IsHostedEnvironment;
            bool isHostedEnvironment = Obberel.UI.Application.GetInstance().GetParam().IsHostedEnvironment;
            foreach (var item in _companySourceList)
            {
                item.IsCcc = isHostedEnvironment;
            }
        }

        private void SetBinds()
        {
            _binds.Add(CompanySource.FieldsName.Id, txtCode);
            _binds.Add(CompanySource.FieldsName.CompanyName, txtCompanyName);
            _binds.Add(CompanySource.FieldsName.BusinessPlaceId, txtBusinessPlaceId);
            _binds.Add(CompanySource.FieldsName.BusinessPlaceName, txtBusinessPlaceName);
            _binds.Add(CompanySource.FieldsName.CompanyDb, txtCompanyDbId);
            _binds.Add(CompanySource.FieldsName.UserName, txtUser);
            _binds.Add(CompanySource.FieldsName.Password, txtPassword);
            _binds.Add(CompanySource.FieldsName.ServerType, comboBoxServerType);
            _binds.Add(CompanySource.FieldsName.ShopToken, txtShopToken);
            _binds.Add(CompanySource.FieldsName.LogPath, txtLogPath);

            // New records get no change handler. For existing records, any edit after a save (view
            // mode) turns the button back to update mode.
            if (_company.StateRecord == Obberel.DI.eState.Add) return;
            _binds.OnChangeValue((s, e) => SetUpdateFormMode());
        }

        private void SetUpdateFormMode()
        {
            UpdateFormMode(btnOk, BoFormMode.fm_OK_MODE);
            SetTextButtonTranslation(btnOk, BoFormMode.fm_OK_MODE);
        }

        /// <summary>
        /// Sets up a choose-from-list on the business place id/name pair. It queries BusinessPlace
        /// rows of the current company database and shows the BPLId and BPLName columns.
        /// </summary>
        private void FormatBusiness()
        {
            var companyDb = Program.GetCompanyDb();
            BusinessPlace business = new BusinessPlace(companyDb);
            var queryBusiness = new Obberel.DI.TableQuery(business, false);
            var chooseFromListId = new ChooseFromListHelper(txtBusinessPlaceId, txtBusinessPlaceName,
                queryBusiness, BusinessPlace.FieldsName.BPLId, BusinessPlace.FieldsName.BPLName, Trad.i18n("Filiais"));
            chooseFromListId.VisbleColumns.Add(BusinessPlace.FieldsName.BPLId);
            chooseFromListId.VisbleColumns.Add(BusinessPlace.FieldsName.BPLName);
        }

        private void FormatCompanyDb()
        {
            var companyDb = Program.GetCompanyDb();
            var company = new Obberel.DI.B1.CompanyDb();
            var queryCompanyDb = new Obberel.DI.TableQuery(company, false);
            // For a new record, or one whose DBName equals the current company database, the
            // picker lists only that database. Any other record gets an unfiltered list.
            if (Obberel.DI.eState.Add.Equals(_company.StateRecord) || _company.DBName.Equals(companyDb))
                queryCompanyDb.Where.Add(new Obberel.DI.QueryParam(company.Collumns[Obberel.DI.B1.CompanyDb.FieldsName.dbName], companyDb));
            var chooseFromListId = new ChooseFromListHelper(txtCompanyDbId, txtCompanyDbName,
               queryCompanyDb , Obberel.DI.B1.CompanyDb.FieldsName.dbName, Obberel.DI.B1.CompanyDb.FieldsName.cmpName, Trad.i18n("Banco de Dados Empresa"));

            // Each item is keyed by its BoDataServerTypes value. The description texts must match
            // the strings that GetServerType switches on.
            comboBoxServerType.ValidValues.Add((int)BoDataServerTypes.dst_MSSQL2008, "SQL SERVER 2008");
            comboBoxServerType.ValidValues.Add((int)BoDataServerTypes.dst_MSSQL2012, "SQL SERVER 2012");
            comboBoxServerType.ValidValues.Add((int)BoDataServerTypes.dst_MSSQL2014, "SQL SERVER 2014");
            comboBoxServerType.ValidValues.Add((int)BoDataServerTypes.dst_MSSQL2016, "SQL SERVER 2016");
            comboBoxServerType.ValidValues.Add((int)BoDataServerTypes.dst_MSSQL2017, "SQL SERVER 2017");
            comboBoxServerType.ValidValues.Add((int)BoDataServerTypes.dst_MSSQL2019, "SQL SERVER 2019");
            comboBoxServerType.ValidValues.Add((int)BoDataServerTypes.dst_HANADB, "HANA");

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // After a successful save the form is in view mode, so this click just closes the
                // dialog with OK.
                if (FormMode == BoFormMode.fm_VIEW_MODE)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                    return;
                }

                // Copies control values into _company first, so every check below sees what the
                // user entered.
                FillClass();

                // Without multi-branch the business place is forced to zero; for example, an id of
                // 3 is saved as 0.
                if (!Setting.IsMultiBranch() && _company.BusinessPlaceId != 0) _company.BusinessPlaceId = 0; 

                if (_company.StateRecord == Obberel.DI.eState.Add)
                {
                    if (!_isAddSapBranches)
                    {
                        // Validation and the duplicate check apply only to a single new record.
                        // The branch path below skips both.
                        _company.ValidateData();
                        // Compares Id against the caller's list. If Id 5 is already in that list,
                        // an error is shown and nothing is added.
                        var exists = _companySourceList.Exists(c => c.Id == _company.Id);
                        if (exists) throw new Exception(Trad.i18n("Já existe uma empresa com o código informado"));
                        _company.Add();
                    }
                    else
                    { 
                        // In branch mode _company itself is not saved, only the imported branch
                        // records.
                        _companySourceService.AddList(_companySourceBranchesList, _companySourceList);
                    }
                }
                else
                {
                    _company.Update();
                }

                // Reached only on success. After an exception the mode stays unchanged and only
                // the error is shown.
                UpdateFormMode(btnOk, BoFormMode.fm_VIEW_MODE);
                SetTextButtonTranslation(btnOk, BoFormMode.fm_VIEW_MODE);
                ShowSucessfullMessage(Trad.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FillClass()
        {
            _binds.FillClass(_company);    
        }

        private void AddSapBranches_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the code and name, then disables every input, so the form no longer edits
                // a single record.
                txtCode.Text = string.Empty;
                txtCompanyName.Text = string.Empty;

                EnabledFilds();

                BranchesForm branchesForm = new BranchesForm();
                branchesForm.ShowDialog(this);

                // Reads the dialog's public list after ShowDialog returns.
                _companySourceBranchesList = branchesForm._listCompanySource;
                // Copies the form's current database, credentials, server type, token and folder
                // onto each branch record.
                FillCompanySourceList();
                // If FillCompanySourceList throws, for example because no server type is chosen,
                // the error goes to the status bar and this flag stays false.
                _isAddSapBranches = true;
            }
            catch (Exception erro)
            {
                SetTextOnStatusBar(erro.Message,
                 Obberel.UI.BoMessageTime.bmt_Medium, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        private void FillCompanySourceList()
        {
            // Runs first so that EditValue.ToString() below never meets a null value.
            ValidateComboBoxServerType();
            foreach (var company in _companySourceBranchesList)
            {
                company.CompanyName = txtCompanyName.Text;
                company.CompanyDb = txtCompanyDbId.Text;
                company.UserName = txtUser.Text;
                company.Password = txtPassword.Text;
                // GetServerType maps the text back to a BoDataServerTypes integer.
                company.ServerType = GetServerType(comboBoxServerType.EditValue.ToString());
                company.ShopToken = txtShopToken.Text;
                company.LogPath = txtLogPath.Text;
            }
        }

        private void ValidateComboBoxServerType()
        {
            if (comboBoxServerType.EditValue == null) throw new Exception(Trad.i18n("É obrigatorio o preenchimento do Tipo servidor"));
        }

        /// <summary>
        /// Disables every input and the connection test button.
        /// </summary>
        private void EnabledFilds()
        {
            txtCode.Enabled =
            txtCompanyName.Enabled =
            txtBusinessPlaceId.Enabled =
            txtBusinessPlaceName.Enabled =
            txtCompanyDbId.Enabled =
            txtUser.Enabled =
            txtPassword.Enabled =
            comboBoxServerType.Enabled =
            txtShopToken.Enabled =
            txtLogPath.Enabled =
            txtBusinessPlaceId.Enabled =
            btnConTest.Enabled = false;
        }

        /// <summary>
        /// Maps a server type description back to its BoDataServerTypes integer. Unknown or empty
        /// text falls through to HANA; "SQL SERVER 2022", for instance, yields dst_HANADB.
        /// </summary>
        private int GetServerType(string serverType)
        {
            switch (serverType)
            {
                case "SQL SERVER 2008":
                    return (int)BoDataServerTypes.dst_MSSQL2008;
                case "SQL SERVER 2012":
                    return (int)BoDataServerTypes.dst_MSSQL2012;
                case "SQL SERVER 2014":
                    return (int)BoDataServerTypes.dst_MSSQL2014;
                case "SQL SERVER 2016":
                    return (int)BoDataServerTypes.dst_MSSQL2016;
                case "SQL SERVER 2017":
                    return (int)BoDataServerTypes.dst_MSSQL2017;
                case "SQL SERVER 2019":
                    return (int)BoDataServerTypes.dst_MSSQL2019;
                case "HANA":
                    return (int)BoDataServerTypes.dst_HANADB;
                default:
                    return (int)BoDataServerTypes.dst_HANADB;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try 
	         {	        
		        Close();
	         }
	         catch (Exception ex)
	         {		
                ShowMessageError(ex);
	         }
        }

        /// <summary>
        /// The business place is editable only with multi-branch enabled, which matches the zeroing
        /// in btnOk_Click.
        /// </summary>
        private void SetBusinessPlaceReadOnly()
        {
            txtBusinessPlaceId.Enabled = txtBusinessPlaceName.Enabled = Setting.IsMultiBranch();
        }

        /// <summary>
        /// The inner catch shows the error. The outer finally restores the default cursor whether
        /// or not the test succeeds.
        /// </summary>
        private void btnConTest_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
                    TestConnectionWithDi();
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
            }
            finally
            {
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
        }

        private void TestConnectionWithDi()
        {
            // Uses the unsaved control values, so _company already carries the user's edits even
            // if the dialog is later cancelled.
            FillClass();
            SboCompany.GetDiCompany(_company, true);
            // Shown only when GetDiCompany returns without throwing.
            SetTextOnStatusBar(Trad.i18n("Conexão realizada com sucesso!"),
            BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Success);
        }

        private void SetLogPath()
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
            
                fbd.Description = Trad.i18n("Selecione um caminho para salvar Xmls importados.");
                // A cancelled dialog leaves both the path and the record state unchanged.
                if (fbd.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

                string logPath = fbd.SelectedPath;
                txtLogPath.EditValue = logPath;
                // The path is set in code rather than typed, and the record is also marked as
                // modified.
                _company.SetModifyState();
            }
        }

        /// <summary>
        /// Applies translated captions to the form, tabs, labels and buttons. Both constructors
        /// call it before any record is loaded.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            staticText8.SetText();
            staticText9.SetText();
            tabPageCompSource.SetText();
            tabPageControlShop.SetText();
            btnConTest.SetText();
            staticText1.SetText();
            staticText3.SetText();
            staticText2.SetText();
            staticText4.SetText();
            staticText5.SetText();
            staticText7.SetText();
            staticText6.SetText();
            btnCancel.SetText();
            btnOk.SetText();
        }

        /// <summary>
        /// Modes other than add, OK and view leave the button text as it is.
        /// </summary>
        public void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_ADD_MODE:
                    pButton.Text = Trad.i18n("&Inserir");
                    break;
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = Trad.i18n("&Atualizar");
                    break;
                case BoFormMode.fm_VIEW_MODE:
                    pButton.Text = Trad.i18n("&OK");
                    break;
                default:
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two-tab layout and attaches the click handlers of btnOk, btnCancel,
        /// btnConTest and AddSapBranches.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new Obberel.UI.Button();
            this.btnCancel = new Obberel.UI.Button();
            this.staticText6 = new Obberel.UI.StaticText();
            this.txtCompanyDbId = new Obberel.UI.EditText();
            this.txtCompanyDbName = new Obberel.UI.EditTextButton();
            this.comboBoxServerType = new Obberel.UI.ComboBox();
            this.staticText7 = new Obberel.UI.StaticText();
            this.txtBusinessPlaceName = new Obberel.UI.EditTextButton();
            this.staticText5 = new Obberel.UI.StaticText();
            this.txtBusinessPlaceId = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtPassword = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.txtCompanyName = new Obberel.UI.EditText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtUser = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtCode = new Obberel.UI.EditText();
            this.btnConTest = new Obberel.UI.Button();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.tabPageCompSource = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageControlShop = new DevExpress.XtraTab.XtraTabPage();
            this.txtLogPath = new Obberel.UI.EditTextButton();
            this.staticText9 = new Obberel.UI.StaticText();
            this.txtShopToken = new Obberel.UI.EditText();
            this.staticText8 = new Obberel.UI.StaticText();
            this.AddSapBranches = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyDbId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyDbName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxServerType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBusinessPlaceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBusinessPlaceId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageCompSource.SuspendLayout();
            this.tabPageControlShop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopToken.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(12, 166);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(93, 166);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // staticText6
            // 
            this.staticText6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText6.LinkedTo = this.txtCompanyDbId;
            this.staticText6.Location = new System.Drawing.Point(7, 26);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(106, 17);
            this.staticText6.TabIndex = 29;
            this.staticText6.Text = "Banco de Dados";
            // 
            // txtCompanyDbId
            // 
            this.txtCompanyDbId.DataSourceInformation = null;
            this.txtCompanyDbId.Location = new System.Drawing.Point(113, 26);
            this.txtCompanyDbId.Name = "txtCompanyDbId";
            this.txtCompanyDbId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyDbId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyDbId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyDbId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyDbId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyDbId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyDbId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyDbId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyDbId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyDbId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyDbId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyDbId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyDbId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyDbId.Properties.AutoHeight = false;
            this.txtCompanyDbId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyDbId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyDbId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyDbId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyDbId.Size = new System.Drawing.Size(66, 17);
            this.txtCompanyDbId.TabIndex = 27;
            // 
            // txtCompanyDbName
            // 
            this.txtCompanyDbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompanyDbName.DataSourceInformation = null;
            this.txtCompanyDbName.Location = new System.Drawing.Point(180, 26);
            this.txtCompanyDbName.Name = "txtCompanyDbName";
            this.txtCompanyDbName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyDbName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyDbName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyDbName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyDbName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyDbName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyDbName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyDbName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyDbName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyDbName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyDbName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyDbName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyDbName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyDbName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyDbName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyDbName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyDbName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyDbName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyDbName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyDbName.Properties.AutoHeight = false;
            this.txtCompanyDbName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyDbName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyDbName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyDbName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyDbName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyDbName.Size = new System.Drawing.Size(252, 17);
            this.txtCompanyDbName.TabIndex = 28;
            // 
            // comboBoxServerType
            // 
            this.comboBoxServerType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxServerType.DataSourceInformation = null;
            this.comboBoxServerType.Location = new System.Drawing.Point(291, 8);
            this.comboBoxServerType.Name = "comboBoxServerType";
            this.comboBoxServerType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboBoxServerType.Properties.Appearance.Options.UseFont = true;
            this.comboBoxServerType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.comboBoxServerType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBoxServerType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxServerType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.comboBoxServerType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBoxServerType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBoxServerType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.comboBoxServerType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboBoxServerType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.comboBoxServerType.Properties.AutoHeight = false;
            this.comboBoxServerType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxServerType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxServerType.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.comboBoxServerType.Size = new System.Drawing.Size(141, 17);
            this.comboBoxServerType.TabIndex = 2;
            this.comboBoxServerType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText7
            // 
            this.staticText7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText7.LinkedTo = this.comboBoxServerType;
            this.staticText7.Location = new System.Drawing.Point(209, 8);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(82, 17);
            this.staticText7.TabIndex = 26;
            this.staticText7.Text = "Tipo servidor";
            // 
            // txtBusinessPlaceName
            // 
            this.txtBusinessPlaceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBusinessPlaceName.DataSourceInformation = null;
            this.txtBusinessPlaceName.Location = new System.Drawing.Point(180, 62);
            this.txtBusinessPlaceName.Name = "txtBusinessPlaceName";
            this.txtBusinessPlaceName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBusinessPlaceName.Properties.Appearance.Options.UseFont = true;
            this.txtBusinessPlaceName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBusinessPlaceName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBusinessPlaceName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBusinessPlaceName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBusinessPlaceName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBusinessPlaceName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBusinessPlaceName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBusinessPlaceName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtBusinessPlaceName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBusinessPlaceName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBusinessPlaceName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBusinessPlaceName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBusinessPlaceName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBusinessPlaceName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBusinessPlaceName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBusinessPlaceName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBusinessPlaceName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBusinessPlaceName.Properties.AutoHeight = false;
            this.txtBusinessPlaceName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBusinessPlaceName.Properties.DisplayFormat.FormatString = "f0";
            this.txtBusinessPlaceName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBusinessPlaceName.Properties.EditFormat.FormatString = "f0";
            this.txtBusinessPlaceName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBusinessPlaceName.Size = new System.Drawing.Size(252, 17);
            this.txtBusinessPlaceName.TabIndex = 5;
            // 
            // staticText5
            // 
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText5.LinkedTo = this.txtBusinessPlaceId;
            this.staticText5.Location = new System.Drawing.Point(7, 62);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(106, 17);
            this.staticText5.TabIndex = 23;
            this.staticText5.Text = "Código da Filial";
            // 
            // txtBusinessPlaceId
            // 
            this.txtBusinessPlaceId.DataSourceInformation = null;
            this.txtBusinessPlaceId.Location = new System.Drawing.Point(113, 62);
            this.txtBusinessPlaceId.Name = "txtBusinessPlaceId";
            this.txtBusinessPlaceId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBusinessPlaceId.Properties.Appearance.Options.UseFont = true;
            this.txtBusinessPlaceId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBusinessPlaceId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBusinessPlaceId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBusinessPlaceId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBusinessPlaceId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBusinessPlaceId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtBusinessPlaceId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBusinessPlaceId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBusinessPlaceId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBusinessPlaceId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBusinessPlaceId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBusinessPlaceId.Properties.AutoHeight = false;
            this.txtBusinessPlaceId.Properties.DisplayFormat.FormatString = "f0";
            this.txtBusinessPlaceId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBusinessPlaceId.Properties.EditFormat.FormatString = "f0";
            this.txtBusinessPlaceId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBusinessPlaceId.Size = new System.Drawing.Size(66, 17);
            this.txtBusinessPlaceId.TabIndex = 4;
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText4.LinkedTo = this.txtPassword;
            this.staticText4.Location = new System.Drawing.Point(7, 98);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(106, 17);
            this.staticText4.TabIndex = 21;
            this.staticText4.Text = "Senha SAP";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.DataSourceInformation = null;
            this.txtPassword.Location = new System.Drawing.Point(113, 98);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPassword.Properties.Appearance.Options.UseFont = true;
            this.txtPassword.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPassword.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPassword.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPassword.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPassword.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPassword.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtPassword.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPassword.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPassword.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPassword.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPassword.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPassword.Properties.AutoHeight = false;
            this.txtPassword.Properties.DisplayFormat.FormatString = "f0";
            this.txtPassword.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPassword.Properties.EditFormat.FormatString = "f0";
            this.txtPassword.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(319, 17);
            this.txtPassword.TabIndex = 9;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.LinkedTo = this.txtCompanyName;
            this.staticText2.Location = new System.Drawing.Point(7, 44);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(106, 17);
            this.staticText2.TabIndex = 17;
            this.staticText2.Text = "Nome da Empresa";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(113, 44);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(319, 17);
            this.txtCompanyName.TabIndex = 3;
            // 
            // staticText3
            // 
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.LinkedTo = this.txtUser;
            this.staticText3.Location = new System.Drawing.Point(7, 80);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(106, 17);
            this.staticText3.TabIndex = 19;
            this.staticText3.Text = "Usuário SAP";
            // 
            // txtUser
            // 
            this.txtUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUser.DataSourceInformation = null;
            this.txtUser.Location = new System.Drawing.Point(113, 80);
            this.txtUser.Name = "txtUser";
            this.txtUser.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtUser.Properties.Appearance.Options.UseFont = true;
            this.txtUser.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUser.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUser.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtUser.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtUser.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtUser.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtUser.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtUser.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtUser.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtUser.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtUser.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtUser.Properties.AutoHeight = false;
            this.txtUser.Properties.DisplayFormat.FormatString = "f0";
            this.txtUser.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUser.Properties.EditFormat.FormatString = "f0";
            this.txtUser.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUser.Size = new System.Drawing.Size(319, 17);
            this.txtUser.TabIndex = 8;
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.LinkedTo = this.txtCode;
            this.staticText1.Location = new System.Drawing.Point(7, 8);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(106, 17);
            this.staticText1.TabIndex = 15;
            this.staticText1.Text = "Código";
            // 
            // txtCode
            // 
            this.txtCode.DataSourceInformation = null;
            this.txtCode.Location = new System.Drawing.Point(113, 8);
            this.txtCode.Name = "txtCode";
            this.txtCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCode.Properties.Appearance.Options.UseFont = true;
            this.txtCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCode.Properties.AutoHeight = false;
            this.txtCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCode.Properties.EditFormat.FormatString = "f0";
            this.txtCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCode.Size = new System.Drawing.Size(66, 17);
            this.txtCode.TabIndex = 1;
            // 
            // btnConTest
            // 
            this.btnConTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConTest.Location = new System.Drawing.Point(342, 166);
            this.btnConTest.Name = "btnConTest";
            this.btnConTest.Size = new System.Drawing.Size(125, 23);
            this.btnConTest.TabIndex = 10;
            this.btnConTest.Text = "Teste de conexão";
            this.btnConTest.Click += new System.EventHandler(this.btnConTest_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(12, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageCompSource;
            this.tabControl1.Size = new System.Drawing.Size(455, 154);
            this.tabControl1.TabIndex = 15;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageCompSource,
            this.tabPageControlShop});
            // 
            // tabPageCompSource
            // 
            this.tabPageCompSource.Controls.Add(this.staticText6);
            this.tabPageCompSource.Controls.Add(this.txtCompanyDbName);
            this.tabPageCompSource.Controls.Add(this.staticText1);
            this.tabPageCompSource.Controls.Add(this.txtCompanyDbId);
            this.tabPageCompSource.Controls.Add(this.txtCode);
            this.tabPageCompSource.Controls.Add(this.comboBoxServerType);
            this.tabPageCompSource.Controls.Add(this.txtUser);
            this.tabPageCompSource.Controls.Add(this.staticText7);
            this.tabPageCompSource.Controls.Add(this.txtPassword);
            this.tabPageCompSource.Controls.Add(this.txtBusinessPlaceName);
            this.tabPageCompSource.Controls.Add(this.txtCompanyName);
            this.tabPageCompSource.Controls.Add(this.staticText5);
            this.tabPageCompSource.Controls.Add(this.staticText3);
            this.tabPageCompSource.Controls.Add(this.txtBusinessPlaceId);
            this.tabPageCompSource.Controls.Add(this.staticText2);
            this.tabPageCompSource.Controls.Add(this.staticText4);
            this.tabPageCompSource.Name = "tabPageCompSource";
            this.tabPageCompSource.Size = new System.Drawing.Size(448, 127);
            this.tabPageCompSource.Text = "Cadastro de Empresa";
            // 
            // tabPageControlShop
            // 
            this.tabPageControlShop.Controls.Add(this.txtLogPath);
            this.tabPageControlShop.Controls.Add(this.staticText9);
            this.tabPageControlShop.Controls.Add(this.txtShopToken);
            this.tabPageControlShop.Controls.Add(this.staticText8);
            this.tabPageControlShop.Name = "tabPageControlShop";
            this.tabPageControlShop.Size = new System.Drawing.Size(453, 130);
            this.tabPageControlShop.Text = "ControlShop";
            // 
            // txtLogPath
            // 
            this.txtLogPath.DataSourceInformation = null;
            this.txtLogPath.Location = new System.Drawing.Point(114, 28);
            this.txtLogPath.Name = "txtLogPath";
            this.txtLogPath.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtLogPath.Properties.Appearance.Options.UseFont = true;
            this.txtLogPath.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLogPath.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtLogPath.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtLogPath.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtLogPath.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtLogPath.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtLogPath.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtLogPath.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtLogPath.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtLogPath.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtLogPath.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtLogPath.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtLogPath.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtLogPath.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtLogPath.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtLogPath.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtLogPath.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtLogPath.Properties.AutoHeight = false;
            this.txtLogPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtLogPath.Properties.DisplayFormat.FormatString = "f0";
            this.txtLogPath.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLogPath.Properties.EditFormat.FormatString = "f0";
            this.txtLogPath.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLogPath.Size = new System.Drawing.Size(324, 17);
            this.txtLogPath.TabIndex = 4;
            // 
            // staticText9
            // 
            this.staticText9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText9.LinkedTo = this.txtLogPath;
            this.staticText9.Location = new System.Drawing.Point(8, 28);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(106, 17);
            this.staticText9.TabIndex = 2;
            this.staticText9.Text = "Diretório Xml";
            // 
            // txtShopToken
            // 
            this.txtShopToken.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtShopToken.DataSourceInformation = null;
            this.txtShopToken.Location = new System.Drawing.Point(114, 10);
            this.txtShopToken.Name = "txtShopToken";
            this.txtShopToken.Properties.AllowMouseWheel = false;
            this.txtShopToken.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtShopToken.Properties.Appearance.Options.UseFont = true;
            this.txtShopToken.Properties.Appearance.Options.UseTextOptions = true;
            this.txtShopToken.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtShopToken.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtShopToken.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtShopToken.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtShopToken.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtShopToken.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtShopToken.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtShopToken.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtShopToken.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtShopToken.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtShopToken.Properties.AutoHeight = false;
            this.txtShopToken.Properties.DisplayFormat.FormatString = "f0";
            this.txtShopToken.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtShopToken.Properties.EditFormat.FormatString = "f0";
            this.txtShopToken.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtShopToken.Size = new System.Drawing.Size(324, 17);
            this.txtShopToken.TabIndex = 1;
            // 
            // staticText8
            // 
            this.staticText8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText8.LinkedTo = this.txtShopToken;
            this.staticText8.Location = new System.Drawing.Point(8, 10);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(106, 17);
            this.staticText8.TabIndex = 0;
            this.staticText8.Text = "Token do Shopping";
            // 
            // AddSapBranches
            // 
            this.AddSapBranches.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AddSapBranches.Location = new System.Drawing.Point(213, 166);
            this.AddSapBranches.Name = "AddSapBranches";
            this.AddSapBranches.Size = new System.Drawing.Size(123, 23);
            this.AddSapBranches.TabIndex = 16;
            this.AddSapBranches.Text = "Adicionar filiais SAP";
            this.AddSapBranches.Click += new System.EventHandler(this.AddSapBranches_Click);
            // 
            // CompanysForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 201);
            this.Controls.Add(this.AddSapBranches);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnConTest);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "CompanysForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Empresas";
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyDbId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyDbName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxServerType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBusinessPlaceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBusinessPlaceId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageCompSource.ResumeLayout(false);
            this.tabPageControlShop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLogPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopToken.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
