/*
 * Lets an operator choose, for each regular user, which projects that user is linked to. The top
 * grid lists users and the bottom grid lists every project with a check column. FillControls loads
 * each user's UndertakingUser rows into EntityUsers, keyed by user code. Focusing a user hands
 * that user's list to the CompanyCheckBox helper as its selected records. Any committed cell edit
 * puts the form in update mode, where OK saves every user's list in one call and reloads. Users
 * whose records have pending changes are drawn in bold.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.Framework;
using Obberel.DI.B1.Departments;
using Obberel.DI.B1.Users;
using Obberel.DI.B1.Projects;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Security.Principal;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.UI.Settings
{
    public class UndertakingUserForm : Obberel.UI.Form, IFormLanguage
    {
        #region "Membros Privados"
        /// <summary>
        /// Resolved in the constructor and used only by FillControls to fetch the regular users of
        /// the company database.
        /// </summary>
        IUserRepository _userRepository;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.SpliContainer spliClient;
        private Obberel.UI.DataGrid userGrid;
        private GridView userView;
        private Obberel.UI.DataGrid undertakingGrid;
        private GridView undertakingView;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created lazily by userView_RowStyle from the first styled row's font, cached for later
        /// rows and released in Dispose.
        /// </summary>
        private Font _regularRowFont;
        private Font _boldRowFont;
        #endregion

        #region "Construtor"
        /// <summary>
        /// The order matters: SetAllText needs the controls from InitializeComponent, and
        /// FillControls calls SetDataSource on CompanyCheckBox, which FormatControls creates.
        /// </summary>
        public UndertakingUserForm()
        {
            // The permission check runs before any control is built.
            Permission.HasPermission(Security.SettingUndertakingUser, Obberel.DI.B1.UserPermissions.PermissionType.ptView, true);
            InitializeComponent();
            SetAllText();

            _userRepository = AppContractOneKernel.Resolve<IUserRepository>(this);

            FormatControls();
            FillControls();
            CreateContextProjects();
        }
        #endregion

        #region "Formulario"
        /// <summary>
        /// Maps USER_CODE to that user's UndertakingUser rows. It is rebuilt on every FillControls,
        /// so edits that are not saved are dropped on reload. A duplicate user code would make Add
        /// throw.
        /// </summary>
        Dictionary<string, List<UndertakingUser>> EntityUsers
        {
            get; set;
        }

        /// <summary>
        /// Drives the check column of undertakingView by matching UndertakingUser.PrjCode against
        /// ProjectCode.PrjCode, with project code and name as the shown columns.
        /// </summary>
        Obberel.UI.Helpers.GridViewCheckBox<UndertakingUser, ProjectCode> CompanyCheckBox
        {
            get;set;
        }

        void FormatControls()
        {
            // Gives EntityUsers an empty value before FillControls replaces it, so
            // userView_RowStyle never reads a null dictionary.
            EntityUsers = new Dictionary<string, List<UndertakingUser>> ();
            // Pairs the User Department field with the Department Code and Name fields, then hands
            // the pair to FormatGrid for the user grid.
            var divisionParam = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Department>(
                Program.GetCompanyDb(), User.FieldsName.Department, Department.FieldsName.Code, Department.FieldsName.Name);

            userView.FormatGrid<User>(Program.GetCompanyDb(), divisionParam);
            
            userView.Columns[User.FieldsName.Department].Caption = "Departamento".i18n();
            userView.Columns[User.FieldsName.U_NAME].Caption = "Nome".i18n();
            userView.Columns[User.FieldsName.USER_CODE].Caption = "Código".i18n();

            // Of the formatted User columns, only code, name and department stay visible.
            userView.SetVisbleOnly(new List<string>() {
                User.FieldsName.USER_CODE,
                User.FieldsName.U_NAME,
                User.FieldsName.Department
            });

            // Must run before the format condition below, which looks up the "Sel" column of
            // undertakingView.
            CompanyCheckBox = new Obberel.UI.Helpers.GridViewCheckBox<UndertakingUser, ProjectCode>(
              undertakingView,
              UndertakingUser.FieldsName.PrjCode,
              ProjectCode.FieldsName.PrjCode,
              new List<string> { ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName });

            // When a row's Sel cell equals true, the whole row gets the selectedRow back colour.
            var formatCondition = new StyleFormatCondition(FormatConditionEnum.Equal, undertakingView.Columns["Sel"], null, true, true, true);
            formatCondition.Appearance.BackColor = VisualStyles.selectedRow;
            undertakingView.FormatConditions.Add(formatCondition);

            // The form opens in OK mode, so OK simply closes it until something is edited.
            SetFormMode(BoFormMode.fm_OK_MODE);
            SetProjectDesc();
        }

        void FillControls()
        {
            // All projects are loaded on every call, and each user's records are fetched with a
            // separate query.
            var projects = ContractOne.DI.Factory.DBContractOne.GetAll<ProjectCode>();
            CompanyCheckBox.SetDataSource(projects);

            var ListUsers = _userRepository.GetRegularUsers(Program.GetCompanyDb());

            EntityUsers = new Dictionary<string, List<UndertakingUser>>();

            foreach (var user in ListUsers)
            {
                // Each list holds the UndertakingUser rows whose UserName equals the user's code;
                // it may be empty.
                EntityUsers.Add(
                    user.USER_CODE, 
                    ContractOne.DI.Factory.DBContractOne.GetAll<UndertakingUser>(new KeyValuePair<string, object>(UndertakingUser.FieldsName.UserName, user.USER_CODE)));
            }

            // Clearing and then reassigning the DataSource rebinds the user grid to the freshly
            // loaded list.
            userGrid.DataSource = null;
            userGrid.DataSource = ListUsers;
            userView.BestFitColumns();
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
        #endregion

        #region "Controles"
        private void ViewUserFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Clears the selection first, so an invalid handle (for example an empty user
                // grid) leaves no other user's list in place.
                CompanyCheckBox.RecordSels = new();
                if (!userView.IsValidRowHandle(e.FocusedRowHandle)) 
                    return;

                var user = userView.GetFocusedRow() as User;
                // The key is always present, because EntityUsers and the grid are built from the
                // same ListUsers.
                CompanyCheckBox.RecordSels = EntityUsers[user.USER_CODE];
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewCompany_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Any committed change in the project grid turns the OK button into a save action.
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Does nothing when the mode is unchanged. Otherwise SetTextButton runs first, then the
        /// translated text overrides it for OK and update modes, and only then is FormMode stored.
        /// </summary>
        void SetFormMode(BoFormMode pBoFormMode)
        {
            if (FormMode != pBoFormMode)
            {
                SetTextButton(cmdOk, pBoFormMode);
                SetTextButtonTranslation(cmdOk, pBoFormMode);
                FormMode = pBoFormMode;
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // OK and view modes close with DialogResult.OK. Update mode saves, returns to OK
                // mode, reports success and reloads from the database. Any other mode throws, and
                // that exception is shown by the catch below.
                switch (FormMode)
                {
                    case BoFormMode.fm_OK_MODE:
                    case BoFormMode.fm_VIEW_MODE:
                        DialogResult = DialogResult.OK;
                        Close();
                        break;
                    case BoFormMode.fm_UPDATE_MODE:
                        Save();
                        SetFormMode(BoFormMode.fm_OK_MODE);
                        ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                        FillControls();
                        break;
                    default:
                        throw new NotSupportedException("Modo do Formulário não é suportado".i18n());
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Flattens every user's list into one batch, including lists of users that were never
        /// touched. Each record is stamped with its dictionary key as UserName and unlocked, and
        /// the whole batch is passed to SaveLines.
        /// </summary>
        void Save()
        {
            var Lines = new List<UndertakingUser>();

            foreach (var UserGroup in EntityUsers)
            {
                foreach(var item in UserGroup.Value)
                {
                    item.UserName = UserGroup.Key;
                    item.Locked = false;
                }

                Lines.AddRange(UserGroup.Value);
            }

            ContractOne.DI.Factory.DBContractOne.SaveLines(Lines);
        }

        /// <summary>
        /// While a Sel cell is being edited, writes the pending value into the focused cell
        /// straight away and repaints the row, so the highlight follows the click without waiting
        /// for the editor to close.
        /// </summary>
        private void undertakingView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Column.FieldName == "Sel")
                {
                    undertakingView.SetFocusedValue(e.Value);
                    undertakingView.RefreshRow(e.RowHandle);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A user row turns bold when any of that user's records has a StateRecord other than
        /// eNoChange; otherwise it uses the regular font.
        /// </summary>
        private void userView_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                var currentItem = userView.GetRow(e.RowHandle) as User;
                if (currentItem == null) 
                    return;

                // ??= builds each font once from the appearance font of the first row styled, so
                // later rows reuse the same Font objects.
                var currentFont = _regularRowFont ??= new Font(e.Appearance.Font, FontStyle.Regular);
                if (EntityUsers.ContainsKey(currentItem.USER_CODE) && EntityUsers[currentItem.USER_CODE].Any(c => c.StateRecord != Obberel.DI.eState.eNoChange))
                    currentFont = _boldRowFont ??= new Font(e.Appearance.Font, FontStyle.Bold);
                e.Appearance.Font = currentFont;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion

        #region "Context Menu"

        /// <summary>
        /// Builds a context menu with Check All and Uncheck All entries for the project grid.
        /// </summary>
        void CreateContextProjects()
        {
            var contextMenu = new Obberel.UI.ContextMenu();
            var checkAll = new ToolStripMenuItem("Marcar Todos".i18n(), UI.Properties.Resources.Select_icon, SelectAll_Click);
            var uncheckAll = new ToolStripMenuItem("Desmarcar Todos".i18n(), UI.Properties.Resources.select_restangular_icon, NotSelectAll_Click);

            contextMenu.Items.Add(checkAll);
            contextMenu.Items.Add(uncheckAll);

            undertakingGrid.ContextMenuStrip = contextMenu;
        }

        private void NotSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The loop index is used as the row handle. Only rows that are still checked are
                // focused and set to false, through the focused row, so each change goes through
                // the normal cell-change path.
                for (int i = 0; i < undertakingView.RowCount; i++)
                {
                    var Column = undertakingView.Columns["Sel"];
                    bool value = undertakingView.GetRowCellValue(i, Column).To<bool>();

                    if (value)
                    {
                        undertakingView.FocusedRowHandle = i;
                        undertakingView.SetFocusedRowCellValue(Column, false);
                    }
                }

                // Refreshes the grid after the loop so all rows repaint with their new Sel values.
                undertakingGrid.RefreshDataSource();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void SelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirrors NotSelectAll_Click: only unchecked rows are focused and set to true.
                for (int i = 0; i < undertakingView.RowCount; i++)
                {
                    var Column = undertakingView.Columns["Sel"];
                    bool value = undertakingView.GetRowCellValue(i, Column).To<bool>();

                    if (!value)
                    {
                        undertakingView.FocusedRowHandle = i;
                        undertakingView.SetFocusedRowCellValue(Column, true);
                    }
                }

                undertakingGrid.RefreshDataSource();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion

        #region "Propriedades"
        /// <summary>
        /// Captions the project code and name columns with the localized "Código {0}" and "Nome
        /// {0}" templates, filled with the configured ProjectDesc setting.
        /// </summary>
        void SetProjectDesc()
        {
            var projectDesc = Setting.GetSetting().ProjectDesc;

            new ProjectCodeHelper()
                .FillPrjDesc("Código {0}".i18n(projectDesc))
                .SetProjectDesc(undertakingView.Columns[ProjectCode.FieldsName.PrjCode]);

            new ProjectCodeHelper()
                .FillPrjDesc()
                .FillPrjDesc("Nome {0}".i18n(projectDesc))
                .SetProjectDesc(undertakingView.Columns[ProjectCode.FieldsName.PrjName]);
        }

        #endregion

        #region "IFormLanguage Members"
        /// <summary>
        /// Only OK and update modes set a caption here; other modes keep whatever SetTextButton
        /// wrote.
        /// </summary>
        public void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE: pButton.Text = "&OK".i18n();
                    break;

                case BoFormMode.fm_UPDATE_MODE: pButton.Text = "&Atualizar".i18n();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Localizes the form title, both grids' group panel texts and both buttons. It is called
        /// right after InitializeComponent, once those controls exist.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();

            undertakingView.SetGroupPanelText();
            userView.SetGroupPanelText();
            cmdOk.SetText();
            cmdCancel.SetText();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The two cached row fonts are owned by the form, so they are disposed together with the
        /// designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                _regularRowFont?.Dispose();
                _boldRowFont?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmdCancel = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            spliClient = new Obberel.UI.SpliContainer();
            userGrid = new Obberel.UI.DataGrid();
            userView = new GridView();
            undertakingGrid = new Obberel.UI.DataGrid();
            undertakingView = new GridView();
            ((System.ComponentModel.ISupportInitialize)spliClient).BeginInit();
            spliClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)userGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)userView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)undertakingGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)undertakingView).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new Point(88, 352);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 23);
            cmdCancel.TabIndex = 5;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new Point(7, 352);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 4;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // spliClient
            // 
            spliClient.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            spliClient.Horizontal = false;
            spliClient.Location = new Point(10, 8);
            spliClient.Name = "spliClient";
            // 
            // spliClient.Panel1
            // 
            spliClient.Panel1.Controls.Add(userGrid);
            spliClient.Panel1.Text = "Panel1";
            // 
            // spliClient.Panel2
            // 
            spliClient.Panel2.Controls.Add(undertakingGrid);
            spliClient.Panel2.Text = "Panel2";
            spliClient.Size = new Size(603, 338);
            spliClient.SplitterPosition = 157;
            spliClient.TabIndex = 3;
            spliClient.Text = "spliContainer1";
            // 
            // userGrid
            // 
            userGrid.Dock = DockStyle.Fill;
            userGrid.DontSavePosition = false;
            userGrid.Font = new Font("Tahoma", 7.25F);
            userGrid.Location = new Point(0, 0);
            userGrid.MainView = userView;
            userGrid.Name = "userGrid";
            userGrid.Size = new Size(603, 157);
            userGrid.TabIndex = 2;
            userGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { userView });
            // 
            // userView
            // 
            userView.GridControl = userGrid;
            userView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            userView.Name = "userView";
            userView.OptionsSelection.EnableAppearanceFocusedCell = false;
            userView.OptionsView.ShowDetailButtons = false;
            userView.OptionsView.ShowGroupPanel = false;
            userView.RowStyle += userView_RowStyle;
            userView.FocusedRowChanged += ViewUserFocusedRowChanged;
            // 
            // undertakingGrid
            // 
            undertakingGrid.Dock = DockStyle.Fill;
            undertakingGrid.DontSavePosition = false;
            undertakingGrid.Font = new Font("Tahoma", 7.25F);
            undertakingGrid.Location = new Point(0, 0);
            undertakingGrid.MainView = undertakingView;
            undertakingGrid.Name = "undertakingGrid";
            undertakingGrid.Size = new Size(603, 175);
            undertakingGrid.TabIndex = 3;
            undertakingGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { undertakingView });
            // 
            // undertakingView
            // 
            undertakingView.GridControl = undertakingGrid;
            undertakingView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            undertakingView.Name = "undertakingView";
            undertakingView.OptionsSelection.EnableAppearanceFocusedCell = false;
            undertakingView.OptionsSelection.EnableAppearanceFocusedRow = false;
            undertakingView.OptionsSelection.EnableAppearanceHideSelection = false;
            undertakingView.OptionsSelection.UseIndicatorForSelection = false;
            undertakingView.OptionsView.ShowGroupPanel = false;
            undertakingView.CellValueChanged += ViewCompany_CellValueChanged;
            undertakingView.CellValueChanging += undertakingView_CellValueChanging;
            // 
            // UndertakingUserForm
            // 
            Appearance.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(627, 387);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(spliClient);
            Name = "UndertakingUserForm";
            Text = "Usuários por Projeto / Empreendimento";
            ((System.ComponentModel.ISupportInitialize)spliClient).EndInit();
            spliClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)userGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)userView).EndInit();
            ((System.ComponentModel.ISupportInitialize)undertakingGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)undertakingView).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
