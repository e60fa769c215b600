/*
 * Loads every UserFieldDocument through DI.Factory.DBContractOne.GetAll and fills each document's
 * Lines and each line's Lines. It localizes their descriptions and shows them in one three-level
 * grid: documents, then document lines, then the user fields (UserFieldD) under each line.
 * MouseDown on each level decides the Add button's caption and which buttons are enabled.
 * btnAdd_Click reads that caption to choose between creating a field under the focused line or
 * updating the focused field. Add, update and remove each pass through a confirmation and a
 * MigrationAddOn call before the in-memory lists are touched, and add and remove then rebuild the
 * bound list with FillControls.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Migration
{
    public class UserFieldForm : Obberel.UI.Form, IFormLanguage
    {
        #region | Field's |

        /// <summary>
        /// Root data source of dataGridDoc, replaced on every FillControls, so objects taken from
        /// it before a reload are no longer the bound rows.
        /// </summary>
        private List<UserFieldDocument> _userFieldsDocs;

        private Obberel.UI.Button btnOK;
        private Obberel.UI.Button btnAdd;
        private Obberel.UI.Button btnRemove;
        private Obberel.UI.DataGrid dataGridDoc;
        private GridView gridViewLine;
        private GridView gridViewDoc;
        private GridView gridViewFields;

        /// <summary>
        /// Also serves as the mode flag: btnAdd_Click compares the button caption against this
        /// exact string, so the caption set in GridViewFields_MouseDown and this field must stay
        /// the same value.
        /// </summary>
        private string _txtUpdate = "Atualizar".i18n();
        private string _txtAdd = "Adicionar".i18n();

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// InitializeComponent must run first because every later step uses the controls, and the
        /// columns are added in FormatControls before FillControls binds the data.
        /// </summary>
        public UserFieldForm()
        {
            InitializeComponent();
            SetAllText();
            FormatControls();
            FillControls();
            AssigningEvents();
        }

        /// <summary>
        /// Both action buttons stay disabled until the user clicks a level that allows an action.
        /// </summary>
        private void FormatControls()
        {
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            FormatGrids();
        }

        private void AssigningEvents()
        {
            gridViewDoc.MouseDown += GridViewDoc_MouseDown;
            gridViewLine.MouseDown += GridViewLine_MouseDown;
            gridViewFields.MouseDown += GridViewFields_MouseDown;
        }

        /// <summary>
        /// Field level: the Add button becomes Update for the focused field and Remove is allowed.
        /// This runs on any mouse press in the view, not only on a row.
        /// </summary>
        private void GridViewFields_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdd.Text = _txtUpdate;
            btnAdd.Enabled = true;
            btnRemove.Enabled = true;
        }

        /// <summary>
        /// Line level: Add creates a new field under the focused line; there is nothing to remove
        /// here.
        /// </summary>
        private void GridViewLine_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdd.Text = _txtAdd;
            btnAdd.Enabled = true;
            btnRemove.Enabled = false;
        }

        /// <summary>
        /// Document level: no field can be added or removed from here.
        /// </summary>
        private void GridViewDoc_MouseDown(object sender, MouseEventArgs e)
        {
            btnAdd.Text = _txtAdd;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
        }

        private void FillControls()
        {
            // Fills both nested levels in order: each document's Lines first, then, after binding,
            // each line's Lines, which hold the fields. Both grid relations are named "Lines" to
            // match.
            _userFieldsDocs = DI.Factory.DBContractOne.GetAll<UserFieldDocument>();

            _userFieldsDocs.ForEach(c =>
            {
                c.FillLines();
                c.Description = c.Description.i18n();
            });


            dataGridDoc.DataSource = _userFieldsDocs;
            foreach (var item in _userFieldsDocs)
            {
                item.Lines.ForEach(c =>
                {
                    c.FillLines();
                    c.Description = c.Description.i18n();
                });
            }
        }

        private void FormatGrids()
        {
            FormatGridDocs();
            FormatGridLines();
            FormatGridFields();
        }

        private void FormatGridFields()
        {
            // Every field column is read-only; edits happen only through UserFieldCreationForm.
            gridViewFields.Columns.AddVisible(UserFieldD.FieldsName.FieldName, UserFieldD.FieldsDescription.FieldName).OptionsColumn.ReadOnly = true;
            gridViewFields.Columns.AddVisible(UserFieldD.FieldsName.FieldDescription, UserFieldD.FieldsDescription.FieldDescription).OptionsColumn.ReadOnly = true;
            gridViewFields.Columns.AddVisible(UserFieldD.FieldsName.Type, UserFieldD.FieldsDescription.Type).OptionsColumn.ReadOnly = true;
            gridViewFields.Columns.AddVisible(UserFieldD.FieldsName.EditSize, UserFieldD.FieldsDescription.EditSize).OptionsColumn.ReadOnly = true;
            gridViewFields.Columns.AddVisible(UserFieldD.FieldsName.OnSap, UserFieldD.FieldsDescription.OnSap).OptionsColumn.ReadOnly = true;
            gridViewFields.Columns.AddVisible(UserFieldD.FieldsName.Mandatory, UserFieldD.FieldsDescription.Mandatory).OptionsColumn.ReadOnly = true;
            gridViewFields.Columns.AddVisible(UserFieldD.FieldsName.Required, UserFieldD.FieldsDescription.Required).OptionsColumn.ReadOnly = true;

            // Lookup for the Type column, pairing each DbType with a localized name, so a stored
            // DbType.Decimal shows as the translated "Valor". The property names Codigo and Nome
            // must match ValueMember and DisplayMember below.
            var lines = new List<object>
            {
                new { Codigo = DbType.String, Nome = "Alfanumérico".i18n() },
                new { Codigo = DbType.DateTime, Nome = "Data".i18n() },
                new { Codigo = DbType.Decimal, Nome = "Valor".i18n() },
                new { Codigo = DbType.Int32, Nome = "Numérico".i18n() }
            };

            RepositoryItemLookUpEdit repo = new RepositoryItemLookUpEdit();

            repo.DataSource = lines.ToList();
            repo.ValueMember = "Codigo";
            repo.DisplayMember = "Nome";

            // Finds the column by field name, so this needs the Type column added above.
            gridViewFields.Columns[UserFieldD.FieldsName.Type].ColumnEdit = repo;
        }

        private void FormatGridLines()
        {
            gridViewLine.Columns.AddVisible(UserFieldDocumentLine.FieldsName.Description, UserFieldDocumentLine.FieldsDescription.Description).OptionsColumn.ReadOnly = true;
        }

        private void FormatGridDocs()
        {
            gridViewDoc.Columns.AddVisible(UserFieldDocument.FieldsName.Description, UserFieldDocument.FieldsDescription.Description).OptionsColumn.ReadOnly = true;
        }

        /// <summary>
        /// The caption chooses the mode. Any exception from either path goes to the status bar, and
        /// finally restores the cursor that both paths set to waiting.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnAdd.Text == _txtUpdate) UpdateUserField();
                else AddUserField();

                gridViewDoc.RefreshData();
                gridViewFields.RefreshData();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // FocusedView is the level the user last focused, so this passes only when a field
                // row is focused.
                GridView gridView = dataGridDoc.FocusedView as GridView;

                if (gridView == null)
                    throw new Exception("Linha não selecionada".i18n());

                UserFieldD field = gridView.GetFocusedRow() as UserFieldD;

                if (field == null)
                    throw new Exception("Linha não selecionada".i18n());

                // Each {0} is replaced with a line break to split the warning into three lines.
                var msg = "Deseja continuar com o processo?{0}Ao remover o campo, os dados nas tabelas de origem serão perdidos.{0}Esse é um processo irreversível!".i18n(Environment.NewLine);

                // Two confirmations; a No on either leaves everything unchanged.
                if (MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes) return;

                msg = "Deseja realmente remover esse campo?".i18n();
                if (MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                Cursor = Cursors.WaitCursor;

                // The removal runs first, and the in-memory list is changed only if it returns
                // without throwing.
                MigrationAddOn migration = new MigrationAddOn(field);
                migration.RemoveUserFieldD();

                // The owning line is looked up by the field's UFDocLineId within the document
                // focused at the top level; if no line matches, the list removal is skipped.
                UserFieldDocument document = gridViewDoc.GetFocusedRow() as UserFieldDocument;
                UserFieldDocumentLine docLine = document.Lines.FirstOrDefault(c => c.Id == field.UFDocLineId);
                docLine?.Lines.Remove(field);

                FillControls();
                gridViewDoc.RefreshData();
                gridViewFields.RefreshData();

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes without saving anything, since every add, update or remove was already applied
        /// when its button was used.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// True only when the user answers Yes.
        /// </summary>
        private bool UserConfirm(string msg)
        {
            var answ = MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return answ == DialogResult.Yes;
        }

        /// <summary>
        /// Builds a new field in Insert state from the focused document line: its table name, line
        /// Id and line type. The document type is a cast of UserFieldDocId to ApprovalPlaceEnum, so
        /// those ids must line up with the enum values.
        /// </summary>
        private void AddUserField()
        {
            UserFieldD userFieldD;

            GridView gridView = dataGridDoc.FocusedView as GridView;

            if (gridView == null)
                throw new Exception("Linha não selecionada".i18n());

            var focused = gridView.GetFocusedRow() as UserFieldDocumentLine;

            if (focused == null)
                throw new Exception("Linha não selecionada".i18n());

            userFieldD = DI.Factory.DBContractOne.CreateObject<UserFieldD>();

            userFieldD.SboTableName = focused.DocTableName;
            userFieldD.UFDocLineId = focused.Id;

            userFieldD.StateRecord = Obberel.DI.eState.Insert;
            userFieldD.DocumentLineType = focused.TypeEnum;
            userFieldD.DocumentType = (DI.Approvals.ApprovalPlaceEnum)focused.UserFieldDocId;

            UserFieldCreationForm formUserField = new UserFieldCreationForm(userFieldD);

            // UserField is read before Dispose because the edited object is still needed
            // afterwards; closing without OK creates nothing.
            DialogResult dialogResult = formUserField.ShowDialog(this);
            UserFieldD editedField = formUserField.UserField;
            formUserField.Dispose();
            if (dialogResult != DialogResult.OK) return;

            var msg = "Deseja realmente criar esse campo?".i18n();

            if (!UserConfirm(msg)) return;

            Cursor = Cursors.WaitCursor;
            userFieldD = editedField;
            MigrationAddOn migrationAddOn = new MigrationAddOn(userFieldD);

            // The field is created through MigrationAddOn before it is added to the focused line's
            // list and the data is reloaded.
            migrationAddOn.AddUserFieldD();

            focused.Lines.Add(userFieldD);

            FillControls();
            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        private void UpdateUserField()
        {
            UserFieldD userFieldD;
            // Works only when a field row is focused, the same rule as remove.
            GridView gridView = dataGridDoc.FocusedView as GridView;

            if (gridView == null)
                throw new Exception("Linha não selecionada".i18n());

            userFieldD = gridView.GetFocusedRow() as UserFieldD;

            if (userFieldD == null)
                throw new Exception("Linha não selecionada".i18n());

            // The edit works on a copy read again by Id, not on the grid row, so the row is read
            // again after the update; the grid keeps its focus.
            var userAuxiliar = userFieldD.GetUserField(userFieldD.Id);
            if (userAuxiliar == null)
                throw new Exception("Não encontrado campo de usuário com o código {0}".i18n(userFieldD.Id));

            UserFieldCreationForm formUserField = new UserFieldCreationForm(userAuxiliar);

            // If the user cancels here or declines the confirmation below, the copy is discarded
            // and nothing is updated.
            DialogResult dialogResult = formUserField.ShowDialog();
            formUserField.Dispose();
            if (dialogResult != DialogResult.OK) return;
            // Update state is set only after the dialog returns OK, right before MigrationAddOn
            // sees the copy.
            userAuxiliar.StateRecord = Obberel.DI.eState.Update;

            var msg = "Deseja realmente atualizar o campo?".i18n();

            if (!UserConfirm(msg)) return;

            Cursor = Cursors.WaitCursor;

            MigrationAddOn migrationAddOn = new MigrationAddOn(userAuxiliar);
            migrationAddOn.UpdateUserFieldD();

            userFieldD.GetByKey();
            gridView.RefreshData();

            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        #region | Text |

        /// <summary>
        /// Localizes the form caption and the three buttons; btnAdd's caption is later overwritten
        /// by the MouseDown handlers with _txtAdd or _txtUpdate.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(btnOK);
            LanguageExtensionUI.SetText(btnRemove);
            LanguageExtensionUI.SetText(btnAdd);
        }

        #endregion
        #region Designer
        /// <summary>
        /// Releases the designer's component container and then the base form's resources.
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
        /// Designer layout: gridViewDoc is the main view, gridViewLine is its detail through the
        /// "Lines" relation, and gridViewFields is in turn the detail of each line through its own
        /// "Lines" relation.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridViewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dataGridDoc = new Obberel.UI.DataGrid();
            this.gridViewDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridViewFields = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOK = new Obberel.UI.Button();
            this.btnAdd = new Obberel.UI.Button();
            this.btnRemove = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFields)).BeginInit();
            this.SuspendLayout();
            // 
            // gridViewLine
            // 
            this.gridViewLine.GridControl = this.dataGridDoc;
            this.gridViewLine.Name = "gridViewLine";
            this.gridViewLine.OptionsBehavior.Editable = false;
            this.gridViewLine.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridViewLine.OptionsDetail.ShowDetailTabs = false;
            this.gridViewLine.OptionsDetail.SmartDetailExpand = false;
            this.gridViewLine.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewLine.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewLine.OptionsView.ShowColumnHeaders = false;
            this.gridViewLine.OptionsView.ShowGroupPanel = false;
            this.gridViewLine.OptionsView.ShowIndicator = false;
            // 
            // dataGridDoc
            // 
            this.dataGridDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridDoc.DontSavePosition = false;
            this.dataGridDoc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridLevelNode1.LevelTemplate = this.gridViewLine;
            gridLevelNode2.LevelTemplate = this.gridViewFields;
            gridLevelNode2.RelationName = "Lines";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "Lines";
            this.dataGridDoc.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.dataGridDoc.Location = new System.Drawing.Point(12, 12);
            this.dataGridDoc.MainView = this.gridViewDoc;
            this.dataGridDoc.Name = "dataGridDoc";
            this.dataGridDoc.Size = new System.Drawing.Size(894, 379);
            this.dataGridDoc.TabIndex = 5;
            this.dataGridDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDoc,
            this.gridViewFields,
            this.gridViewLine});
            // 
            // gridViewDoc
            // 
            this.gridViewDoc.GridControl = this.dataGridDoc;
            this.gridViewDoc.Name = "gridViewDoc";
            this.gridViewDoc.OptionsBehavior.Editable = false;
            this.gridViewDoc.OptionsDetail.ShowDetailTabs = false;
            this.gridViewDoc.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewDoc.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewDoc.OptionsView.ColumnAutoWidth = false;
            this.gridViewDoc.OptionsView.ShowGroupPanel = false;
            // 
            // gridViewFields
            // 
            this.gridViewFields.GridControl = this.dataGridDoc;
            this.gridViewFields.Name = "gridViewFields";
            this.gridViewFields.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewFields.OptionsDetail.ShowDetailTabs = false;
            this.gridViewFields.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewFields.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewFields.OptionsView.ShowGroupPanel = false;
            this.gridViewFields.OptionsView.ShowIndicator = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnOK.Location = new System.Drawing.Point(12, 397);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnAdd.Location = new System.Drawing.Point(750, 397);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Adicionar";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnRemove.Location = new System.Drawing.Point(831, 397);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "Remover";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // UserFieldForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 432);
            this.Controls.Add(this.dataGridDoc);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnOK);
            this.IconOptions.ShowIcon = false;
            this.Name = "UserFieldForm";
            this.Text = "Campos definidos pelo usuário";
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFields)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
