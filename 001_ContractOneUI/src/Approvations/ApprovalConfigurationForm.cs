/*
 * Configures approvals in three tabs: effective-dated patterns per company and approval place,
 * ordered approval sequences with their approvers per place, and approval substitutes. The
 * constructor checks permissions, resolves the pattern and substitute services, builds the
 * controls, and then InitializeAllTabs loads every tab. Pattern changes happen in separate child
 * forms, and the effective grid is rebound when one closes with OK. Sequence and substitute edits
 * set _sequenceChanged or _substituteChanged and switch the form to Edit mode, where OK saves each
 * flagged side, reloads it and returns to View. Approvers stay in the user grid until focus leaves
 * their sequence row, when viewApp_FocusedRowChanged copies them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.UI.ExtentionsUI;
using ContractOne.Common.Verifications;
using ContractOne.DependencyInjection;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Logs;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using DataGrid = Obberel.UI.DataGrid;
using ComboBox = Obberel.UI.ComboBox;
using GridView = DevExpress.XtraGrid.Views.Grid.GridView;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using CheckBox = Obberel.UI.CheckBox;
using CheckButton = Obberel.UI.CheckButton;
using Button = Obberel.UI.Button;
using TabControl = Obberel.UI.TabControl;
using GroupBox = Obberel.UI.GroupBox;
using ContractOne.UI.Extensions;

namespace ContractOne.UI.Approvations
{
    public class ApprovalConfigurationForm : Obberel.UI.Form, IFormLanguage
    {
        #region Fields

        /// <summary>
        /// Both user pickers add an Equals condition on the user GROUPS column with this value, so
        /// they offer only users whose group value is 0.
        /// </summary>
        private const short REGULAR_GROUP = 0;
        /// <summary>
        /// Read once from Program.GetCompanyDb. It is passed to the grid helper and the user
        /// queries, and it is written into DBName on each non-View substitute line just before
        /// saving.
        /// </summary>
        private readonly string _companyDb;
        private readonly IApprovalPatternService _patternService;
        /// <summary>
        /// Built in InitializeAllTabs after the pattern grid is formatted and before FormatUser,
        /// which needs it for the user-code column; moving that creation below FormatUser would
        /// leave this null when FormatUser reads it.
        /// </summary>
        private GridViewExtensionsHelper _gridViewExtensionsHelper;
        /// <summary>
        /// Wraps viewApp. Its Lines are replaced with the subset of _sequences for the place chosen
        /// in cboPlace, so the grid never holds sequences of other places.
        /// </summary>
        private GridViewEditable<ApprovalSequence> _seqGridViewEdit;
        /// <summary>
        /// Wraps viewUser and holds the approvers of the focused sequence row. Its Lines are
        /// swapped on each focus change of viewApp.
        /// </summary>
        private GridViewEditable<ApprovalSequenceUser> _userGridViewEdit;
        /// <summary>
        /// Every sequence of every place. The grids bind filtered lists built with Where/ToList,
        /// which hold the same ApprovalSequence objects, so cell edits made in the grid land on the
        /// objects in this list.
        /// </summary>
        private List<ApprovalSequence> _sequences = new();
        /// <summary>
        /// Set by MarkSequenceChanged and cleared only after a successful save in cmdOk_Click. It
        /// also keeps the form in Edit when the substitute list is reloaded.
        /// </summary>
        private bool _sequenceChanged;
        private readonly IApprovalSubstituteService _appSubstServ;
        private GridViewEditable<ApprovalSubstitute> _gridViewAppSubstitute;
        /// <summary>
        /// Set by SetSubstituteUpdateFormMode and by substitute removal. It is cleared after a save
        /// or when the hide-lines filter reloads the grid.
        /// </summary>
        private bool _substituteChanged;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region UI Controls

        private TabControl tblApprovalConfiguration;
        private DevExpress.XtraTab.XtraTabPage pageApprovalModel;
        private DevExpress.XtraTab.XtraTabPage pageApprovalSequence;
        private DevExpress.XtraTab.XtraTabPage pageApprovalSubstitute;
        private Button cmdCancel;
        private Button cmdOk;
        private SpliContainer appSplit;
        private DataGrid placeGrid;
        private GridView placeView;
        private StaticText placeStatic;
        private ComboBox companyCombo;
        private StaticText companyStatic;
        private DataGrid grdEffective;
        private GridView viewEffective;
        private System.Windows.Forms.Panel panel1;
        private Button cmdNewEffective;
        private StaticText staticText1;
        private Button CmdRemoveEffective;
        private Button CmdUpdate;
        private Button btnCopyTo;
        private Button btnDuplicate;
        private SpliContainer approvalSequenceSlipt;
        private DataGrid grdApp;
        private GridView viewApp;
        private DataGrid grdUser;
        private GridView viewUser;
        private ComboBox cboPlace;
        private Obberel.UI.StaticText lblPlace;
        private Button cmdUp;
        private Button cmdDown;
        private CheckBox chkHideLines;
        private GroupBox groupBoxSubstitute;
        private DataGrid gridAppSubstPattern;
        private GridView viewAppSubstPattern;

        #endregion

        #region Constructor

        /// <summary>
        /// Throws unless the user may view approval configuration or either substitute resource;
        /// the substitute tab opens if the user has view permission for either
        /// ApprovalSubstituteAdd or ApprovalSubstituteActive.
        /// </summary>
        public ApprovalConfigurationForm()
        {
            var approvalConfigurationPermission = Permission.HasPermission(Security.Approvals,
                Obberel.DI.B1.UserPermissions.PermissionType.View, false);
            var approvalSubstitutePermission = Permission.HasPermission(Security.ApprovalSubstituteAdd,
                                                   Obberel.DI.B1.UserPermissions.PermissionType.View, false) ||
                                               Permission.HasPermission(Security.ApprovalSubstituteActive,
                                                   Obberel.DI.B1.UserPermissions.PermissionType.View, false);

            if (!approvalConfigurationPermission && !approvalSubstitutePermission)
                throw new UserDoesNotHavePermissionToAccessResourceException();

            // The services must be resolved before InitializeAllTabs, which reads the substitute
            // service for user queries and line loading.
            _companyDb = Program.GetCompanyDb();
            _patternService = AppContractOneKernel.Resolve<IApprovalPatternService>(this);
            _appSubstServ = AppContractOneKernel.Resolve<IApprovalSubstituteService>(this);
            InitializeComponent();
            // Both pattern and sequence tabs share one permission. Data for every tab is still
            // loaded below, even when a tab is disabled.
            pageApprovalModel.PageEnabled = pageApprovalSequence.PageEnabled = approvalConfigurationPermission;
            pageApprovalSubstitute.PageEnabled = approvalSubstitutePermission;
            // Selects the first tab the user may use. The designer preselects the pattern tab,
            // which would otherwise stay selected while disabled.
            if (approvalConfigurationPermission) tblApprovalConfiguration.SelectedTabPage = pageApprovalModel;
            else if (approvalSubstitutePermission) tblApprovalConfiguration.SelectedTabPage = pageApprovalSubstitute;
            InitializeAllTabs();
            SetAllText();
            // Starting in View makes the OK button close the dialog until some edit switches the
            // form to Edit.
            UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.View);
        }

        #endregion

        #region FormatControls

        /// <summary>
        /// The order of these calls matters. The company combo is filled before FormatPatterns
        /// reads its selection. The helper is built before FormatUser. FormatApprov creates the
        /// sequence grid before LoadSequences replaces _sequences. The substitute grid and its
        /// columns exist before the pickers look columns up by name. Checked is set before
        /// FillGridAppSubstitute reads it, and the substitute events are attached only after that
        /// first fill.
        /// </summary>
        private void InitializeAllTabs()
        {
            var db = new DBContractOne();
            FormatCompany(db);
            FormatPlace(db);
            FormatPatterns(db);
            _gridViewExtensionsHelper = new GridViewExtensionsHelper(_companyDb);
            FormatApprov(db);
            FormatUser(db);
            LoadSequences();
            // The sequence tab offers only the down-payment and guarantee-payment places, keyed by
            // their int enum values, with down payment preselected.
            var dictApprovalPlace = new Dictionary<object, string>() {
                {(int)ApprovalPlaceEnum.DownPayment, LanguageExtension.i18n("Adiantamento de Pagamento")},
                {(int)ApprovalPlaceEnum.GuaranteePayment, LanguageExtension.i18n("Retenção Técnica")}
            };
            cboPlace.FillValues(dictApprovalPlace, (int)ApprovalPlaceEnum.DownPayment);

            // FormatGridAppSubstitute must run first: it creates _gridViewAppSubstitute, which the
            // fill, the events and the pickers' handlers all dereference.
            FormatGridAppSubstitute();
            CreateChooseUserApproval(_companyDb);
            CreateChooseUserSubstitute(_companyDb);
            FormatSubstituteControls();
            FillGridAppSubstitute();
            SetSubstituteEvents();
            // Added last so its VisibleIndex can be placed after DateEnd once that column's
            // position is fixed by the earlier formatting.
            AddColumnPatterns();
        }

        /// <summary>
        /// Skips the mode switch and the relabel when the form is already in the requested mode, so
        /// repeated cell edits do not reapply them.
        /// </summary>
        private void UpdateFormModeIfNeeded(Obberel.UI.BoFormMode pFormMode)
        {
            if (pFormMode == FormMode) return;
            UpdateFormMode(cmdOk, pFormMode);
            SetTextButtonTranslation(cmdOk, pFormMode);
        }

        /// <summary>
        /// In Edit mode, asks for confirmation, saves the flagged sequence and substitute changes,
        /// and returns to View while leaving the form open. In View mode it closes the dialog with
        /// OK.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormMode == Obberel.UI.BoFormMode.Edit)
                {
                    if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja salvar as alterações?"))) return;

                    Cursor = Cursors.WaitCursor;

                    if (_sequenceChanged)
                    {
                        // Passes the focused handle as the previous one, so the approvers now in
                        // the user grid are copied into the focused sequence. Without this,
                        // approver edits made on the still-focused row would not reach the save.
                        RaiseFocusedRowOnApproval(viewApp.FocusedRowHandle);
                        // Applied to the whole list across all places, not just the place on
                        // screen, before all lines are written.
                        ApprovalSequence.PutInSequence(_sequences);
                        DBContractOne.SaveLines(_sequences);
                        _sequenceChanged = false;
                        // Reloads from the database and rebinds the current place, so the grid
                        // shows persisted objects rather than the saved ones.
                        LoadSequences();
                        FillSequenceAll();
                    }

                    if (_substituteChanged)
                    {
                        // The permission check runs before any substitute line is stamped or
                        // saved. An exception from it or from Save goes to the catch, which leaves
                        // the form in Edit with _substituteChanged still set, while any sequences
                        // saved above stay saved.
                        ValidSubstitutePermissions();
                        // Lines in View state keep their DBName. Added, modified or removed lines
                        // get the current company database.
                        _gridViewAppSubstitute.Lines.Where(c => !Obberel.DI.eState.View.Equals(c.StateRecord)).ToList().ForEach(c => c.DBName = _companyDb);
                        _appSubstServ.Save(_gridViewAppSubstitute.Lines.ToList());
                        _substituteChanged = false;
                        FillGridAppSubstitute();
                    }

                    UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.View);
                    SetTextButtonTranslation(cmdOk, Obberel.UI.BoFormMode.View);
                    ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                    return;
                }

                // This is reached only in View mode, so closing with OK never discards unsaved
                // edits.
                DialogResult = DialogResult.OK;
                Close();
            }

            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                // Also runs after the early return when the user declines to save, so the cursor
                // is reset on every path.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for confirmation only in Edit mode. In View mode Cancel closes straight away with
        /// DialogResult.Cancel.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormMode == Obberel.UI.BoFormMode.Edit)
                {
                    var question = MessageBox(LanguageExtension.i18n("Se continuar irá perder os dados não salvos, deseja continuar?"),
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (question == DialogResult.No) return;
                }
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        public void SetAllText()
        {
            this.SetText();
            this.pageApprovalModel.SetText();
            this.pageApprovalSequence.SetText();
            this.pageApprovalSubstitute.SetText();
            this.companyStatic.SetText();
            this.placeStatic.SetText();
            this.staticText1.SetText();
            btnDuplicate.SetText();
            btnCopyTo.SetText();
            cmdNewEffective.SetText();
            CmdUpdate.SetText();
            CmdRemoveEffective.SetText();
            this.placeView.SetGroupPanelText();
            this.viewEffective.SetGroupPanelText();
            this.lblPlace.SetText();
            this.viewApp.SetGroupPanelText();
            this.viewUser.SetGroupPanelText();
            this.cmdUp.SetText();
            this.cmdDown.SetText();
            this.viewApp.LocalizePopUpMenu();
            this.viewUser.LocalizePopUpMenu();
            this.chkHideLines.SetText();
            this.viewAppSubstPattern.LocalizePopUpMenu();
            this.cmdOk.SetText();
            this.cmdCancel.SetText();
        }

        /// <summary>
        /// View labels the button OK and Edit labels it Atualizar. Any other mode leaves the text
        /// unchanged.
        /// </summary>
        private void SetTextButtonTranslation(
            Button pButton,
            Obberel.UI.BoFormMode pBoFormMode
        )
        {
            switch (pBoFormMode)
            {
                case Obberel.UI.BoFormMode.View:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;

                case Obberel.UI.BoFormMode.Edit:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }

        #endregion

        #region Auto-generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the buttons, viewApp's FocusedRowChanged and CellValueChanged,
        /// viewUser's CellValueChanged and cboPlace's SelectedValueChanged. The place and effective
        /// grids are read-only and viewApp allows multi-select. Every other handler is attached in
        /// code.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblApprovalConfiguration = new Obberel.UI.TabControl();
            this.pageApprovalModel = new DevExpress.XtraTab.XtraTabPage();
            this.appSplit = new Obberel.UI.SpliContainer();
            this.placeGrid = new Obberel.UI.DataGrid();
            this.placeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.placeStatic = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDuplicate = new Obberel.UI.Button();
            this.btnCopyTo = new Obberel.UI.Button();
            this.CmdUpdate = new Obberel.UI.Button();
            this.CmdRemoveEffective = new Obberel.UI.Button();
            this.cmdNewEffective = new Obberel.UI.Button();
            this.grdEffective = new Obberel.UI.DataGrid();
            this.viewEffective = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.companyCombo = new Obberel.UI.ComboBox();
            this.companyStatic = new Obberel.UI.StaticText();
            this.pageApprovalSequence = new DevExpress.XtraTab.XtraTabPage();
            this.approvalSequenceSlipt = new Obberel.UI.SpliContainer();
            this.grdApp = new Obberel.UI.DataGrid();
            this.viewApp = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdUser = new Obberel.UI.DataGrid();
            this.viewUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cboPlace = new Obberel.UI.ComboBox();
            this.lblPlace = new Obberel.UI.StaticText();
            this.cmdUp = new Obberel.UI.Button();
            this.cmdDown = new Obberel.UI.Button();
            this.pageApprovalSubstitute = new DevExpress.XtraTab.XtraTabPage();
            this.groupBoxSubstitute = new Obberel.UI.GroupBox();
            this.gridAppSubstPattern = new Obberel.UI.DataGrid();
            this.viewAppSubstPattern = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chkHideLines = new Obberel.UI.CheckBox();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tblApprovalConfiguration)).BeginInit();
            this.tblApprovalConfiguration.SuspendLayout();
            this.pageApprovalModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.appSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appSplit.Panel1)).BeginInit();
            this.appSplit.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.appSplit.Panel2)).BeginInit();
            this.appSplit.Panel2.SuspendLayout();
            this.appSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.placeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeView)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEffective)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewEffective)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyCombo.Properties)).BeginInit();
            this.pageApprovalSequence.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.approvalSequenceSlipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approvalSequenceSlipt.Panel1)).BeginInit();
            this.approvalSequenceSlipt.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.approvalSequenceSlipt.Panel2)).BeginInit();
            this.approvalSequenceSlipt.Panel2.SuspendLayout();
            this.approvalSequenceSlipt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPlace.Properties)).BeginInit();
            this.pageApprovalSubstitute.SuspendLayout();
            this.groupBoxSubstitute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppSubstPattern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppSubstPattern)).BeginInit();
            this.SuspendLayout();
            // tblApprovalConfiguration
            this.tblApprovalConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblApprovalConfiguration.Location = new System.Drawing.Point(9, 9);
            this.tblApprovalConfiguration.Name = "tblApprovalConfiguration";
            this.tblApprovalConfiguration.SelectedTabPage = this.pageApprovalModel;
            this.tblApprovalConfiguration.Size = new System.Drawing.Size(842, 505);
            this.tblApprovalConfiguration.TabIndex = 0;
            this.tblApprovalConfiguration.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageApprovalModel,
            this.pageApprovalSequence,
            this.pageApprovalSubstitute});
            this.tblApprovalConfiguration.TabPageWidth = 140;
            // pageApprovalModel
            this.pageApprovalModel.Controls.Add(this.appSplit);
            this.pageApprovalModel.Controls.Add(this.companyCombo);
            this.pageApprovalModel.Controls.Add(this.companyStatic);
            this.pageApprovalModel.Name = "pageApprovalModel";
            this.pageApprovalModel.Size = new System.Drawing.Size(836, 477);
            this.pageApprovalModel.Text = "Local && Vigência";
            // appSplit
            this.appSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.appSplit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.appSplit.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.appSplit.Location = new System.Drawing.Point(6, 32);
            this.appSplit.Name = "appSplit";
            // appSplit.Panel1
            this.appSplit.Panel1.Controls.Add(this.placeGrid);
            this.appSplit.Panel1.Controls.Add(this.placeStatic);
            this.appSplit.Panel1.Text = "Panel1";
            // appSplit.Panel2
            this.appSplit.Panel2.Controls.Add(this.staticText1);
            this.appSplit.Panel2.Controls.Add(this.panel1);
            this.appSplit.Panel2.Controls.Add(this.grdEffective);
            this.appSplit.Panel2.Text = "Panel2";
            this.appSplit.Size = new System.Drawing.Size(824, 439);
            this.appSplit.SplitterPosition = 220;
            this.appSplit.TabIndex = 38;
            this.appSplit.Text = "spliContainer1";
            // placeGrid
            this.placeGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.placeGrid.DontSavePosition = false;
            this.placeGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.placeGrid.Location = new System.Drawing.Point(3, 22);
            this.placeGrid.MainView = this.placeView;
            this.placeGrid.Name = "placeGrid";
            this.placeGrid.Size = new System.Drawing.Size(214, 412);
            this.placeGrid.TabIndex = 1;
            this.placeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.placeView});
            // placeView
            this.placeView.GridControl = this.placeGrid;
            this.placeView.Name = "placeView";
            this.placeView.OptionsBehavior.Editable = false;
            this.placeView.OptionsView.ColumnAutoWidth = true;
            this.placeView.OptionsView.ShowGroupPanel = false;
            // placeStatic
            this.placeStatic.LinkedTo = this.placeGrid;
            this.placeStatic.Location = new System.Drawing.Point(3, 4);
            this.placeStatic.Name = "placeStatic";
            this.placeStatic.Size = new System.Drawing.Size(120, 16);
            this.placeStatic.TabIndex = 0;
            this.placeStatic.Text = "Local de Aprovação";
            // staticText1
            this.staticText1.LinkedTo = this.grdEffective;
            this.staticText1.Location = new System.Drawing.Point(3, 4);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(90, 16);
            this.staticText1.TabIndex = 2;
            this.staticText1.Text = "Vigência";
            // panel1
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnDuplicate);
            this.panel1.Controls.Add(this.btnCopyTo);
            this.panel1.Controls.Add(this.CmdUpdate);
            this.panel1.Controls.Add(this.CmdRemoveEffective);
            this.panel1.Controls.Add(this.cmdNewEffective);
            this.panel1.Location = new System.Drawing.Point(3, 403);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(590, 32);
            this.panel1.TabIndex = 1;
            // btnDuplicate
            this.btnDuplicate.Location = new System.Drawing.Point(4, 4);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.Size = new System.Drawing.Size(75, 23);
            this.btnDuplicate.TabIndex = 4;
            this.btnDuplicate.Text = "Duplicar";
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // btnCopyTo
            this.btnCopyTo.Location = new System.Drawing.Point(85, 4);
            this.btnCopyTo.Name = "btnCopyTo";
            this.btnCopyTo.Size = new System.Drawing.Size(75, 23);
            this.btnCopyTo.TabIndex = 3;
            this.btnCopyTo.Text = "Copiar Para";
            this.btnCopyTo.Click += new System.EventHandler(this.btnCopyTo_Click);
            // CmdUpdate
            this.CmdUpdate.Location = new System.Drawing.Point(328, 4);
            this.CmdUpdate.Name = "CmdUpdate";
            this.CmdUpdate.Size = new System.Drawing.Size(75, 23);
            this.CmdUpdate.TabIndex = 2;
            this.CmdUpdate.Text = "Editar";
            this.CmdUpdate.Click += new System.EventHandler(this.CmdUpdate_Click);
            // CmdRemoveEffective
            this.CmdRemoveEffective.Location = new System.Drawing.Point(409, 4);
            this.CmdRemoveEffective.Name = "CmdRemoveEffective";
            this.CmdRemoveEffective.Size = new System.Drawing.Size(75, 23);
            this.CmdRemoveEffective.TabIndex = 1;
            this.CmdRemoveEffective.Text = "Remover";
            this.CmdRemoveEffective.Click += new System.EventHandler(this.CmdRemoveEffective_Click);
            // cmdNewEffective
            this.cmdNewEffective.Location = new System.Drawing.Point(247, 4);
            this.cmdNewEffective.Name = "cmdNewEffective";
            this.cmdNewEffective.Size = new System.Drawing.Size(75, 23);
            this.cmdNewEffective.TabIndex = 0;
            this.cmdNewEffective.Text = "Novo";
            this.cmdNewEffective.Click += new System.EventHandler(this.cmdNewEffective_Click);
            // grdEffective
            this.grdEffective.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdEffective.DontSavePosition = false;
            this.grdEffective.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdEffective.Location = new System.Drawing.Point(3, 22);
            this.grdEffective.MainView = this.viewEffective;
            this.grdEffective.Name = "grdEffective";
            this.grdEffective.Size = new System.Drawing.Size(590, 375);
            this.grdEffective.TabIndex = 0;
            this.grdEffective.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewEffective});
            // viewEffective
            this.viewEffective.GridControl = this.grdEffective;
            this.viewEffective.Name = "viewEffective";
            this.viewEffective.OptionsBehavior.Editable = false;
            this.viewEffective.OptionsView.ColumnAutoWidth = true;
            this.viewEffective.OptionsView.ShowGroupPanel = false;
            // companyCombo
            this.companyCombo.Location = new System.Drawing.Point(100, 6);
            this.companyCombo.Name = "companyCombo";
            this.companyCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.companyCombo.Size = new System.Drawing.Size(260, 20);
            this.companyCombo.TabIndex = 37;
            // companyStatic
            this.companyStatic.LinkedTo = this.companyCombo;
            this.companyStatic.Location = new System.Drawing.Point(6, 9);
            this.companyStatic.Name = "companyStatic";
            this.companyStatic.Size = new System.Drawing.Size(88, 17);
            this.companyStatic.TabIndex = 36;
            this.companyStatic.Text = "Empresa";
            // pageApprovalSequence
            this.pageApprovalSequence.Controls.Add(this.cmdUp);
            this.pageApprovalSequence.Controls.Add(this.cmdDown);
            this.pageApprovalSequence.Controls.Add(this.approvalSequenceSlipt);
            this.pageApprovalSequence.Controls.Add(this.cboPlace);
            this.pageApprovalSequence.Controls.Add(this.lblPlace);
            this.pageApprovalSequence.Name = "pageApprovalSequence";
            this.pageApprovalSequence.Size = new System.Drawing.Size(836, 477);
            this.pageApprovalSequence.Text = "Sequência de Aprovação";
            // approvalSequenceSlipt
            this.approvalSequenceSlipt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.approvalSequenceSlipt.Horizontal = false;
            this.approvalSequenceSlipt.Location = new System.Drawing.Point(6, 32);
            this.approvalSequenceSlipt.Name = "approvalSequenceSlipt";
            // approvalSequenceSlipt.Panel1
            this.approvalSequenceSlipt.Panel1.Controls.Add(this.grdApp);
            this.approvalSequenceSlipt.Panel1.Text = "Panel1";
            // approvalSequenceSlipt.Panel2
            this.approvalSequenceSlipt.Panel2.Controls.Add(this.grdUser);
            this.approvalSequenceSlipt.Panel2.Text = "Panel2";
            this.approvalSequenceSlipt.Size = new System.Drawing.Size(824, 406);
            this.approvalSequenceSlipt.SplitterPosition = 200;
            this.approvalSequenceSlipt.TabIndex = 0;
            this.approvalSequenceSlipt.Text = "approvalSequenceSlipt";
            // grdApp
            this.grdApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdApp.DontSavePosition = false;
            this.grdApp.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdApp.Location = new System.Drawing.Point(0, 0);
            this.grdApp.MainView = this.viewApp;
            this.grdApp.Name = "grdApp";
            this.grdApp.Size = new System.Drawing.Size(824, 200);
            this.grdApp.TabIndex = 0;
            this.grdApp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewApp});

            // viewApp
            this.viewApp.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewApp.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewApp.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewApp.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewApp.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewApp.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewApp.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewApp.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            
            this.viewApp.GridControl = this.grdApp;
            this.viewApp.Name = "viewApp";
            this.viewApp.OptionsCustomization.AllowGroup = false;
            this.viewApp.OptionsSelection.MultiSelect = true;
            this.viewApp.OptionsView.ColumnAutoWidth = true;
            this.viewApp.OptionsView.ShowGroupPanel = false;
            this.viewApp.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.viewApp_FocusedRowChanged);
            this.viewApp.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.ViewApp_CellValueChanged);
            // grdUser
            this.grdUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdUser.DontSavePosition = false;
            this.grdUser.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdUser.Location = new System.Drawing.Point(0, 0);
            this.grdUser.MainView = this.viewUser;
            this.grdUser.Name = "grdUser";
            this.grdUser.Size = new System.Drawing.Size(824, 201);
            this.grdUser.TabIndex = 0;
            this.grdUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUser});

            // viewUser
            this.viewUser.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewUser.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewUser.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewUser.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewUser.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewUser.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewUser.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewUser.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            
            this.viewUser.GridControl = this.grdUser;
            this.viewUser.Name = "viewUser";
            this.viewUser.OptionsCustomization.AllowGroup = false;
            this.viewUser.OptionsView.ColumnAutoWidth = true;
            this.viewUser.OptionsView.ShowGroupPanel = false;
            this.viewUser.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.viewUser_CellValueChanged);
            // cboPlace
            this.cboPlace.Location = new System.Drawing.Point(135, 6);
            this.cboPlace.Name = "cboPlace";
            this.cboPlace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboPlace.Size = new System.Drawing.Size(260, 20);
            this.cboPlace.TabIndex = 1;
            this.cboPlace.SelectedValueChanged += new System.EventHandler(this.cboPlace_SelectedValueChanged);
            // lblPlace
            this.lblPlace.LinkedTo = this.cboPlace;
            this.lblPlace.Location = new System.Drawing.Point(6, 9);
            this.lblPlace.Name = "lblPlace";
            this.lblPlace.Size = new System.Drawing.Size(123, 17);
            this.lblPlace.TabIndex = 0;
            this.lblPlace.Text = "Local da Aprovação";
            // cmdUp
            this.cmdUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUp.Location = new System.Drawing.Point(755, 446);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(75, 23);
            this.cmdUp.TabIndex = 2;
            this.cmdUp.Text = "Subir";
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // cmdDown
            this.cmdDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDown.Location = new System.Drawing.Point(674, 446);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(75, 23);
            this.cmdDown.TabIndex = 3;
            this.cmdDown.Text = "Descer";
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // pageApprovalSubstitute
            this.pageApprovalSubstitute.Controls.Add(this.groupBoxSubstitute);
            this.pageApprovalSubstitute.Controls.Add(this.chkHideLines);
            this.pageApprovalSubstitute.Name = "pageApprovalSubstitute";
            this.pageApprovalSubstitute.Size = new System.Drawing.Size(836, 477);
            this.pageApprovalSubstitute.Text = "Aprovador Substituto";
            // groupBoxSubstitute
            this.groupBoxSubstitute.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSubstitute.Controls.Add(this.gridAppSubstPattern);
            this.groupBoxSubstitute.Location = new System.Drawing.Point(6, 28);
            this.groupBoxSubstitute.Name = "groupBoxSubstitute";
            this.groupBoxSubstitute.Size = new System.Drawing.Size(824, 443);
            this.groupBoxSubstitute.TabIndex = 1;
            this.groupBoxSubstitute.TabStop = false;
            // gridAppSubstPattern
            this.gridAppSubstPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAppSubstPattern.DontSavePosition = false;
            this.gridAppSubstPattern.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppSubstPattern.Location = new System.Drawing.Point(6, 12);
            this.gridAppSubstPattern.MainView = this.viewAppSubstPattern;
            this.gridAppSubstPattern.Name = "gridAppSubstPattern";
            this.gridAppSubstPattern.Size = new System.Drawing.Size(812, 425);
            this.gridAppSubstPattern.TabIndex = 0;
            this.gridAppSubstPattern.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppSubstPattern});
            // viewAppSubstPattern
            this.viewAppSubstPattern.GridControl = this.gridAppSubstPattern;
            this.viewAppSubstPattern.Name = "viewAppSubstPattern";
            this.viewAppSubstPattern.OptionsView.ColumnAutoWidth = false;
            this.viewAppSubstPattern.OptionsView.ShowDetailButtons = false;
            this.viewAppSubstPattern.OptionsView.ShowGroupPanel = false;
            // chkHideLines
            this.chkHideLines.AutoSize = true;
            this.chkHideLines.DataSourceInformation = null;
            this.chkHideLines.Location = new System.Drawing.Point(9, 6);
            this.chkHideLines.Name = "chkHideLines";
            this.chkHideLines.Size = new System.Drawing.Size(286, 17);
            this.chkHideLines.TabIndex = 0;
            this.chkHideLines.Text = "Ocultar linhas com data final inferior a data do sistema";
            this.chkHideLines.UseVisualStyleBackColor = true;
            // cmdCancel
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(90, 524);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // cmdOk
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(9, 524);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // ApprovalConfigurationForm
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 560);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.tblApprovalConfiguration);
            this.IconOptions.ShowIcon = false;
            this.MinimumSize = new System.Drawing.Size(750, 480);
            this.Name = "ApprovalConfigurationForm";
            this.Text = "Configuração de Aprovações";
            ((System.ComponentModel.ISupportInitialize)(this.tblApprovalConfiguration)).EndInit();
            this.tblApprovalConfiguration.ResumeLayout(false);
            this.pageApprovalModel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.appSplit.Panel1)).EndInit();
            this.appSplit.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.appSplit.Panel2)).EndInit();
            this.appSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.appSplit)).EndInit();
            this.appSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.placeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeView)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEffective)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewEffective)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyCombo.Properties)).EndInit();
            this.pageApprovalSequence.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.approvalSequenceSlipt.Panel1)).EndInit();
            this.approvalSequenceSlipt.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.approvalSequenceSlipt.Panel2)).EndInit();
            this.approvalSequenceSlipt.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.approvalSequenceSlipt)).EndInit();
            this.approvalSequenceSlipt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPlace.Properties)).EndInit();
            this.pageApprovalSubstitute.ResumeLayout(false);
            this.pageApprovalSubstitute.PerformLayout();
            this.groupBoxSubstitute.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAppSubstPattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppSubstPattern)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Patterns Tab

        /// <summary>
        /// Formats the effective grid for ApprovalPattern, binds the patterns for the current
        /// company and place, hides the key and flag columns, and fits column widths to the data.
        /// </summary>
        private void FormatPatterns(DBContractOne db)
        {
            viewEffective.FormatGrid<ApprovalPattern>(new DBContractOne());
            GetCurrentPattern();
            viewEffective.SetVisible(new List<string>
            {
                ApprovalPattern.FieldsName.Id,
                ApprovalPattern.FieldsName.CompanyId,
                ApprovalPattern.FieldsName.PlaceId,
                ApprovalPattern.FieldsName.IsAuto,
                ApprovalPattern.FieldsName.HasRange,
                ApprovalPattern.FieldsName.HasSeq ,
                ApprovalPattern.FieldsName.HasQuery
            }, false);
            viewEffective.BestFitColumns();
        }

        private void FormatCompany(DBContractOne dbContractOne)
        {
            // The handler is attached after the combo is filled, so only selections made later
            // trigger a reload of the patterns.
            companyCombo.FillValues<CompanySource>(dbContractOne, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
            companyCombo.SelectedValueChanged += CompanyComboSelectedValueChanged;
        }

        /// <summary>
        /// Sets the place grid's focused handle to -300 and then calls the place handler directly.
        /// The effective grid is rebuilt from whatever company and place selection results; when
        /// either is missing it binds an empty list.
        /// </summary>
        private void CompanyComboSelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                placeView.FocusedRowHandle = -300;
                PlaceViewFocusedRowChanged(placeView, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(-300, 0));
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Shared by company changes and place focus changes. An exception while loading is shown
        /// to the user instead of escaping the event.
        /// </summary>
        private void PlaceViewFocusedRowChanged(
            object sender,
            DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e
        )
        {
            try
            {
                GetCurrentPattern();
            }
            catch(Exception Exception)
            {
                ShowMessageError(Exception);
            }
        }

        /// <summary>
        /// GetPatterns returns an empty list when the company or place is unselected, so the grid
        /// is cleared rather than left showing stale rows.
        /// </summary>
        private void GetCurrentPattern() => grdEffective.DataSource = GetPatterns();

        #endregion

        #region Configuration Tab

        /// <summary>
        /// Only the places listed below are offered: those 010's ApprovalServiceFactory runs
        /// approvals for. Their descriptions are translated in place before binding.
        /// </summary>
        private void FormatPlace(DBContractOne db)
        {
            placeView.FormatGrid<ApprovalPlace>(db);
            placeView.SetVisbleOnly(new List<string> { ApprovalPlace.FieldsName.Description });
            var listOfApprovalPlaceEnum = new List<ApprovalPlaceEnum> {
                ApprovalPlaceEnum.Quotation,
                ApprovalPlaceEnum.RequestPurchase,
                ApprovalPlaceEnum.Contract,
                ApprovalPlaceEnum.Measurement,
                ApprovalPlaceEnum.ContractAdditive,
                ApprovalPlaceEnum.MeasurementDocuments,
                ApprovalPlaceEnum.ContractModification,
                ApprovalPlaceEnum.DisagreementContract
            };
            // Loads every place, then keeps those in the enum list. A place missing from that list
            // never shows in the grid, even if it exists in the table.
            var listOfApprovalPlace =
                DBContractOne.GetAll<ApprovalPlace>()
                .Where(c => listOfApprovalPlaceEnum.Contains(c.ID))
                .ToList();
            listOfApprovalPlace.ForEach(c => c.Description = LanguageExtension.i18n(c.Description));
            placeGrid.DataSource = listOfApprovalPlace;
            // Attached after binding, so the initial bind does not go through
            // PlaceViewFocusedRowChanged.
            placeView.FocusedRowChanged += PlaceViewFocusedRowChanged;
        }

        private void cmdNewEffective_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAddPattern();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// FillClass throws when no company or place is selected, and the message is shown by the
        /// click handler. The child form is modeless; its FormClosed rebinds the effective grid
        /// only if it closes with OK.
        /// </summary>
        private void ShowAddPattern()
        {
            var pattern = FillClass();
            pattern.AddDefaultRange();
            var patternForm = new ApprovalModelManagerForm(Obberel.UI.BoFormMode.Add, _patternService, pattern);
            patternForm.Show();
            patternForm.FormClosed += Form_FormClosed;
        }

        /// <summary>
        /// The pattern sent to the edit form is the one returned by _patternService.GetByKey for
        /// the selected row's Id, not the grid row object.
        /// </summary>
        private void ShowUpdatePattern()
        {
            var pattern = viewEffective.GetSelected<ApprovalPattern>();
            if (pattern is null) throw new Exception(LanguageExtension.i18n("Não existe vigência selecionada!"));

            var patternFind = _patternService.GetByKey(pattern.Id);

            var patternForm = new ApprovalModelManagerForm(Obberel.UI.BoFormMode.Edit, _patternService, patternFind);
            patternForm.Show();
            patternForm.FormClosed += Form_FormClosed;
        }

        /// <summary>
        /// Builds a new pattern for the selected place and company. It throws when no company or
        /// place is selected.
        /// </summary>
        private ApprovalPattern FillClass()
        {
            var pattern = DBContractOne.CreateObject<ApprovalPattern>();
            var placeClass = placeView.GetSelected<ApprovalPlace>();
            var company = companyCombo.Selected;
            if (company is null) throw new Exception(LanguageExtension.i18n("Nenhuma empresa selecionada"));
            if (placeClass is null) throw new Exception(LanguageExtension.i18n("Nenhum local de aprovação selecionado"));

            pattern.PlaceId = placeClass.ID.To<int>();
            pattern.CompanyId = company.Value.To<int>();
            // Patterns for the disagreement-contract place are created with IsAuto and HasRange turned off. Other
            // places keep the defaults from CreateObject.
            if (placeClass.ID != ApprovalPlaceEnum.DisagreementContract) return pattern;
            pattern.IsAuto = false;
            pattern.HasRange = false;
            return pattern;
        }

        /// <summary>
        /// Filters patterns by both company id and place id. For example, company 3 with the
        /// contract place returns only that pair's effective periods.
        /// </summary>
        private List<ApprovalPattern> GetPatterns()
        {
            var placeClass = placeView.GetSelected<ApprovalPlace>();
            var company = companyCombo.Selected;

            if (company is null || placeClass is null) return new List<ApprovalPattern>();
            
            var lines = DBContractOne.GetAll<ApprovalPattern>(
               new KeyValuePair<string, object>(ApprovalPattern.FieldsName.CompanyId, company.Value.To<int>()),
               new KeyValuePair<string, object>(ApprovalPattern.FieldsName.PlaceId, placeClass.ID)
            );
            return lines;
        }

        private void CmdUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUpdatePattern();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Removes the selected grid row after a Yes answer and then rebinds. Any answer other than
        /// Yes leaves it untouched.
        /// </summary>
        private void CmdRemoveEffective_Click(object sender, EventArgs e)
        {
            try
            {
                var pattern = viewEffective.GetSelected<ApprovalPattern>();
                if (pattern is null ) throw new Exception(LanguageExtension.i18n("Não existe vigência selecionada!"));

                var question = MessageBox(LanguageExtension.i18n("Deseja remover a Vigência selecionada?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (question != DialogResult.Yes) return;
                pattern.Remove();
                GetCurrentPattern();

            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                FillAppPlacesWhenCloseForm(sender);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Ignores closes once this form is disposed, closes from other senders, and closes without
        /// OK. Only a confirmed change triggers the reload and the success message.
        /// </summary>
        private void FillAppPlacesWhenCloseForm(object sender)
        {
            if (IsDisposed || sender is null) return;
            if (sender is not ApprovalModelManagerForm form) return;
            if (!DialogResult.OK.Equals(form.DialogResult)) return;
            GetCurrentPattern();
            
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Unlike the other buttons, an empty selection returns silently here instead of showing a
        /// message.
        /// </summary>
        private void btnCopyTo_Click(object sender, EventArgs e)
        {
            try
            {
                var pattern = viewEffective.GetSelected<ApprovalPattern>();
                if (pattern is null) return;

                var patternFind = _patternService.GetByKey(pattern.Id);

                var approvalModelCopyForm = new ApprovalModelCopyForm(patternFind);
                approvalModelCopyForm.Show();
                approvalModelCopyForm.FormClosed += CopyForm_FormClosed;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// The sender is cast directly, so this handler must be attached only to an
        /// ApprovalModelCopyForm. A non-OK close or a disposed parent skips the reload.
        /// </summary>
        private void CopyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var form = (ApprovalModelCopyForm)sender;
                if (!DialogResult.OK.Equals(form.DialogResult) || IsDisposed) return;               
                GetCurrentPattern();

            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void btnDuplicate_Click(object sender, EventArgs e)
        {
            try
            {
                ShowDuplicatePattern();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Builds a new pattern in Add state with the source's company, place, effective date and
        /// flags, leaving its Id unset. The service then copies the remaining content, and the user
        /// reviews it in an Add-mode editor before anything is stored.
        /// </summary>
        private void ShowDuplicatePattern()
        {
            var patternSeleted = viewEffective.GetSelected<ApprovalPattern>();

            if (patternSeleted is null) throw new Exception(LanguageExtension.i18n("Não existe vigência selecionada!"));

            var patternFind = _patternService.GetByKey(patternSeleted.Id);

            var patternTarget = DBContractOne.CreateObject<ApprovalPattern>();

            patternTarget.StateRecord = Obberel.DI.eState.Add;
            patternTarget.CompanyId = patternFind.CompanyId;
            patternTarget.EffectiveDate = patternFind.EffectiveDate;
            patternTarget.IsAuto = patternFind.IsAuto;
            patternTarget.HasQuery = patternFind.HasQuery;
            patternTarget.HasRange = patternFind.HasRange;
            patternTarget.HasSeq = patternFind.HasSeq;
            patternTarget.PlaceId = patternFind.PlaceId;

            _patternService.CopyApprovalPatternFields(patternFind, patternTarget);

            var patternForm = new ApprovalModelManagerForm(Obberel.UI.BoFormMode.Add, _patternService, patternTarget);
            patternForm.Show();
            patternForm.FormClosed += Form_FormClosed;
        }

        #endregion

        #region Sequence Tab

        /// <summary>
        /// The PlaceId column is formatted as a lookup that shows the place description. Id and
        /// PlaceId are then hidden, and only Name is editable. Adds, removes and list changes all
        /// route into MarkSequenceChanged, the remove path through validation first.
        /// </summary>
        private void FormatApprov(DBContractOne db)
        {
            var paramPlaceChannelType = GridViewExtensionAdapter.CreateFormatGridParam<ApprovalPlace>(db,
                ApprovalSequence.FieldsName.PlaceId,
                ApprovalPlace.FieldsName.ID,
               ApprovalPlace.FieldsName.Description);

             // Built with the initial empty _sequences. The real lines arrive through
             // FillSequenceAll after LoadSequences.
             _seqGridViewEdit = new GridViewEditable<ApprovalSequence>(viewApp, _sequences, paramPlaceChannelType);
            _seqGridViewEdit.OnAddList += GridViewEdit_OnAddList;
            _seqGridViewEdit.OnRemoveList += GridViewEdit_OnRemoveList;
            _seqGridViewEdit.OnChangeList += GridViewEdit_OnChangeList;
            viewApp.SetVisible(new List<string> { ApprovalSequence.FieldsName.Id, ApprovalSequence.FieldsName.PlaceId }, false);
            viewApp.SetEditable(new List<string> { ApprovalSequence.FieldsName.Name }, true);
        }

        /// <summary>
        /// Replaces the whole list with new objects, so the grid must be refilled through
        /// FillSequenceAll afterwards. GetByKey is called on every element, once per sequence.
        /// </summary>
        private void LoadSequences()
        {
            _sequences = DBContractOne.GetAll<ApprovalSequence>();
            _sequences.ForEach(c => c.GetByKey());
        }

        /// <summary>
        /// The user grid starts empty and is filled per sequence on focus change. UserName is the
        /// only editable column, and the sequence id and row id are hidden.
        /// </summary>
        private void FormatUser(DBContractOne db)
        {
            var paramUser = _gridViewExtensionsHelper.RegularUserCodeExtension(ApprovalPatternSeqUser.FieldsName.UserName);
            _userGridViewEdit = new GridViewEditable<ApprovalSequenceUser>(viewUser, new List<ApprovalSequenceUser>(),paramUser);
            viewUser.SetEditable(new List<string> {ApprovalSequenceUser.FieldsName.UserName }, true);
            viewUser.SetVisible(new List<string> { ApprovalSequenceUser.FieldsName.SequenceId, ApprovalSequenceUser.FieldsName.Id }, false);
            _userGridViewEdit.OnRemoveList += UserGridViewEdit_OnRemoveList;
            _userGridViewEdit.OnAddList += UserGridViewEdit_OnAddList;
        }

        private void UserGridViewEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                MarkSequenceChanged();
            }
            catch (Exception exception)
            {
               ShowMessageError(exception);
            }
        }

        private void UserGridViewEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                MarkSequenceChanged();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void GridViewEdit_OnChangeList(object sender, EventArgs e)
        {
            MarkSequenceChanged();
        }

        /// <summary>
        /// Before a sequence leaves the grid, the place-specific validator checks the row and
        /// throws to block the removal. Places without a case are removed with no check. Any
        /// exception, including one from a null cboPlace selection, sets e.Cancel and shows the
        /// message on the status bar.
        /// </summary>
        private void GridViewEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var row = e.item as ApprovalSequence;
                var placeId = cboPlace.Selected.Value.To<int>();
                switch (placeId)
                {
                    case (int)ApprovalPlaceEnum.ContractAdditive:
                        ApprovalSequence.ValidRemoveAdditiveApprovalSeq(row);
                        break;
                    case (int)ApprovalPlaceEnum.DownPayment:
                        ApprovalSequence.ValidRemoveDownPaymentApprovalSequence(row);
                        break;
                    case (int)ApprovalPlaceEnum.Measurement:
                        ApprovalSequence.ValidRemoveMeasurementApproval(row);
                        break;
                    case (int)ApprovalPlaceEnum.DisagreementContract:
                        ApprovalSequence.ValidRemoveDisagreementContractApproval(row);
                        break;
                    case (int)ApprovalPlaceEnum.GuaranteePayment:
                        ApprovalSequence.ValidRemoveGuaranteePaymentApprovalSequence(row);
                        break;
                }
                MarkSequenceChanged();
            }
            catch (Exception exception)
            {
                SetTextOnStatusBar(exception.Message, Obberel.UI.BoMessageTime.Waiting, Obberel.UI.BoStatusBarMessageType.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The new row takes the current place and goes into the master list, and PutInSequence
        /// then runs over the whole list. Without a selected place the row is left unchanged and
        /// the form is not marked changed.
        /// </summary>
        private void GridViewEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            var approvalSequence = e.item as ApprovalSequence;
            if (approvalSequence is null || cboPlace.Selected is null) return;
            approvalSequence.PlaceId = cboPlace.Selected.Value.To<int>();
            _sequences.Add(approvalSequence);
            ApprovalSequence.PutInSequence(_sequences);
            MarkSequenceChanged();
        }

        private void cboPlace_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                FillSequenceAll();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Guarded because cboPlace can change before FormatApprov has built the grid wrapper.
        /// </summary>
        private void FillSequenceAll()
        {
            if (cboPlace.Selected is null || _seqGridViewEdit is null) return;

            var placeId = cboPlace.Selected.Value.To<int>();
            _seqGridViewEdit.Lines = _sequences.Where(c => c.PlaceId == placeId).ToList();
            _seqGridViewEdit.FillAll();
            // int.MinValue is DevExpress's invalid row handle, so no copy-back happens. A real
            // previous handle would point into the newly bound rows and give the old approvers to
            // the wrong sequence.
            RaiseFocusedRowOnApproval(int.MinValue);
        }

        /// <summary>
        /// Simulates a focus change from pPrevRowHandle to the current row, so approvers are copied
        /// back and reloaded without the user moving focus.
        /// </summary>
        private void RaiseFocusedRowOnApproval(int pPrevRowHandle)
        {
            viewApp_FocusedRowChanged(viewApp, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(pPrevRowHandle, viewApp.FocusedRowHandle));
        }

        private void ViewApp_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                MarkSequenceChanged();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// First stores the user grid's lines as a new Approvers list on the row that lost focus
        /// and marks it modified. Then it shows the approvers of the newly focused row. For
        /// example, moving from row 0 to row 1 saves the grid's three approvers into row 0 and then
        /// shows row 1's list. A row with no Approvers shows an empty grid and is not given a list.
        /// </summary>
        private void viewApp_FocusedRowChanged(
            object sender,
            DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e
        )
        {
            try
            {
                // Focus events can arrive before FormatUser has run, because FormatApprov binds
                // viewApp first.
                if (_userGridViewEdit is null) return;
                if (viewApp.IsValidRowHandle(e.PrevFocusedRowHandle))
                {
                    if (viewApp.GetRow(e.PrevFocusedRowHandle) is ApprovalSequence oldRow)
                    {
                        oldRow.Approvers = new List<ApprovalSequenceUser>();
                        _userGridViewEdit.Lines.ToList().ForEach(c => oldRow.Approvers.Add(c));
                        oldRow.SetModifyState();
                    }
                }

                var row = viewApp.GetRow(e.FocusedRowHandle) as ApprovalSequence;
                if (row is null)
                {
                    _userGridViewEdit.Lines = new List<ApprovalSequenceUser>();
                    _userGridViewEdit.FillAll();
                    return;
                }

                _userGridViewEdit.Lines = row.Approvers ?? new List<ApprovalSequenceUser>();
                _userGridViewEdit.FillAll();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void viewUser_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            MarkSequenceChanged();
        }

        /// <summary>
        /// Every sequence or approver edit ends here. The flag makes cmdOk save sequences, and the
        /// mode switch makes the OK button save rather than close.
        /// </summary>
        private void MarkSequenceChanged()
        {
            _sequenceChanged = true;
            UpdateFormModeIfNeeded(BoFormMode.Edit);
        }

        /// <summary>
        /// Needs both a focused ApprovalSequence and a selected place. The move runs on that
        /// place's subset, which holds the same objects as _sequences, and the grid is then
        /// refilled with the reordered subset.
        /// </summary>
        private void cmdUp_Click(object sender, EventArgs e)
        {
            try
            {
                if ((viewApp.GetRow(viewApp.FocusedRowHandle) is not ApprovalSequence approvalSequence) ||
                    cboPlace.Selected is null) return;
                var placeId = cboPlace.Selected.Value.To<int>();
                var approvalSequences = _sequences.Where(c => c.PlaceId == placeId).ToList();
                ApprovalSequence.MoveUp(approvalSequences, approvalSequence);
                _seqGridViewEdit.Lines = approvalSequences;
                _seqGridViewEdit.FillAll();
                MarkSequenceChanged();
            }

            catch (Exception exception)
            {
               ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Mirror of cmdUp_Click, using ApprovalSequence.MoveDown on the place subset.
        /// </summary>
        private void cmdDown_Click(object sender, EventArgs e)
        {
            try
            {
                if ((viewApp.GetRow(viewApp.FocusedRowHandle) is not ApprovalSequence approvalSequence) ||
                    cboPlace.Selected is null) return;
                var placeId = cboPlace.Selected.Value.To<int>();
                var approvalSequences = _sequences.Where(c => c.PlaceId == placeId).ToList();
                ApprovalSequence.MoveDown(approvalSequences, approvalSequence);
                _seqGridViewEdit.Lines = approvalSequences;
                _seqGridViewEdit.FillAll();
                MarkSequenceChanged();
            }

            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        #endregion Sequence Tab

        #region App Substitute Tab
        
        /// <summary>
        /// The context menu strip must already exist. CreateContextViewLineLog, called earlier from
        /// FormatSubstituteControls, adds its item to the same strip.
        /// </summary>
        private void SetSubstituteEvents()
        {
            chkHideLines.CheckedChanged += ChkHideLines_CheckedChanged;
            _gridViewAppSubstitute.OnAddList += GridViewAppSubstitute_OnAddList;
            _gridViewAppSubstitute.OnChangeList += GridViewAppSubstitute_OnChangeList;
            _gridViewAppSubstitute.OnRemoveList += GridViewAppSubstitute_OnRemoveList;
            viewAppSubstPattern.CellValueChanged += ViewAppSubstPattern_CellValueChanged;
            viewAppSubstPattern.ValidatingEditor += ViewAppSubstPattern_ValidatingEditor;
            viewAppSubstPattern.ShowingEditor += ViewAppSubstPattern_ShowingEditor;
            viewAppSubstPattern.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
        }
        
        /// <summary>
        /// If there are unsaved substitute edits and the user declines, the checkbox is flipped
        /// back with the handler detached so the revert does not run this method again. Otherwise
        /// the grid reloads under the new filter, and the form returns to View unless sequence
        /// edits are still pending.
        /// </summary>
        private void ChkHideLines_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (_substituteChanged && !FormHelper.UserConfirm(this, LanguageExtension.i18n("Se continuar irá perder os dados não salvos, deseja continuar?")))
                {
                    chkHideLines.CheckedChanged -= ChkHideLines_CheckedChanged;
                    chkHideLines.Checked = !chkHideLines.Checked;
                    chkHideLines.CheckedChanged += ChkHideLines_CheckedChanged;
                    return;
                }
                FillGridAppSubstitute();
                _substituteChanged = false;
                if (!_sequenceChanged) UpdateFormModeIfNeeded(Obberel.UI.BoFormMode.View);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// New rows get default dates and mark the substitutes as changed. An exception cancels the
        /// add.
        /// </summary>
        private void GridViewAppSubstitute_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) return;

                SetDateStartAndDateEnd(appSubstitute);
                SetSubstituteUpdateFormMode(appSubstitute);
            }
            catch (Exception exception)
            {
                e.Cancel = true;
                ShowMessageError(exception);
            }
        }

        private void GridViewAppSubstitute_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) return;

                SetSubstituteUpdateFormMode(appSubstitute);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Rows that are not in Add state, meaning they are already stored, cannot be removed; the
        /// removal is cancelled with a status bar message. A removable row is taken out of Lines
        /// and the form switches to Edit.
        /// </summary>
        private void GridViewAppSubstitute_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));
                if (!Verify.IsEqualStateRecord(appSubstitute, Obberel.DI.eState.Add))
                {
                    e.Cancel = true;
                    SetTextOnStatusBar(LanguageExtension.i18n("Não é permitido remover após configuração adicionada."), 
                        Obberel.UI.BoMessageTime.Waiting,
                        Obberel.UI.BoStatusBarMessageType.Error
                    );
                    return;
                }

                if (Obberel.DI.eState.Add.Equals(appSubstitute.StateRecord)) _gridViewAppSubstitute.Lines.Remove(appSubstitute);
                else appSubstitute.StateRecord = Obberel.DI.eState.Remove;
                _substituteChanged = true;
                UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Edit);
                SetTextButtonTranslation(cmdOk, Obberel.UI.BoFormMode.Edit);
            }
            catch (Exception exception)
            {
                e.Cancel = true;
                ShowMessageError(exception);
            }
        }

        private void ViewAppSubstPattern_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) return;

                SetSubstituteUpdateFormMode(appSubstitute);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Keeps start on or before end. For example, a row ending on day 10 rejects a start on day
        /// 12, and a row starting on day 10 rejects an end on day 8. The editor stays open showing
        /// ErrorText.
        /// </summary>
        private void ViewAppSubstPattern_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) return;

                if (IsEditingDateStart() && e.Value.To<DateTime>() > appSubstitute.DateEnd) 
                    throw new Exception(LanguageExtension.i18n("Data inicial não pode ser superior a data final"));

                if (IsEditingDateEnd() && e.Value.To<DateTime>() < appSubstitute.DateStart)
                    throw new Exception(LanguageExtension.i18n("Data final não pode ser inferior a data inicial"));
            }
            catch (Exception exception)
            {
                e.ErrorText = exception.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// The Active and Pattern cells can be edited on any row. Every other cell opens an editor
        /// only while the row is in Add state.
        /// </summary>
        private void ViewAppSubstPattern_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) e.Cancel = true;

                e.Cancel = !IsEditingActive() && !IsEditingPattern() &&
                           !Verify.IsEqualStateRecord(appSubstitute, Obberel.DI.eState.Add);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Each time the menu opens, its first item is enabled only for rows in Add state. With no
        /// selection an error message is shown instead.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));
                if (sender is ContextMenuStrip menu && menu.Items.Count > 0)
                    menu.Items[0].Enabled = Verify.IsEqualStateRecord(appSubstitute, Obberel.DI.eState.Add);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Creates the wrapper first, then formats the date columns and applies the visible and
        /// editable column lists.
        /// </summary>
        private void FormatGridAppSubstitute()
        {
            SetGridAppSubstitute();
            FormatSubstituteColumns();
            viewAppSubstPattern.SetVisbleOnly(GetVisibleAppSubstituteColumns());
            viewAppSubstPattern.SetEditableOnly(GetEditableAppSubstituteColumns());
        }

        private void SetGridAppSubstitute()
        {
            _gridViewAppSubstitute = new GridViewEditable<ApprovalSubstitute>(viewAppSubstPattern, new List<ApprovalSubstitute>());
        }

        private void FormatSubstituteColumns()
        {
            GridViewFormatHelper.FormatDateColumn(viewAppSubstPattern, "dd/MM/yyyy HH:mm",
                ApprovalSubstitute.FieldsName.CreateDate, ApprovalSubstitute.FieldsName.UpdateDate);
        }

        /// <summary>
        /// Id, CreateDate, UpdateDate and UserName are shown but left out of the editable list, so
        /// they stay read-only.
        /// </summary>
        private List<string> GetVisibleAppSubstituteColumns()
        {
            return new List<string>
            {
                ApprovalSubstitute.FieldsName.Id,
                ApprovalSubstitute.FieldsName.UserApprovalCode,
                ApprovalSubstitute.FieldsName.UserApprovalName,
                ApprovalSubstitute.FieldsName.UserSubstituteCode,
                ApprovalSubstitute.FieldsName.UserSubstituteName,
                ApprovalSubstitute.FieldsName.DateStart,
                ApprovalSubstitute.FieldsName.DateEnd,
                ApprovalSubstitute.FieldsName.Active,
                ApprovalSubstitute.FieldsName.CreateDate,
                ApprovalSubstitute.FieldsName.UpdateDate,
                ApprovalSubstitute.FieldsName.UserName
            };
        }

        private List<string> GetEditableAppSubstituteColumns()
        {
            return new List<string>
            {
                ApprovalSubstitute.FieldsName.UserApprovalCode,
                ApprovalSubstitute.FieldsName.UserApprovalName,
                ApprovalSubstitute.FieldsName.UserSubstituteCode,
                ApprovalSubstitute.FieldsName.UserSubstituteName,
                ApprovalSubstitute.FieldsName.DateStart,
                ApprovalSubstitute.FieldsName.DateEnd,
                ApprovalSubstitute.FieldsName.Active
            };
        }

        /// <summary>
        /// Links the approver code and name columns to a user picker. The query given here is
        /// replaced each time the picker opens, by ChooseUserApproval_BeforeTryGetRecord.
        /// </summary>
        private void CreateChooseUserApproval(string companyDb)
        {
            var query = _appSubstServ.GetUsersQuery(companyDb, "N");
            var chooseFrom = new ChooseFromListHelper(
                viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserApprovalCode],
                viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserApprovalName],
                query, User.FieldsName.USER_CODE, User.FieldsName.U_NAME, LanguageExtension.i18n("Usuários")
            );

            chooseFrom.VisbleColumns.Add(User.FieldsName.USER_CODE);
            chooseFrom.VisbleColumns.Add(User.FieldsName.U_NAME);
            chooseFrom.VisbleColumns.Add(User.FieldsName.Locked);
            chooseFrom.VisbleColumns.Add(Obberel.DI.B1.Departments.Department.FieldsName.Name);
            chooseFrom.BeforeTryGetRecord += ChooseUserApproval_BeforeTryGetRecord;
            chooseFrom.AfterTryGetRecord += ChooseUserApproval_AfterTryGetRecord;
        }

        /// <summary>
        /// Builds a fresh query on every open, so conditions do not pile up across opens. It leaves
        /// out the approver already on the row and keeps only users in REGULAR_GROUP.
        /// </summary>
        private void ChooseUserApproval_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var chooseFromListHelper = sender as ChooseFromListHelper;

                var query = _appSubstServ.GetUsersQuery(_companyDb, "N");
                var user = new User(Program.GetCompanyDb());
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is not null && !string.IsNullOrEmpty(appSubstitute.UserApprovalCode))
                    query.Where.Add(new QueryParam(user.Collumns[User.FieldsName.USER_CODE], Obberel.DI.eCondition.Diferent, appSubstitute.UserApprovalCode));
                query.Where.Add(new QueryParam(user.Collumns[User.FieldsName.GROUPS], Obberel.DI.eCondition.Equals, REGULAR_GROUP));

                chooseFromListHelper.Query = query;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Copies the picked user's code and name onto the selected row and adds it to Lines if it
        /// is not there. It then fills default dates and marks the substitutes as changed.
        /// </summary>
        private void ChooseUserApproval_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) return;

                appSubstitute.UserApprovalCode = e.Record[User.FieldsName.USER_CODE].ToString();
                appSubstitute.UserApprovalName = e.Record[User.FieldsName.U_NAME].ToString();
                if(!_gridViewAppSubstitute.Lines.Contains(appSubstitute))_gridViewAppSubstitute.Lines.Add(appSubstitute);
                SetDateStartAndDateEnd(appSubstitute);
                SetSubstituteUpdateFormMode(appSubstitute);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Same picker setup as the approver one, bound to the substitute code and name columns
        /// with its own handlers.
        /// </summary>
        private void CreateChooseUserSubstitute(string companyDb)
        {
            var query = _appSubstServ.GetUsersQuery(companyDb, "N");
            var chooseFrom = new ChooseFromListHelper(
                viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserSubstituteCode],
                viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserSubstituteName],
                query, User.FieldsName.USER_CODE, User.FieldsName.U_NAME, LanguageExtension.i18n("Usuários")
            );

            chooseFrom.VisbleColumns.Add(User.FieldsName.USER_CODE);
            chooseFrom.VisbleColumns.Add(User.FieldsName.U_NAME);
            chooseFrom.VisbleColumns.Add(User.FieldsName.Locked);
            chooseFrom.VisbleColumns.Add(Obberel.DI.B1.Departments.Department.FieldsName.Name);
            chooseFrom.BeforeTryGetRecord += ChooseUserSubstitute_BeforeTryGetRecord;
            chooseFrom.AfterTryGetRecord += ChooseUserSubstitute_AfterTryGetRecord;
        }

        /// <summary>
        /// Same query building as for the approver, but it leaves out the substitute already on the
        /// row.
        /// </summary>
        private void ChooseUserSubstitute_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var chooseFromListHelper = sender as ChooseFromListHelper;

                var query = _appSubstServ.GetUsersQuery(_companyDb, "N");
                var user = new User(Program.GetCompanyDb());
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is not null && !string.IsNullOrEmpty(appSubstitute.UserSubstituteCode))
                    query.Where.Add(new QueryParam(user.Collumns[User.FieldsName.USER_CODE], Obberel.DI.eCondition.Diferent, appSubstitute.UserSubstituteCode));
                query.Where.Add(new QueryParam(user.Collumns[User.FieldsName.GROUPS], Obberel.DI.eCondition.Equals, REGULAR_GROUP));

                chooseFromListHelper.Query = query;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Writes the chosen user into the substitute fields. The steps after that match the
        /// approver handler.
        /// </summary>
        private void ChooseUserSubstitute_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) return;

                appSubstitute.UserSubstituteCode = e.Record[User.FieldsName.USER_CODE].ToString();
                appSubstitute.UserSubstituteName = e.Record[User.FieldsName.U_NAME].ToString();
                if(!_gridViewAppSubstitute.Lines.Contains(appSubstitute))_gridViewAppSubstitute.Lines.Add(appSubstitute);
                SetDateStartAndDateEnd(appSubstitute);
                SetSubstituteUpdateFormMode(appSubstitute);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// AllowEdit together with ReadOnly lets the cell's button be pressed while its text cannot
        /// be typed. The button opens the place selection for the row.
        /// </summary>
        private void AddColumnPatterns()
        {
            var clmApp = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                FieldName = ApprovalSubstitute.FieldsName.Pattern,
                Caption = ApprovalSubstitute.FieldsDescription.Pattern,
                Visible = true,
                OptionsColumn = { AllowEdit = true, ReadOnly = true }
            };

            viewAppSubstPattern.Columns.Add(clmApp);
            viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.Pattern]
                .SetLinkedButton(AppSubstPatternFormDefLinkedButtonClick, false);

            clmApp.VisibleIndex = viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.DateEnd].VisibleIndex + 1;
        }

        /// <summary>
        /// Applies only to new rows whose start is still DateTime.MinValue. Both dates become the
        /// server date with time cleared, giving a one-day range that ValidatingEditor then keeps
        /// ordered.
        /// </summary>
        private void SetDateStartAndDateEnd(ApprovalSubstitute appSubstitute)
        {
            if (DateTime.MinValue.Equals(appSubstitute.DateStart) && Obberel.DI.eState.Add.Equals(appSubstitute.StateRecord))
                appSubstitute.DateEnd = appSubstitute.DateStart = DBContractOne.GetServerDate().Date;
        }

        /// <summary>
        /// Requires an approver first. Rows in Add state open the place selection editable, and
        /// others open it read-only. The modeless form's OK close applies the chosen places to the
        /// captured row and marks the substitutes as changed.
        /// </summary>
        private void AppSubstPatternFormDefLinkedButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs buttonPressedEventArgs)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null) return;
                if (string.IsNullOrEmpty(appSubstitute.UserApprovalCode))
                    throw new Exception(LanguageExtension.i18n("Informe um aprovador"));

                var formMode = Obberel.DI.eState.Add.Equals(appSubstitute.StateRecord) ? 
                    Obberel.UI.BoFormMode.Edit : Obberel.UI.BoFormMode.ReadOnly;

                var placeIds = appSubstitute.Places.Select(c => c.PlaceId);
                var form = new ApprovalPlaceSelectionForm(formMode, placeIds);
                form.Show();
                form.FormClosed +=
                    (s, e) =>
                    {
                        if (IsDisposed || form is null) return;
                        if (!DialogResult.OK.Equals(form.DialogResult)) return;
                        appSubstitute.AddOrRemoveAppSubstitutePlace(form.ApprovalPlacesSelecteds);
                        SetSubstituteUpdateFormMode(appSubstitute);
                    };
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void CreateContextViewLineLog()
        {
            viewAppSubstPattern.GridControl.ContextMenuStrip.Items.Add(LanguageExtension.i18n("Visualizar Log"),
                Properties.Resources.logicon,
                MenuShowMsrLineLog);
        }

        /// <summary>
        /// Rows still in Add state have nothing stored to log, so the log window opens only for
        /// persisted rows.
        /// </summary>
        private void MenuShowMsrLineLog(object sender, EventArgs e)
        {
            try
            {
                var appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute is null || Obberel.DI.eState.Add.Equals(appSubstitute.StateRecord)) return;

                var logTable = new Obberel.DI.Logs.TableAdapterLog(appSubstitute);
                var form = new ChangeLogForm(logTable);
                form.Show();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Starting checked means the first fill hides lines whose end date is before the system
        /// date. This runs before the CheckedChanged handler is attached, so it causes no reload.
        /// </summary>
        private void FormatSubstituteControls()
        {
            CreateContextViewLineLog();
            chkHideLines.Checked = true;
        }

        /// <summary>
        /// Chooses between the date-filtered and the full list from the service, loads each line's
        /// places, and replaces the grid's lines, which drops any unsaved edits.
        /// </summary>
        private void FillGridAppSubstitute()
        {
            var lines = chkHideLines.Checked ? _appSubstServ.GetByDateEnd() : _appSubstServ.GetAll();
            lines.ForEach(c => c.FillPlaces());
            _gridViewAppSubstitute.Lines = lines;
            _gridViewAppSubstitute.FillAll();
            viewAppSubstPattern.BestFitColumns();
        }

        /// <summary>
        /// These checks compare the focused column's FieldName, so they reflect the cell being
        /// edited when the editor events fire.
        /// </summary>
        private bool IsEditingDateStart() => viewAppSubstPattern.FocusedColumn.FieldName.Equals(ApprovalSubstitute.FieldsName.DateStart);

        private bool IsEditingDateEnd() => viewAppSubstPattern.FocusedColumn.FieldName.Equals(ApprovalSubstitute.FieldsName.DateEnd);

        private bool IsEditingActive() => viewAppSubstPattern.FocusedColumn.FieldName.Equals(ApprovalSubstitute.FieldsName.Active);

        private bool IsEditingPattern() => viewAppSubstPattern.FocusedColumn.FieldName.Equals(ApprovalSubstitute.FieldsName.Pattern);

        /// <summary>
        /// Marks the row modified and the substitutes as changed, then puts the form in Edit. It
        /// relabels the button even when the form is already in Edit.
        /// </summary>
        private void SetSubstituteUpdateFormMode(ApprovalSubstitute row)
        {
            row.SetModifyState();
            _substituteChanged = true;
            UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Edit);
            SetTextButtonTranslation(cmdOk, Obberel.UI.BoFormMode.Edit);
        }
        
        /// <summary>
        /// Run before saving. Added lines need use permission on ApprovalSubstituteAdd and modified
        /// lines need it on ApprovalSubstituteActive, with the throw flag set on each check.
        /// </summary>
        private void ValidSubstitutePermissions()
        {
            if (_gridViewAppSubstitute.Lines.Any(c => Obberel.DI.eState.Add.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ApprovalSubstituteAdd, Obberel.DI.B1.UserPermissions.PermissionType.Use, true);

            if (_gridViewAppSubstitute.Lines.Any(c => Obberel.DI.eState.Modify.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ApprovalSubstituteActive, Obberel.DI.B1.UserPermissions.PermissionType.Use, true);
        }
        #endregion
    }
}
