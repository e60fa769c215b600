/*
 * Lets the user pick a classification in the top grid and tick, in the users grid below it, which
 * users are linked to that classification. At load, every classification's link records are read
 * into a dictionary keyed by classification id. Ticking a row appends a new link object, and
 * unticking marks the existing link as deleted. Nothing is written until OK is pressed in Update
 * mode; that saves every list in one call and then reloads both grids. The users grid's selection
 * is rebuilt from the dictionary when the focused classification or the users filter changes, with
 * the selection handler detached so the rebuild records no edits.
 */
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using static Obberel.DI.B1.Documents.Document;
using Obberel.DI.B1.Users;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using UserPermissions = Obberel.DI.B1.UserPermissions;

namespace ContractOne.UI.Settings
{
    /// <summary>
    /// Implements IFormLanguage through SetAllText. The OK button's caption is handled separately,
    /// by SetFormMode.
    /// </summary>
    public class ClassificationUserForm : Obberel.UI.Form, IFormLanguage
    {
        #region Declarations

        private IUserRepository _userRepository; 
        /// <summary>
        /// Maps a classification Id to its link records. A record whose StateRecord is Delete stays
        /// in its list, so Save can send it; a link counts as live only while StateRecord is not
        /// Delete.
        /// </summary>
        private Dictionary<int, List<ClassificationUser>> EntityClassifications { get;set; }

        /// <summary>
        /// Set by KeepSelection when the mouse hits the checkbox selector column header outside any
        /// row. It makes the next SelectionChanged act on all rows, and AddOrRemoveAll clears it.
        /// </summary>
        private bool inSelectorColumnHeader;

        /// <summary>
        /// Created lazily in SetApparenceColor from the first styled row's font and then reused for
        /// every row; disposed in Dispose.
        /// </summary>
        private System.Drawing.Font _regularRowFont, _boldRowFont;

        #region Controls

        #region System

        private System.ComponentModel.IContainer components = null;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.DataGrid gridClassification;
        private DevExpress.XtraGrid.Views.Grid.GridView viewClassification;
        
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button btnCancel;
        private Obberel.UI.DataGrid gridUsers;
        private GridView viewUsers;

        #endregion

        #endregion

        #endregion

        #region Constructor

        public ClassificationUserForm()
        {
            // Checks the Find permission for ClassificationUser before any control is built.
            Permission.HasPermission(Security.ClassificationUser, UserPermissions.PermissionType.Find, true);
            InitializeComponent();            
            
            // The order matters: columns are formatted before data is bound, and events are hooked
            // last, so the initial fill and selection raise no handlers.
            _userRepository = AppContractOneKernel.Resolve<IUserRepository>(this);
            EntityClassifications = new Dictionary<int, List<ClassificationUser>>();
            FormatControls();
            FillControls();
            CreateContextMenuClassification();
            // SelectionChanged is not hooked here. SetSelectionRows attaches it at its end, after
            // detaching it around its own changes.
            SiginEvents();
        }

        private void SiginEvents()
        {
            viewClassification.FocusedRowChanged += ViewClassification_FocusedRowChanged;
            viewClassification.RowStyle += ViewClassification_RowStyle;
        
            viewUsers.ColumnFilterChanged += ViewUsers_ColumnFilterChanged;
            viewUsers.MouseDown += gridView1_MouseDown;
            viewUsers.MouseUp += gridView1_MouseUp;
        }

        #endregion

        #region Formatação

        //Formatações, Carregamento das grids
        private void FormatClassification()
        {
            DBContractOne DbContract = new DBContractOne();
            // Builds a lookup so the TypeId column shows the Description of the
            // ClassificationTypeEnum domain row whose ID matches.
            var typeId = DbContract.CreateFormatGridParam<ClassificationType>(
                Classification.FieldsName.TypeId, 
                TableAdapterDomain<ClassificationTypeEnum>.FieldsName.ID, 
                new string[] { TableAdapterDomain<ClassificationTypeEnum>.FieldsName.Description });

            viewClassification.FormatGrid<Classification>(DbContract, typeId);
            viewClassification.SetVisbleOnly(new List<string>() { Classification.FieldsName.Name, Classification.FieldsName.TypeId });
        }

        private void FormatUsers()
        {
            viewUsers.FormatGrid<User>(Program.GetCompanyDb());

            viewUsers.Columns[User.FieldsName.USER_CODE].Caption = LanguageExtension.i18n("Código");
            viewUsers.Columns[User.FieldsName.U_NAME].Caption = LanguageExtension.i18n("Nome");
            viewUsers.SetVisbleOnly(new List<string>() { User.FieldsName.USER_CODE, User.FieldsName.U_NAME });
        }

        private void FillClassification()
        {
            // Runs one query per classification to load its links; Dictionary.Add would throw if
            // two classifications shared an Id.
            List<Classification> entityList = DBContractOne.GetAll<Classification>();

            //Obtendo os usuarios de cada classificação
            EntityClassifications = new Dictionary<int, List<ClassificationUser>>();
            foreach (Classification entity in entityList)
            {
                EntityClassifications.Add(entity.Id,DBContractOne.GetAll<ClassificationUser>(new KeyValuePair<string, object>(ClassificationUser.FieldsName.ClassificationId, entity.Id)));
            }
            
            gridClassification.DataSource = entityList;
            viewClassification.BestFitColumns();
        }

        private void FillUsers()
        {
            List<User> userList = _userRepository.GetRegularUsers(Program.GetCompanyDb());
            // Clears the binding before assigning the new list.
            gridUsers.DataSource = null;
            gridUsers.DataSource = userList;
            viewUsers.BestFitColumns();
        }

        private void FormatControls()
        {
            SetAllText();

            FormatClassification();
            FormatUsers();

            // The form starts read-only. SetFormMode switches it to Update only after the first
            // real add or remove.
            SetFormMode(BoFormMode.Visualization);
        }

        private void FillControls()
        {            
            FillClassification();
            FillUsers();

            // Must run after both grids are filled, because it reads the focused classification
            // and the users data source.
            SetSelectionRows();
        }
        #endregion
        
        #region EventHandler Grid

        
        /// <summary>
        /// Filtering changes which rows have handles, so the checkboxes are re-applied from the
        /// dictionary.
        /// </summary>
        private void ViewUsers_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                SetSelectionRows();                
            }                
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewClassification_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Ignores focus moves to a handle that is not a valid row.
                if (!viewClassification.IsValidRowHandle(e.FocusedRowHandle))
                    return;

                SetSelectionRows();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewUsers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {                
                // A header checkbox click toggles every row, so one bulk pass is used instead of
                // per-row handling.
                if (inSelectorColumnHeader)
                    AddOrRemoveAll();
                else
                    AddOrRemoveUser(e.Action, e.ControllerRow);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void AddOrRemoveUser(CollectionChangeAction action, int rowHandle)
        {
            var classification = viewClassification.GetSelected<Classification>();
            // When the id has no key, FirstOrDefault on the dictionary yields a default pair whose
            // Value is null; the null check below covers that case.
            var classificationsUsers = EntityClassifications.FirstOrDefault(c => c.Key == classification.Id).Value;            
            var user = viewUsers.GetRow(rowHandle) as User;

            if (user == null ||
                classificationsUsers == null)
                return;

            switch (action)
            {
                case CollectionChangeAction.Add:
                    ActionAdd(classificationsUsers, classification,user);
                    break;
                case CollectionChangeAction.Remove:
                    ActionRemove(classificationsUsers, user);
                    break;
                // For a Refresh action the focused row is unselected.
                case CollectionChangeAction.Refresh:
                    viewUsers.UnselectRow(viewUsers.FocusedRowHandle);
                    break;
            }
        }


        private void AddOrRemoveAll()
        {            
            var classification = viewClassification.GetFocusedRow() as Classification;

            if (classification == null)
                return;

            var classificationsUsers = EntityClassifications.FirstOrDefault(c => c.Key == classification.Id).Value;

            var userList = new List<User>();

            // Walks handles 0 to DataRowCount-1, so only the rows visible under the current filter
            // are touched.
            for (int i = 0; i < viewUsers.DataRowCount; i++)            
                userList.Add(viewUsers.GetRow(i) as User);
           

            if (userList == null)
                return;

            var selectedRows = viewUsers.GetSelectedRows();
            // Example: with 10 visible users, a header tick selects all 10, the counts match and
            // each user is added; after an untick 0 are selected, so all 10 are removed.
            bool isSelectedAll = selectedRows.Length == userList.Count;

            if (isSelectedAll)
            {
                foreach (var user in userList)
                    ActionAdd(classificationsUsers, classification, user);
            }
            else
            {
                foreach (var user in userList)
                    ActionRemove(classificationsUsers, user);
            }

            inSelectorColumnHeader = false;
        }

        private void ActionAdd(List<ClassificationUser> classificationsUsers, Classification classification, User user)
        {
            // Adds nothing when a live link already exists, which makes repeated selects harmless.
            // A user whose old link is marked Delete gets a second, new entry in the same list.
            if (!classificationsUsers.Exists(c => c.UserCode == user.USER_CODE &&
                                                 c.StateRecord != eState.Delete))
            {
                var entity = DBContractOne.CreateObject<ClassificationUser>();
                entity.ClassificationId = classification.Id;
                entity.UserCode = user.USER_CODE;
                classificationsUsers.Add(entity);                

                // Switches the OK button to its update caption, so the next OK press saves.
                SetFormMode(BoFormMode.Update);
            }
        }

        private void ActionRemove(List<ClassificationUser> classificationsUsers, User user)
        {
            // Marks the link deleted in place instead of removing it from the list, so Save still
            // passes it to SaveLines.
            var entity = classificationsUsers.FirstOrDefault(c => c.UserCode == user.USER_CODE &&
                                                                  c.StateRecord != eState.Delete);

            if (entity != null)
            {
                entity.StateRecord = eState.Delete;
                SetFormMode(BoFormMode.Update);
            }
        }

        private void SetSelectionRows()
        {
            var classification = viewClassification.GetFocusedRow() as Classification;

            if (classification == null)
                return; 

            var classificationsUsers = EntityClassifications.FirstOrDefault(c => c.Key == classification.Id).Value;
            var users = gridUsers.DataSource as List<User>;

            if(users == null ||
                classificationsUsers == null)
                return;

            // Without detaching, each SelectRow/UnselectRow below would fire AddOrRemoveUser and
            // record spurious edits.
            viewUsers.SelectionChanged -= ViewUsers_SelectionChanged;

            foreach (var user in users)
            {
                // IndexOf gives the position in the bound list, and GetRowHandle maps that
                // position to the grid's row handle, which can differ once the grid is sorted or
                // filtered.
                var index = users.IndexOf(user);

                if (classificationsUsers.Exists(c => c.UserCode == user.USER_CODE &&
                                                     c.StateRecord != eState.Delete))
                    viewUsers.SelectRow(viewUsers.GetRowHandle(index));
                else
                    viewUsers.UnselectRow(viewUsers.GetRowHandle(index));
            }

            // Reattaches the handler; the first call to reach this line is also the first
            // attachment.
            viewUsers.SelectionChanged += ViewUsers_SelectionChanged;
        }

        #region Manter Seleção de Linhas

        //Esse método, mantém seleção na grid, estou usando pra não perder seleção ao clicar com o lado direito
        private void KeepSelection(MouseEventArgs e, GridView view)
        {
            // Cleared on each mouse event, so only a click that lands directly on the selector
            // header sets it.
            inSelectorColumnHeader = false;
            GridHitInfo hi = view.CalcHitInfo(e.Location);
            // "DX$CheckboxSelectorColumn" is the field name the grid gives the checkbox column
            // created by CheckBoxRowSelect mode.
            if (hi.InColumn && !hi.InRow)
                inSelectorColumnHeader = hi.Column.FieldName == "DX$CheckboxSelectorColumn";
            if (hi.InRow)
            {
                if (!"DX$CheckboxSelectorColumn".Equals(hi.Column?.FieldName))
                {
                    // Takes a snapshot of the selection and of the clicked row's state before the
                    // grid processes the click.
                    int[] rows = view.GetSelectedRows();
                    bool isSelected = view.IsRowSelected(hi.RowHandle);
                    // BeginInvoke defers the restore until after the grid's own click handling.
                    // That keeps the multi-selection when a row is clicked outside its checkbox,
                    // for example with the right button.
                    this.BeginInvoke(new Action(() =>
                    {
                        for (int i = 0; i < rows.Length; i++)
                            view.SelectRow(rows[i]);
                        // A row that was unselected before the click is unselected again after the
                        // grid selected it.
                        if (!isSelected)
                            view.UnselectRow(hi.RowHandle);
                    }));
                }
            }
        }

        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Wired only to viewUsers, for both MouseDown and MouseUp, so the restore runs on
            // press and on release.
            GridView view = sender as GridView;
            KeepSelection(e, view);
        }

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            KeepSelection(e, view);
        }


        #endregion

        #endregion

        #region Format RowStyles

        private void ViewClassification_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                SetApparenceColor(e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        /// <summary>
        /// Classifications with at least one live link are shown in bold. Example: a classification
        /// whose two links are both marked Delete gets the regular font.
        /// </summary>
        private void SetApparenceColor(RowStyleEventArgs e)
        {
            Classification entity = viewClassification.GetRow(e.RowHandle) as Classification;
            if (entity == null)
                return;

            // Fonts are derived from the row's appearance font once per style and kept.
            System.Drawing.Font fonte = _regularRowFont ??= new System.Drawing.Font(e.Appearance.Font, FontStyle.Regular);

            if(EntityClassifications.ContainsKey(entity.Id) &&
                EntityClassifications[entity.Id].Any(c=>c.StateRecord != eState.Delete))            
                fonte = _boldRowFont ??= new System.Drawing.Font(e.Appearance.Font, FontStyle.Bold);

            e.Appearance.Font = fonte;
        }
        #endregion

        #region Form Mode

        private void SetFormMode(BoFormMode pBoFormMode)
        {
            // Returning early when the mode is unchanged skips the caption updates on repeated
            // adds.
            if (FormMode == pBoFormMode)
                return;

            // SetTextButton sets the caption first. The translation then overrides it for
            // Visualization and Update, and other modes keep the first value.
            SetTextButton(cmdOk, pBoFormMode);
            SetTextButtonTranslation(cmdOk, pBoFormMode);
            FormMode = pBoFormMode;
        }

        #endregion

        #region Eventhandler GridContext Menu

        private void CreateContextMenuClassification()
        {
            viewClassification.CreateMenuExportLocalized();
            // Adds a history entry to the export context menu of the classifications grid.
            gridClassification.ContextMenuStrip.Items.Add("Histórico de Usuários", Properties.Resources.UserGroup_16x16, ShowClassificationUserHist);
        }

        private void ShowClassificationUserHist(object sender, EventArgs e)
        {
            try
            {
                ShowClassificationUserHist();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                // Resets the cursor even when opening the history fails.
                this.Cursor = Cursors.Default;
            }
        }

        private void ShowClassificationUserHist()
        {
            var classification = viewClassification.GetSelected<Classification>();

            if (classification == null)
                return;

            // Opens a modal history dialog that shows the UserCode column, filtered to the
            // selected classification's Id; the using block disposes it when it closes.
            using (HistoricForm historicForm = new HistoricForm(LanguageExtension.i18n("Histórico de classificação por usuário")))
            {
                List<string> propertyList = new List<string> { DI.Historics.ClassificationUserHist.FieldsName.UserCode};
                historicForm.FormatGrid<DI.Historics.ClassificationUserHist>(propertyList);
                historicForm.FillGrid<DI.Historics.ClassificationUserHist>(DI.Historics.ClassificationUserHist.FieldsName.ClassificationId, classification.Id);            
                historicForm.ShowDialog(this);   
            }
        }
        #endregion

        #region Event Handler Buttons

        private void Save()
        {                        
            var classificationUserList = new List<ClassificationUser>();

            // Flattens every classification's list, including unchanged and Delete-marked records,
            // into one batch for SaveLines.
            foreach (var pair in EntityClassifications)
                classificationUserList.AddRange(pair.Value);

            DBContractOne.SaveLines(classificationUserList);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                OkClick();
                
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing here discards unsaved changes, because edits live only in
                // EntityClassifications until OK saves them.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void OkClick()
        {
            switch (FormMode)
            {
                // In read-only modes, OK simply closes the dialog with an OK result.
                case BoFormMode.Visualization:
                case BoFormMode.Find:                    
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
                case BoFormMode.Update:
                    // The focused row handle is kept so that focus can return to the same position
                    // after the reload.
                    var currentRowIndex = viewClassification.FocusedRowHandle;
                    Save();
                    // Switches back to read-only before the reload, so the OK button reads OK
                    // again.
                    SetFormMode(BoFormMode.Visualization);
                    ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                    // Reloads both grids from the database, replacing the in-memory dictionary
                    // with the saved state.
                    FillControls();
                    // Setting the focus raises FocusedRowChanged, which re-applies the users'
                    // checkboxes for that row.
                    viewClassification.FocusedRowHandle = currentRowIndex;
                    break;                    
                default:
                    throw new NotSupportedException(LanguageExtension.i18n("Modo do Formulário não é suportado"));
            }
        }

        #endregion

        #region HandleLanguage

        /// <summary>
        /// Translates the form caption and the Cancel button. The OK caption depends on the mode
        /// and is set by SetFormMode.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();            
            this.btnCancel.SetText();
        }

        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Visualization:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.Update:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Código gerado pelo Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Disposes the fonts cached by SetApparenceColor along with the form.
            if (disposing) { _regularRowFont?.Dispose(); _boldRowFont?.Dispose(); }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out a vertical split: classifications on top, and below them users with checkbox
        /// multi-select, which drives the linking logic.
        /// </summary>
        private void InitializeComponent()
        {
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.gridClassification = new Obberel.UI.DataGrid();
            this.viewClassification = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridUsers = new Obberel.UI.DataGrid();
            this.viewUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.btnCancel = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(8, 6);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.gridClassification);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.gridUsers);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(610, 340);
            this.spliContainer1.SplitterPosition = 168;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // gridClassification
            // 
            this.gridClassification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridClassification.DontSavePosition = false;
            this.gridClassification.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridClassification.Location = new System.Drawing.Point(0, 0);
            this.gridClassification.MainView = this.viewClassification;
            this.gridClassification.Name = "gridClassification";
            this.gridClassification.Size = new System.Drawing.Size(610, 168);
            this.gridClassification.TabIndex = 0;
            this.gridClassification.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewClassification});
            // 
            // viewClassification
            // 
            this.viewClassification.GridControl = this.gridClassification;
            this.viewClassification.Name = "viewClassification";
            this.viewClassification.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewClassification.OptionsView.ShowDetailButtons = false;
            this.viewClassification.OptionsView.ShowGroupPanel = false;
            // 
            // gridUsers
            // 
            this.gridUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUsers.DontSavePosition = false;
            this.gridUsers.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridUsers.Location = new System.Drawing.Point(0, 0);
            this.gridUsers.MainView = this.viewUsers;
            this.gridUsers.Name = "gridUsers";
            this.gridUsers.Size = new System.Drawing.Size(610, 166);
            this.gridUsers.TabIndex = 0;
            this.gridUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUsers});
            // 
            // viewUsers
            // 
            this.viewUsers.GridControl = this.gridUsers;
            this.viewUsers.Name = "viewUsers";
            this.viewUsers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewUsers.OptionsSelection.EnableAppearanceHideSelection = false;
            this.viewUsers.OptionsSelection.MultiSelect = true;
            this.viewUsers.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewUsers.OptionsSelection.UseIndicatorForSelection = false;
            this.viewUsers.OptionsView.ShowDetailButtons = false;
            this.viewUsers.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8, 352);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(89, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ClassificationUserForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 387);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.spliContainer1);
            this.Name = "ClassificationUserForm";
            this.Text = "Classificações por Usuários";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUsers)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
