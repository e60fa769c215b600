/*
 * Lists validation places in a master grid with each place's user validations nested below it as
 * detail rows, and lets the user add, edit or remove those validations. The constructor formats
 * both views before FillGrid binds the data, then focuses the master view. Mouse clicks decide the
 * action: a click on the places view sets add mode, and a click on the detail view sets edit mode
 * and enables Remove. Add and edit open ValidationManagementForm as a non-modal window, and its
 * FormClosed event reloads the grid so that changes appear.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Validations;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.ComponentModel;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings.Validations
{
    public class UserValidationsForm : Form, IFormLanguage
    {
        /// <summary>
        /// True when the last click was on the places view. SaveValidation then adds a validation
        /// to the focused place; otherwise it edits the focused user validation.
        /// </summary>
        private bool _addValidation = true;
        private Button cmdOk;
        private Button btnQueryAdd;
        private Button btnRemove;
        private DataGrid gridPlaces;
        /// <summary>
        /// Detail view that the grid fills through each place's Lines relation.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView viewUserValidations;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPlaces;
        private IContainer components = null;

        public UserValidationsForm()
        {
            InitializeComponent();
            SetAllText();
            FormatPlaces();
            FormatUserValidations();
            FillGrid();
            AsignEvents();
            // Focus starts on the master view, so SaveValidation reads a place row until the user
            // clicks a detail row.
            gridPlaces.FocusedView = viewPlaces;
        }

        private void FillGrid()
        {
            // Places with ID 0 are skipped. Each remaining place loads its validations and has its
            // description translated before binding.
            var places    = DBContractOne.GetAll<ValidationPlace>();
            var placesNew = places.Where(c => (int)c.ID != 0).ToList();
            placesNew.ForEach(c =>
                              {
                                  c.FillLines();
                                  c.Description = i18n(c.Description);
                              });
            // A new list is bound on each call, so a reload after an add, edit or remove rebuilds
            // both levels.
            gridPlaces.DataSource = placesNew;
            viewPlaces.RefreshData();
            viewUserValidations.RefreshData();
        }

        private void AsignEvents()
        {
            viewPlaces.MouseDown += ViewPlaces_MouseDown;
            viewUserValidations.MouseDown += ViewUserValidations_MouseDown;
        }

        /// <summary>
        /// Switches to add mode and disables Remove, because RemoveValidation only acts on user
        /// validation rows.
        /// </summary>
        private void ViewPlaces_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                _addValidation = true;
                SetTextAndEnableButtons(i18n("Adicionar"), false);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Switches to edit mode, relabels the button to Editar and enables Remove.
        /// </summary>
        private void ViewUserValidations_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                _addValidation = false;
                SetTextAndEnableButtons(i18n("Editar"), true);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FormatUserValidations()
        {
            // The detail view shows only the Name column, and that column is read-only.
            viewUserValidations.Columns
                               .AddVisible(UserValidation.FieldsName.Name,
                                           UserValidation.FieldsDescription.Name)
                               .OptionsColumn
                               .AllowEdit = false;
        }

        private void FormatPlaces()
        {
            viewPlaces.Columns
                      .AddVisible(ValidationPlace.FieldsName.Description,
                                  i18n("Local de Validação"))
                      .OptionsColumn
                      .AllowEdit = false;
        }

        /// <summary>
        /// Sets the add/edit button label and the Remove state together, keeping them in step with
        /// _addValidation.
        /// </summary>
        private void SetTextAndEnableButtons(string textBtnAdd, bool enableBtnRemove)
        {
            btnQueryAdd.Text = textBtnAdd;
            btnRemove.Enabled = enableBtnRemove;
        }

        private void cmdOk_Click(object sender, EventArgs e)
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

        private void btnQueryAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SaveValidation();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Runs when a ValidationManagementForm opened by SaveValidation closes, and reloads the
        /// grid.
        /// </summary>
        private void ValidationForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveValidation();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reads whichever view has focus, which is the places view or a detail view depending on
        /// where the user last clicked.
        /// </summary>
        private void SaveValidation()
        {
            var view = gridPlaces.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
                throw new Exception(i18n("Linha não selecionada"));
            if (_addValidation)
            {
                // A null ID means no place row is focused, and it is reported as an error.
                var objPlaceValidation = view.GetFocusedRowCellValue(ValidationPlace.FieldsName.ID);
                if (objPlaceValidation == null)
                    throw new Exception(i18n("Selecione uma linha"));
                var placeValidation = (ValidationPlaceEnum)objPlaceValidation;
                var modal           = new ValidationManagementForm(Obberel.UI.BoFormMode.Add, placeValidation);
                // Show returns at once, so subscribing to FormClosed after it still catches the
                // close; several editors can be open at the same time.
                modal.Show();
                modal.FormClosed    += ValidationForm_FormClosed;
            }
            else
            {
                // In edit mode the focused row must be a UserValidation; its place and Id are
                // passed to the editor in Update mode.
                var objUserValidation = view.GetFocusedRow() as UserValidation;
                if (objUserValidation == null)
                    throw new Exception(i18n("Selecione uma linha"));
                var placeValidation = objUserValidation.ValidationPlaceEnum;
                var id              = objUserValidation.Id;
                var modal           = new ValidationManagementForm(Obberel.UI.BoFormMode.Update, placeValidation, id);
                modal.Show();
                modal.FormClosed    += ValidationForm_FormClosed;
            }
        }

        private void RemoveValidation()
        {
            var view = gridPlaces.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
                throw new Exception(i18n("Linha não selecionada"));
            // A focused row that is not a UserValidation, such as a place row, gives null and
            // raises the error below.
            var userValidation = view.GetFocusedRow() as UserValidation;
            if (userValidation == null)
                throw new Exception(i18n("Selecione uma validação"));
            string message = i18n("Deseja realmente remover a validação selecionada?");
            // Answering anything but Yes to the prompt leaves everything unchanged.
            if (!UserAccept(message))
                return;
            userValidation.Remove();
            ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
            // Rebinds after the removal so the deleted validation no longer appears.
            FillGrid();
            viewPlaces.RefreshData();
            viewUserValidations.RefreshData();
        }

        /// <summary>
        /// Returns true only when the user answers Yes.
        /// </summary>
        public bool UserAccept(string msg)
        {
            return (MessageBox(msg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);
        }

        public void SetAllText()
        {
            this.SetText();

            cmdOk.SetText();
            btnQueryAdd.SetText();
            btnRemove.SetText();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called through Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.viewUserValidations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridPlaces = new Obberel.UI.DataGrid();
            this.viewPlaces = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.btnQueryAdd = new Obberel.UI.Button();
            this.btnRemove = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.viewUserValidations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPlaces)).BeginInit();
            this.SuspendLayout();
            // 
            // viewUserValidations
            // 
            this.viewUserValidations.GridControl = this.gridPlaces;
            this.viewUserValidations.Name = "viewUserValidations";
            this.viewUserValidations.OptionsDetail.EnableMasterViewMode = false;
            this.viewUserValidations.OptionsDetail.ShowDetailTabs = false;
            this.viewUserValidations.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewUserValidations.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.viewUserValidations.OptionsView.ShowGroupPanel = false;
            this.viewUserValidations.OptionsView.ShowIndicator = false;
            // 
            // gridPlaces
            // 
            this.gridPlaces.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPlaces.DontSavePosition = false;
            this.gridPlaces.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridLevelNode1.LevelTemplate = this.viewUserValidations;
            gridLevelNode1.RelationName = "Lines";
            this.gridPlaces.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridPlaces.Location = new System.Drawing.Point(8, 4);
            this.gridPlaces.MainView = this.viewPlaces;
            this.gridPlaces.Name = "gridPlaces";
            this.gridPlaces.Size = new System.Drawing.Size(740, 314);
            this.gridPlaces.TabIndex = 12;
            this.gridPlaces.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewPlaces,
            this.viewUserValidations});
            // 
            // viewPlaces
            // 
            this.viewPlaces.GridControl = this.gridPlaces;
            this.viewPlaces.Name = "viewPlaces";
            this.viewPlaces.OptionsBehavior.Editable = false;
            this.viewPlaces.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewPlaces.OptionsDetail.ShowDetailTabs = false;
            this.viewPlaces.OptionsDetail.SmartDetailExpand = false;
            this.viewPlaces.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewPlaces.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.viewPlaces.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8, 325);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 8;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // btnQueryAdd
            // 
            this.btnQueryAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQueryAdd.Location = new System.Drawing.Point(592, 325);
            this.btnQueryAdd.Name = "btnQueryAdd";
            this.btnQueryAdd.Size = new System.Drawing.Size(75, 23);
            this.btnQueryAdd.TabIndex = 9;
            this.btnQueryAdd.Text = "Adicionar";
            this.btnQueryAdd.Click += new System.EventHandler(this.btnQueryAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(673, 325);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 11;
            this.btnRemove.Text = "Remover";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // UserValidationsForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 360);
            this.Controls.Add(this.gridPlaces);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnQueryAdd);
            this.Controls.Add(this.cmdOk);
            this.Name = "UserValidationsForm";
            this.Text = "Validações de Usuário";
            ((System.ComponentModel.ISupportInitialize)(this.viewUserValidations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPlaces)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
