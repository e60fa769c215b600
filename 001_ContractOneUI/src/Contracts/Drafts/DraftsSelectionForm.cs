/*
 * Lets the user pick a stored draft of one document type, fill it with data from a contract or an
 * installment, and open it in an editor. The constructor fills the draft grid with every draft of
 * that type. For a contract, two more tabs list business-partner contacts and system users with an
 * email, as checkbox-selectable signers. Selecting a draft loads its archive, builds a
 * DocumentSnap from query tables or from a service-built snapshot, and shows the editor. For a
 * contract draft tied to a sign provider, the chosen signers go into SelectedsSigners and the
 * contract's ContactCodes; closing the editor then leads through a confirmation and a
 * contract-document picker to a transactional save that reads those signers back.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.DI.Settings.SignProviders.Repositories;
using ContractOne.DI.Sbo.UsersSbo;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System.Windows.Forms;
using ContractOne.UI.Extensions;
using UserSbo = ContractOne.Domain.Sbo.Users.UserSbo;
using SboUser = Obberel.DI.B1.Users.User;

namespace ContractOne.UI.Contracts.Drafts
{
    /// <summary>
    /// Implements IFormLanguage through SetAllText, which both constructors call right after the
    /// controls are created.
    /// </summary>
    public class DraftsSelectionForm : Obberel.UI.Form, IFormLanguage
    {
        #region Constantes

        private const int ZERO = 0;

        #endregion ////////////////////////////////////////////////////////////

        #region Serviços

        /// <summary>
        /// The services and repositories below are set once by InitializeServices and are used only
        /// after the constructor has called it.
        /// </summary>
        private IDraftContractService? _draftContractService;
        private IDraftInstallmentService? _draftInstallmentService;
        private IDraftDocumentService? _draftDocumentServ;
        private IDraftDocumentQueryService _draftDocumentQueryService;
        private IDraftContractSignService _draftContractSignService;
        private ISignProviderRepository _signProviderRepository;
        private IBusinessPartnerContactRepository _partnerContactRepository;
        private IUserSboService _userSboService;
        #endregion ////////////////////////////////////////////////////////////

        #region Propriedades

        /// <summary>
        /// Filter for the drafts loaded into the grid: FillGrid keeps only rows whose Type equals
        /// this value.
        /// </summary>
        private readonly DraftDocumentTypeEnum _type;
        private List<DraftDocument>? _drafts;
        /// <summary>
        /// Rebuilt on every click of the select button, so each opening of the editor works on a
        /// fresh snapshot and registers its own close handler.
        /// </summary>
        private DraftDocuments.Documents.DocumentSnap _document;
        /// <summary>
        /// Written by SetSginers, which replaces its contents, and read by Form_FormClosed when the
        /// edited draft is saved to the contract.
        /// </summary>
        private List<SignProviderSigner> SelectedsSigners { get; set; }
        private bool IsLinkedToSignProvider { get; set; }

        private Contract _contract;
        private Installment _installment;
        private Obberel.UI.Button buttonOK;
        private Obberel.UI.Button buttonSelect;
        private Obberel.UI.DataGrid dataGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageDraft;
        private Obberel.UI.DataGrid gridSigner;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSigner;
        private DevExpress.XtraTab.XtraTabPage tabRespUser;
        private Obberel.UI.DataGrid gridUserSigner;
        private DevExpress.XtraGrid.Views.Grid.GridView viewUserSigner;
        private Obberel.UI.EditText editTextSearch;
        private Obberel.UI.StaticText staticText1;
        private DevExpress.XtraTab.XtraTabPage tabPageSigner;
        private System.ComponentModel.IContainer? components = null;

        #endregion ////////////////////////////////////////////////////////////

        #region Construtor

        /// <summary>
        /// Installment variant: the signer grids are neither formatted nor filled, and the signer
        /// tab is hidden. InitializeComponent must run first, because SetAllText and the grid setup
        /// touch the controls it creates.
        /// </summary>
        public DraftsSelectionForm(DraftDocumentTypeEnum type, Installment installment)
        {
            InitializeComponent();
            SetAllText();
            _type = type;
            _installment = installment;

            InitializeServices();
            FormatGrid();
            FillGrid();
            tabPageSigner.PageVisible = false;
        }

        /// <summary>
        /// Contract variant: besides the draft grid it formats and fills the contact and user
        /// signer grids. FillGridSigner needs the company database name to look up the partner's
        /// contacts.
        /// </summary>
        public DraftsSelectionForm(DraftDocumentTypeEnum type, Contract contract)
        {
            InitializeComponent();

            string companyDb = Program.GetCompanyDb();
            SetAllText();
            _type = type;
            _contract = contract;
            InitializeServices();
            FormatGrid();
            FormatGridSigner();
            FormatGridSignerUser();
            FillGrid();
            FillGridSigner(companyDb);
            FillGridUserSigner();
        }



        #endregion

        #region Métodos - Programa

        #region Métodos do Construtor

        /// <summary>
        /// Resolves the services through the kernel, but creates the two repositories directly. It
        /// also creates the empty SelectedsSigners list, so Form_FormClosed can read it even if no
        /// signers were ever chosen.
        /// </summary>
        private void InitializeServices()
        {
            _draftContractService = AppContractOneKernel.Resolve<IDraftContractService>(this);
            _draftInstallmentService = AppContractOneKernel.Resolve<IDraftInstallmentService>(this);
            _draftDocumentServ = AppContractOneKernel.Resolve<IDraftDocumentService>(this);
            _draftDocumentQueryService = AppContractOneKernel.Resolve<IDraftDocumentQueryService>(this);
            _draftContractSignService = AppContractOneKernel.Resolve<IDraftContractSignService>(this);
            _signProviderRepository = new Infra.Settings.SignProviders.SignProviderRepository();
            _partnerContactRepository = new Infra.Sbo.BusinessPartnerContactRepository();
            _userSboService = AppContractOneKernel.Resolve<IUserSboService>(this);
            SelectedsSigners = new List<SignProviderSigner>();
        }

        #endregion ////////////////////////////////////////////////////////////

        private void FormatGrid()
        {

            dataGrid.SetColors();
            gridView.CreateMenuExportLocalized();
            // The object is created only to read its column metadata; each column is added
            // read-only with its description as caption.
            var draft = DBContractOne.CreateObject<DraftDocument>();

            foreach (var item in draft.Collumns)
            {
                gridView!.Columns.AddVisible(item.Name, item.Description);
                gridView!.Columns[item.Name].OptionsColumn.AllowEdit = false;
            }


            // Key and type columns stay bound but are hidden, so the rows still carry them, for
            // example SignProviderId for the row-click lookup.
            gridView.Columns[DraftDocument.FieldsName.ArchiveId].Visible = false;
            gridView.Columns[DraftDocument.FieldsName.Id].Visible = false;
            gridView.Columns[DraftDocument.FieldsName.Type].Visible = false;
            gridView.Columns[DraftDocument.FieldsName.SignProviderId].Visible = false;

            // Re-evaluates the user-signer tab each time the user clicks a draft row.
            gridView!.RowClick += gridView_RowClick;
        }

        /// <summary>
        /// Looks up the clicked draft's sign provider and enables or disables the user-signer tab
        /// to match. A click on a non-data row gives a null draft, or a missing provider gives a
        /// null result; the exception that follows is swallowed and the tab keeps its current
        /// state.
        /// </summary>
        private void gridView_RowClick(object sender, RowClickEventArgs e)
        {
            try
            {
                int rowHandle = e.RowHandle;

                var draft = gridView.GetRow(rowHandle) as DraftDocument;
                var signProvider = DBContractOne.GetByKey<SignProvider>(draft!.SignProviderId);

                SetEnableTabRespUser(signProvider.ProviderTypeEnum);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The system-user signer tab is usable only for the InventSign provider (the one that adds system users as signers); every other type
        /// disables it.
        /// </summary>
        private void SetEnableTabRespUser(SignProviderTypeEnum signProviderTypeEnum)
        {
            if (!signProviderTypeEnum.Equals(SignProviderTypeEnum.InventSign))
            {
                tabRespUser.PageEnabled = false;
            }
            else
                tabRespUser.PageEnabled = true;
        }

        /// <summary>
        /// Shows the name parts and email of each business-partner contact; the field names bind to
        /// SignProviderSigner properties, and every column is made read-only afterwards.
        /// </summary>
        private void FormatGridSigner()
        {
            viewSigner!.Columns.AddVisible(SignProviderSigner.FieldsName.FirstName, ContractOne.DI.Settings.SignProviders.SignProviderSigner.FieldsDescription.FirstName);
            viewSigner!.Columns.AddVisible(SignProviderSigner.FieldsName.MiddleName, ContractOne.DI.Settings.SignProviders.SignProviderSigner.FieldsDescription.MiddleName);
            viewSigner!.Columns.AddVisible(SignProviderSigner.FieldsName.LastName, ContractOne.DI.Settings.SignProviders.SignProviderSigner.FieldsDescription.LastName);
            viewSigner!.Columns.AddVisible(SignProviderSigner.FieldsName.E_MailL, ContractOne.DI.Settings.SignProviders.SignProviderSigner.FieldsDescription.E_MailL);

            viewSigner!.Columns.ForEach(c => c.OptionsColumn.AllowEdit = false);
        }

        /// <summary>
        /// Same layout for system users: code, name, email and department, all read-only.
        /// </summary>
        private void FormatGridSignerUser()
        {
            viewUserSigner!.Columns.AddVisible(SboUser.FieldsName.USER_CODE, SboUser.Description.USER_CODE);
            viewUserSigner!.Columns.AddVisible(SboUser.FieldsName.U_NAME, SboUser.Description.U_NAME);
            viewUserSigner!.Columns.AddVisible(SboUser.FieldsName.E_Mail, SboUser.Description.E_Mail);
            viewUserSigner!.Columns.AddVisible(SboUser.FieldsName.Department, SboUser.Description.Department);

            viewUserSigner!.Columns.ForEach(c => c.OptionsColumn.AllowEdit = false);
        }

        private void FillGrid()
        {
            // Loads only drafts of the form's document type; the list also becomes the draft
            // grid's data source.
            _drafts = DBContractOne.GetAll<DraftDocument>([new KeyValuePair<string, object>(DraftDocument.FieldsName.Type, _type)]);
            // An empty list throws here, so the constructor fails and the form is never shown.
            var draft = _drafts.FirstOrDefault() ?? throw new Exception(LanguageExtension.i18n("Não há minutas cadastradas para este tipo de documento. Cadastre uma minuta antes de continuar."));
            // Only the first draft decides the initial state of the user-signer tab; a
            // SignProviderId of 0 means no provider and falls back to None, which disables
            // that tab.
            var signProvider = draft!.SignProviderId == 0 ? null : DBContractOne.GetByKey<SignProvider>(draft!.SignProviderId);

            dataGrid!.DataSource = _drafts;
            SetEnableTabRespUser(signProvider?.ProviderTypeEnum ?? ContractOne.DI.Settings.SignProviders.SignProviderTypeEnum.None);
            gridView!.BestFitColumns();
        }

        private void FillGridSigner(string companyDb)
        {
            // Only contacts of the contract's business partner (its CardCode) that the repository
            // marks as sending to signature are offered.
            List<SignProviderSigner> list = _partnerContactRepository.GetPartnerContactsThatSendToSignature(companyDb, _contract.CardCode);
            gridSigner.DataSource = list;
            viewSigner.BestFitColumns();

        }

        private void FillGridUserSigner()
        {
            // Default, unfiltered list of system users; the search box falls back to it when its
            // text is empty.
            List<UserSbo> list = _userSboService.GetAllUsersWhoHaveEmail();
            gridUserSigner.DataSource = list;
            viewUserSigner.BestFitColumns();

        }

        /// <summary>
        /// Searching runs only on Enter, not on every keystroke.
        /// </summary>
        private void editTextSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            FillSearchGridUserSigner(editTextSearch.Text);
        }

        private void FillSearchGridUserSigner(string userCode)
        {
            // Blank text reloads the full email-user list; any other text replaces the grid with
            // the service's search-by-code result.
            if (userCode == "")
                FillGridUserSigner();
            else
            {
                List<UserSbo> list = _userSboService.GetAllBySearchCode(userCode);
                gridUserSigner.DataSource = list;
                viewUserSigner.BestFitColumns();
            }
        }

        /// <summary>
        /// Copies the draft's archive into the editor document only when an archive stream exists;
        /// otherwise TextStream stays as the DocumentSnap constructor left it.
        /// </summary>
        private void InitializeStream(DraftDocument draftDocument)
        {
            if (draftDocument.ArchiveStream != null)
                _document.TextStream = draftDocument.ArchiveStream;
        }

        #region Formulário

        /// <summary>
        /// Delegates the form-mode switch to the shared helper, with the OK button as the control
        /// it adjusts.
        /// </summary>
        public void UpdateForm(BoFormMode boFormMode)
        {
            this.UpdateFormMode(buttonOK, boFormMode);
        }

        #endregion ////////////////////////////////////////////////////////////

        #endregion ////////////////////////////////////////////////////////////

        #region Eventos

        #region Formulário

        private void buttonOK_Click(object? sender, EventArgs e)
        {
            try
            {
                // OK only closes the form with a positive result; selections are not collected
                // here.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Order matters: GetArchive loads the file before InitializeStream reads ArchiveStream,
        /// and _document must be built before InitializeStream writes into it. The finally block
        /// restores the cursor even when no row is selected or the signer check throws.
        /// </summary>
        private void buttonSelect_Click(object? sender, EventArgs e)
        {
            try
            {
                this.SetCursor(Cursors.WaitCursor);
                var draftDocument = gridView!.GetSelected<DraftDocument>();
                if (draftDocument == null)
                    throw new Exception(LanguageExtension.i18n("Nenhum registro selecionado."));

                draftDocument.GetArchive();

                // Contract drafts go through the signer path; any other draft is filled from the
                // installment.
                if (draftDocument.IsDraftContract())
                    InitializeDraftContract(draftDocument);
                else
                    InitializeDraftInstallment(draftDocument);

                InitializeStream(draftDocument);
                _document.ShowEditorSnap(false, true);
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
            finally
            {
                this.SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// With UseQuery the data tables come from the draft's stored queries, keyed by installment
        /// id and draft id; otherwise the installment service builds the snapshot from the
        /// installment itself.
        /// </summary>
        private void InitializeDraftInstallment(DraftDocument draftDocument)
        {
            _document = draftDocument.UseQuery
            ? new DraftDocuments.Documents.DocumentSnap(_draftDocumentQueryService.GetDataTablesByQueries(_installment.Id, draftDocument.Id))
            : new DraftDocuments.Documents.DocumentSnap(_draftInstallmentService!.CreateTableSnap(_installment));
        }

        private void InitializeDraftContract(DraftDocument draftDocument)
        {
            // A draft counts as linked only when its SignProviderId is non-zero and the repository
            // still returns that provider; an id pointing to a deleted provider is treated as
            // unlinked.
            bool IsDraftDocumentLinkedToSignProvider = draftDocument.SignProviderId is not 0 && _signProviderRepository.Get(draftDocument.SignProviderId) is not null;

            // Signers are gathered before the snapshot is built, so a missing signer throws before
            // the editor opens, and the contract's ContactCodes already hold the chosen signers
            // when the contract is passed to CreateTableSnap.
            if (IsDraftDocumentLinkedToSignProvider)
                SetSginers();

            _document = draftDocument.UseQuery
            ? new DraftDocuments.Documents.DocumentSnap(_draftContractSignService.CreateTableSnap(_contract, draftDocument.Id))
            : new DraftDocuments.Documents.DocumentSnap(_draftContractService!.CreateTableSnap(_contract));

            // Only linked drafts get the close handler, so the save-to-contract flow exists only
            // for them.
            if (IsDraftDocumentLinkedToSignProvider)
                _document.OnCloseEditor += _document_OnCloseEditor;
        }

        /// <summary>
        /// Merges checked contacts, tagged as business-partner contacts, with checked system users
        /// converted to signers. For example, 2 contacts and 1 user give 3 signers. An empty result
        /// throws. Otherwise the set replaces SelectedsSigners and the contract's ContactCodes, so
        /// a repeated selection does not add to earlier ones.
        /// </summary>
        private void SetSginers()
        {
            var signersSbo = viewSigner.GetSelectedList<SignProviderSigner>();

            if (signersSbo.Count != 0)
                signersSbo.ForEach(x => x.UserType = (int)DI.Settings.EmailManagers.EmailManagerSendUserTypeEnum.BusinessPartnerContact);

            var usersSbo = viewUserSigner.GetSelectedList<UserSbo>();

            if (usersSbo.Count != 0)
                signersSbo.AddRange(FillSignProviderSignerByUserSbo(usersSbo));

            if (!signersSbo.Any())
                throw new Exception(LanguageExtension.i18n("Necessário informar responsáveis pela assinatura quando minuta está vinculada a um provedor"));

            SelectedsSigners.Clear();
            SelectedsSigners.AddRange(signersSbo);
            _contract.ContactCodes.Clear();
            _contract.ContactCodes.AddRange(SelectedsSigners.Select(c => c.CntctCode));
        }

        /// <summary>
        /// Maps each system user to a signer with code, name and email, tagged with the User send
        /// type so it stays apart from contact signers.
        /// </summary>
        private List<SignProviderSigner> FillSignProviderSignerByUserSbo(List<UserSbo> userSbosList)
        {
            return userSbosList.Select(signer => new SignProviderSigner()
            {
                USER_CODE = signer.USER_CODE,
                Name = signer.U_NAME,
                E_MailL = signer.E_Mail,
                UserType = (int)DI.Settings.EmailManagers.EmailManagerSendUserTypeEnum.User,
            }).ToList();

        }

        /// <summary>
        /// Runs when the editor closes. If the user agrees to save, it opens the contract-document
        /// picker as a non-modal form owned by this one and hands the save over to Form_FormClosed.
        /// </summary>
        private void _document_OnCloseEditor(object sender, DraftDocuments.Events.CloseArg args)
        {
            try
            {
                if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja salvar a minuta no contrato?")))
                    return;

                var formContractDoc = new DraftDocumentSelectCntDocForm(_contract.Id);
                formContractDoc.Show(this);
                formContractDoc.FormClosed += Form_FormClosed;
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Saves only when the picker closed with OK, this form is still alive, and both a target
        /// contract document and the editor's PDF stream exist; in any other case it does nothing.
        /// Errors are reported on the status bar, not in a dialog.
        /// </summary>
        private void Form_FormClosed(object? sender, FormClosedEventArgs e)
        {
            try
            {
                var formSelectCntDocType = sender as DraftDocumentSelectCntDocForm;
                if (sender is not null && !IsDisposed && DialogResult.OK.Equals(formSelectCntDocType!.DialogResult))
                {
                    ContractDocument? contractDocument = formSelectCntDocType.SelectedContractDocument;
                    MemoryStream? stream = _document.TextStreamPdf;

                    if (stream != null && contractDocument != null)
                    {
                        this.SetCursor(Cursors.WaitCursor);
                        // The draft is read again from the grid's current selection at save time,
                        // not from the row used to open the editor.
                        var draftDocument = gridView!.GetSelected<DraftDocument>();

                        if (draftDocument is null)
                            throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

                        // Second signer check at save time; it reports on the status bar and stops
                        // without saving.
                        if (!SelectedsSigners.Any())
                        {
                            SetTextOnStatusBar(LanguageExtension.i18n("Necessário informar responsáveis pela assinatura quando minuta está vinculada a um provedor"), BoMessageTime.Long, BoStatusBarMessageType.smt_Error);
                            return;
                        }

                        // Complete is reached only when the save returns; an exception from the
                        // save leaves the using block without it and goes to the catch.
                        using (TransManager tManager = TransManager.GetTrans("default", true))
                        {
                            _draftDocumentServ!.SaveContractDocumentsByDraftDocument(formSelectCntDocType.ContractDocumentsToAdd, contractDocument, stream, draftDocument, SelectedsSigners, _contract.Id);
                            tManager.Complete();
                        }
                        this.SetCursor(Cursors.Default);
                    }
                }
            }
            catch (Exception ex)
            {
                this.SetCursor(Cursors.Default);
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.smt_Error);
            }
        }

        #endregion ////////////////////////////////////////////////////////////

        #endregion ////////////////////////////////////////////////////////////

        #region IFormLanguage

        /// <summary>
        /// Applies localized captions to the form, the draft and contact tabs, and the two buttons.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            tabPageSigner.SetText();
            tabPageDraft.SetText();
            buttonSelect.SetText();
            buttonOK.SetText();
        }

        #endregion ////////////////////////////////////////////////////////////

        #region Designer

        /// <summary>
        /// Standard designer disposal of the component container, then the base form.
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
        /// Designer layout: the three tabs hold the draft grid, the contact grid and the user grid
        /// with its search box. Both signer views use checkbox multi-select, which is what
        /// GetSelectedList reads in SetSginers. The numeric "f0" format on the search box applies
        /// to the text passed as the user-code search.
        /// </summary>
        private void InitializeComponent()
        {
            buttonOK = new Obberel.UI.Button();
            buttonSelect = new Obberel.UI.Button();
            dataGrid = new Obberel.UI.DataGrid();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabControl1 = new Obberel.UI.TabControl();
            tabPageDraft = new DevExpress.XtraTab.XtraTabPage();
            tabPageSigner = new DevExpress.XtraTab.XtraTabPage();
            gridSigner = new Obberel.UI.DataGrid();
            viewSigner = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabRespUser = new DevExpress.XtraTab.XtraTabPage();
            gridUserSigner = new Obberel.UI.DataGrid();
            viewUserSigner = new DevExpress.XtraGrid.Views.Grid.GridView();
            editTextSearch = new Obberel.UI.EditText();
            staticText1 = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControl1).BeginInit();
            tabControl1.SuspendLayout();
            tabPageDraft.SuspendLayout();
            tabPageSigner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridSigner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewSigner).BeginInit();
            tabRespUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridUserSigner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewUserSigner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editTextSearch.Properties).BeginInit();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonOK.Location = new System.Drawing.Point(5, 244);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 23);
            buttonOK.TabIndex = 5;
            buttonOK.Text = "OK";
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonSelect
            // 
            buttonSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSelect.Location = new System.Drawing.Point(482, 245);
            buttonSelect.Name = "buttonSelect";
            buttonSelect.Size = new System.Drawing.Size(75, 23);
            buttonSelect.TabIndex = 4;
            buttonSelect.Text = "Selecionar";
            buttonSelect.Click += buttonSelect_Click;
            // 
            // dataGrid
            // 
            dataGrid.Dock = DockStyle.Fill;
            dataGrid.DontSavePosition = false;
            dataGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            dataGrid.Location = new System.Drawing.Point(0, 0);
            dataGrid.MainView = gridView;
            dataGrid.Name = "dataGrid";
            dataGrid.Size = new System.Drawing.Size(552, 205);
            dataGrid.TabIndex = 3;
            dataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.GridControl = dataGrid;
            gridView.Name = "gridView";
            gridView.OptionsDetail.EnableMasterViewMode = false;
            gridView.OptionsView.ShowGroupPanel = false;
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Location = new System.Drawing.Point(3, 1);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabPage = tabPageDraft;
            tabControl1.Size = new System.Drawing.Size(559, 232);
            tabControl1.TabIndex = 6;
            tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageDraft, tabPageSigner, tabRespUser });
            // 
            // tabPageDraft
            // 
            tabPageDraft.Controls.Add(dataGrid);
            tabPageDraft.Name = "tabPageDraft";
            tabPageDraft.Size = new System.Drawing.Size(552, 205);
            tabPageDraft.Text = "Minutas";
            // 
            // tabPageSigner
            // 
            tabPageSigner.Controls.Add(gridSigner);
            tabPageSigner.Name = "tabPageSigner";
            tabPageSigner.Size = new System.Drawing.Size(557, 208);
            tabPageSigner.Text = "Resp. Assinatura";
            // 
            // gridSigner
            // 
            gridSigner.Dock = DockStyle.Fill;
            gridSigner.DontSavePosition = false;
            gridSigner.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridSigner.Location = new System.Drawing.Point(0, 0);
            gridSigner.MainView = viewSigner;
            gridSigner.Name = "gridSigner";
            gridSigner.Size = new System.Drawing.Size(557, 208);
            gridSigner.TabIndex = 0;
            gridSigner.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewSigner });
            // 
            // viewSigner
            // 
            viewSigner.GridControl = gridSigner;
            viewSigner.Name = "viewSigner";
            viewSigner.OptionsSelection.MultiSelect = true;
            viewSigner.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            viewSigner.OptionsView.ColumnAutoWidth = false;
            viewSigner.OptionsView.ShowDetailButtons = false;
            viewSigner.OptionsView.ShowGroupPanel = false;
            // 
            // tabRespUser
            // 
            tabRespUser.Controls.Add(gridUserSigner);
            tabRespUser.Controls.Add(editTextSearch);
            tabRespUser.Controls.Add(staticText1);
            tabRespUser.Name = "tabRespUser";
            tabRespUser.Size = new System.Drawing.Size(557, 208);
            tabRespUser.Text = "Resp. Usuário";
            // 
            // gridUserSigner
            // 
            gridUserSigner.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridUserSigner.DontSavePosition = false;
            gridUserSigner.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridUserSigner.Location = new System.Drawing.Point(0, 29);
            gridUserSigner.MainView = viewUserSigner;
            gridUserSigner.Name = "gridUserSigner";
            gridUserSigner.Size = new System.Drawing.Size(552, 177);
            gridUserSigner.TabIndex = 22;
            gridUserSigner.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewUserSigner });
            // 
            // viewUserSigner
            // 
            viewUserSigner.GridControl = gridUserSigner;
            viewUserSigner.Name = "viewUserSigner";
            viewUserSigner.OptionsSelection.MultiSelect = true;
            viewUserSigner.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            viewUserSigner.OptionsView.ColumnAutoWidth = false;
            viewUserSigner.OptionsView.ShowDetailButtons = false;
            viewUserSigner.OptionsView.ShowGroupPanel = false;
            // 
            // editTextSearch
            // 
            editTextSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            editTextSearch.DataSourceInformation = null;
            editTextSearch.Location = new System.Drawing.Point(78, 3);
            editTextSearch.Name = "editTextSearch";
            editTextSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextSearch.Properties.Appearance.Options.UseFont = true;
            editTextSearch.Properties.Appearance.Options.UseTextOptions = true;
            editTextSearch.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextSearch.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextSearch.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextSearch.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextSearch.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextSearch.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextSearch.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextSearch.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextSearch.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextSearch.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextSearch.Properties.AutoHeight = false;
            editTextSearch.Properties.DisplayFormat.FormatString = "f0";
            editTextSearch.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextSearch.Properties.EditFormat.FormatString = "f0";
            editTextSearch.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextSearch.Size = new System.Drawing.Size(469, 17);
            editTextSearch.TabIndex = 21;
            editTextSearch.ToolTip = "Digite um valor para pesquisa e pressione [Enter]";
            editTextSearch.KeyDown += editTextSearch_KeyDown;
            // 
            // staticText1
            // 
            staticText1.Font = new System.Drawing.Font("Tahoma", 7F);
            staticText1.LinkedTo = editTextSearch;
            staticText1.Location = new System.Drawing.Point(7, 3);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(71, 17);
            staticText1.TabIndex = 20;
            staticText1.Text = "Pesquisa";
            // 
            // DraftsSelectionForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(564, 276);
            Controls.Add(tabControl1);
            Controls.Add(buttonOK);
            Controls.Add(buttonSelect);
            IconOptions.ShowIcon = false;
            Name = "DraftsSelectionForm";
            Text = "Seleção de Minuta";
            ((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControl1).EndInit();
            tabControl1.ResumeLayout(false);
            tabPageDraft.ResumeLayout(false);
            tabPageSigner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridSigner).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewSigner).EndInit();
            tabRespUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridUserSigner).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewUserSigner).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextSearch.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion ////////////////////////////////////////////////////////////
    }
}
