/*
 * Shows the queries of one draft document in a grid and lets the user view, add, edit or remove
 * them, all in memory on the document's Queries collection. Nothing is written to the database
 * here: new rows are added to the collection, edited rows are flagged modified, and removed rows
 * are either dropped or marked deleted, so a later save by the caller can act on each state.
 * FillGrid rebinds the grid after every change and hides rows marked deleted. OK only closes the
 * form with an OK result.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Contracts.Drafts
{
    public class DraftDocumentQueryListForm : Form
    {

        /// <summary>
        /// The draft whose Queries collection every action below reads and changes in place.
        /// </summary>
        private DraftDocument _draftDocument;

        private Button cmdOk;
        private Button buttonRemove;
        private Button buttonEdit;
        private DataGrid gridDraftQuery;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDraftQuery;
        private Button btnView;
        private Button btnNew;
        private System.ComponentModel.IContainer components = null;

        public DraftDocumentQueryListForm(DraftDocument draftDocument)
        {
            var db = new DBContractOne();

            _draftDocument = draftDocument;

            // Controls must exist before the text, grid format and data steps below can touch
            // them, and the grid columns are formatted before data is bound.
            InitializeComponent();
            SetAllText();
            FormatGrid(db);
            FillGrid();
            // Events are attached last, so the initial fill happens before the cell-change handler
            // is attached.
            SetEvents();
        }

        private void SetEvents()
        {
            viewDraftQuery.CellValueChanged += ViewDraftQuery_CellValueChanged;
        }

        /// <summary>
        /// Any edited cell puts the OK button into update mode and relabels it with the translated
        /// "&amp;Atualizar".
        /// </summary>
        private void ViewDraftQuery_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOk, BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FillGrid()
        {
            // Clearing the source first makes the grid rebind even when the same collection is
            // assigned again.
            gridDraftQuery.DataSource = null;
            // Rows marked deleted stay in Queries for the caller to delete, but are hidden here.
            gridDraftQuery.DataSource = _draftDocument.Queries.Where(c => c.StateRecord != eState.sDeleted);
            viewDraftQuery.RefreshData();
            viewDraftQuery.BestFitColumns();
        }

        private void FormatGrid(DBContractOne db)
        {
            // The database object is used only to build the columns for the query type.
            viewDraftQuery.FormatGrid<DraftDocumentQuery>(db);
            SetFieldsVisible();
        }

        private void SetFieldsVisible()
        {
            viewDraftQuery.SetVisbleOnly(new List<string>()
            {
                DraftDocumentQuery.FieldsName.Id,
                DraftDocumentQuery.FieldsName.Name
            });
        }

        private void ViewQuery()
        {
            var row = viewDraftQuery.GetSelected<DraftDocumentQuery>();
            if (row == null)
                SetTextOnStatusBar("Nenhuma linha selecionada.", BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            else
            {
                // Opens the selected query read-only, passing the draft's type to the query form.
                var frm = new DraftDocumentQueryForm(BoFormMode.fm_VIEW_MODE, row, _draftDocument.TypeEnum);
                frm.ShowDialog(this);
            }
        }

        private void NewQuery()
        {
            // The new row is only added to Queries when the dialog returns OK; on cancel it is
            // left out and never reaches the grid.
            var row = DBContractOne.CreateObject<DraftDocumentQuery>();
            var frm = new DraftDocumentQueryForm(BoFormMode.fm_ADD_MODE, row, _draftDocument.TypeEnum);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                _draftDocument.Queries.Add(row);
                FillGrid();
            }
        }

        private void EditQuery()
        {
            var row = viewDraftQuery.GetSelected<DraftDocumentQuery>();
            if (row == null)
                SetTextOnStatusBar("Nenhuma linha selecionada.", BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            else
            {
                var frm = new DraftDocumentQueryForm(BoFormMode.fm_UPDATE_MODE, row, _draftDocument.TypeEnum);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The row was edited in place by the dialog, so on OK it only needs to be
                    // flagged as modified.
                    row.SetModifyState();
                    FillGrid();
                }

            }
        }

        private void Remove()
        {
            var row = viewDraftQuery.GetSelected<DraftDocumentQuery>();
            if (row == null)
            {
                SetTextOnStatusBar("Nenhuma linha selecionada.", BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                return;
            }

            if (!FormHelper.UserConfirm(this, "Deseja realmente remover o registro selecionado?"))
                return;

            // A new row was never saved, so it is simply dropped. A saved row stays in the
            // collection marked deleted, so the caller's save can delete it.
            if (row.StateRecord == eState.sNew)
                _draftDocument.Queries.Remove(row);
            else row.StateRecord = eState.sDeleted;
            FillGrid();
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                ViewQuery();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                NewQuery();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                EditQuery();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                Remove();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Only sets the result and closes; the queries were already changed in place.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #region Translation

        /// <summary>
        /// Applies translated text to the form and to each of its buttons.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            
            cmdOk.SetText();
            
            btnView.SetText();
            btnNew.SetText();
            buttonEdit.SetText();
            buttonRemove.SetText();
        }

        /// <summary>
        /// Only OK and update modes change the label; any other mode leaves the button text as it
        /// is.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }
        #endregion

        #region Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, if one was created, before the base form
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmdOk = new Button();
            buttonRemove = new Button();
            buttonEdit = new Button();
            gridDraftQuery = new DataGrid();
            viewDraftQuery = new DevExpress.XtraGrid.Views.Grid.GridView();
            btnView = new Button();
            btnNew = new Button();
            ((System.ComponentModel.ISupportInitialize)gridDraftQuery).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewDraftQuery).BeginInit();
            SuspendLayout();
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(5, 243);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 20;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // buttonRemove
            // 
            buttonRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonRemove.Location = new System.Drawing.Point(481, 243);
            buttonRemove.Name = "buttonRemove";
            buttonRemove.Size = new System.Drawing.Size(75, 23);
            buttonRemove.TabIndex = 21;
            buttonRemove.Text = "Remover";
            buttonRemove.Click += buttonRemove_Click;
            // 
            // buttonEdit
            // 
            buttonEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonEdit.Location = new System.Drawing.Point(400, 243);
            buttonEdit.Name = "buttonEdit";
            buttonEdit.Size = new System.Drawing.Size(75, 23);
            buttonEdit.TabIndex = 22;
            buttonEdit.Text = "Editar";
            buttonEdit.Click += buttonEdit_Click;
            // 
            // gridDraftQuery
            // 
            gridDraftQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridDraftQuery.DontSavePosition = false;
            gridDraftQuery.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridDraftQuery.Location = new System.Drawing.Point(5, 4);
            gridDraftQuery.MainView = viewDraftQuery;
            gridDraftQuery.Name = "gridDraftQuery";
            gridDraftQuery.Size = new System.Drawing.Size(554, 228);
            gridDraftQuery.TabIndex = 19;
            gridDraftQuery.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            viewDraftQuery});
            // 
            // viewDraftQuery
            // 
            viewDraftQuery.GridControl = gridDraftQuery;
            viewDraftQuery.Name = "viewDraftQuery";
            viewDraftQuery.OptionsView.ShowDetailButtons = false;
            viewDraftQuery.OptionsView.ShowGroupPanel = false;
            // 
            // btnView
            // 
            btnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnView.Location = new System.Drawing.Point(238, 243);
            btnView.Name = "btnView";
            btnView.Size = new System.Drawing.Size(75, 23);
            btnView.TabIndex = 24;
            btnView.Text = "Visualizar";
            btnView.Click += btnView_Click;
            // 
            // btnNew
            // 
            btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNew.Location = new System.Drawing.Point(319, 243);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(75, 23);
            btnNew.TabIndex = 25;
            btnNew.Text = "Novo";
            btnNew.Click += btnNew_Click;
            // 
            // DraftDocumentQueryListForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(564, 278);
            Controls.Add(btnNew);
            Controls.Add(btnView);
            Controls.Add(cmdOk);
            Controls.Add(buttonRemove);
            Controls.Add(buttonEdit);
            Controls.Add(gridDraftQuery);
            IconOptions.ShowIcon = false;
            Name = "DraftDocumentQueryListForm";
            Text = "Administração de Consultas";
            ((System.ComponentModel.ISupportInitialize)gridDraftQuery).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewDraftQuery).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
