/*
 * Lets the user pick one document of a contract to link the draft to, while also adding new
 * documents or removing existing ones in the same grid. Every document with the given contract id
 * is loaded into an editable grid wrapper. Only rows in the new state can be edited, and only for
 * them is the first context menu item enabled. On a confirmed OK, Save stamps the contract id on
 * the chosen row and on new rows, validates them, and hands new and deleted rows to the caller
 * through ContractDocumentsToAdd along with SelectedContractDocument. The caller performs the
 * actual database writes.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Drafts;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;
using GroupBox = Obberel.UI.GroupBox;

namespace ContractOne.UI.Contracts.Drafts
{
    public class DraftDocumentSelectCntDocForm : Form, IFormLanguage
    {
        #region Colections
        /// <summary>
        /// New documents to be created, and saved ones removed (marked deleted) to be deleted, by the
        /// caller; filled only by Save, so it stays empty after Cancel.
        /// </summary>
        public List<ContractDocument> ContractDocumentsToAdd
        {
            get { return _contractDocumentsToAdd; }
        }
        #endregion

        #region Privates
        /// <summary>
        /// Contract whose documents are listed; Save also stamps this id on the chosen and new
        /// documents.
        /// </summary>
        private int _contractId;
        /// <summary>
        /// Created empty in the constructor and added to only by Save.
        /// </summary>
        private List<ContractDocument> _contractDocumentsToAdd { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Set only by a successful Save, so it stays null when the form is cancelled.
        /// </summary>
        public ContractDocument SelectedContractDocument { get; private set; }
        #endregion

        private GridViewEditable<ContractDocument> viewEditable;
        private Button cmdOk;
        private DataGrid gridDocument;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDocument;
        private Button cmdCancel;
        private GroupBox groupBox1;
        private System.ComponentModel.IContainer components = null;
        public DraftDocumentSelectCntDocForm(int contractId)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            _contractId = contractId;
            _contractDocumentsToAdd = new List<ContractDocument>();

            SetAllText();
            // FormatGrid creates viewEditable, so SetEvents must run after it or subscribing to
            // its events would fail on null.
            FormatGrid(_contractId);
            SetEvents();
        }

        private void SetEvents()
        {
            viewDocument.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            viewDocument.ShowingEditor += ViewDocument_ShowingEditor;
            viewEditable.OnRemoveList += ViewEditable_OnRemoveList;
            // Adding a row switches the OK button to update mode, the same as a confirmed removal
            // does.
            viewEditable.OnAddList += (sender, e) => SetUpdateFormMode();
        }

        #region Grid
        private void FormatGrid(int contractId)
        {
            // Loads only the documents whose ContractId equals the given contract.
            var documentsContract = DBContractOne.GetAll<ContractDocument>(new KeyValuePair<string, object>[]
            {
                new(ContractDocument.FieldsName.ContractId, contractId)
            });

            viewEditable = new GridViewEditable<ContractDocument>(viewDocument, documentsContract);

            // The same three columns are both the only editable ones and the only visible ones.
            viewDocument.SetEditableOnly(new List<string>()
            {
                ContractDocument.FieldsName.Description,
                ContractDocument.FieldsName.NeedAttach,
                ContractDocument.FieldsName.NeedAttachInTheLastMeasurement,
            });

            viewDocument.SetVisbleOnly(new List<string>()
            {
                ContractDocument.FieldsName.Description,
                ContractDocument.FieldsName.NeedAttach,
                ContractDocument.FieldsName.NeedAttachInTheLastMeasurement,
            });
        }
        /// <summary>
        /// With no selected row the menu is left as it was. Otherwise its first item is enabled
        /// only when that row is in the new state.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                var row = viewDocument.GetSelected<ContractDocument>();
                if (row == null)
                    return;

                // The item is set again on every opening, so new rows get it back.
                if (!Verify.IsEqualStateRecord(row, eState.sNew))
                {
                    var cms = sender as ContextMenuStrip;
                    cms.Items[0].Enabled = false;
                }
                else
                {
                    var cms = sender as ContextMenuStrip;
                    cms.Items[0].Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Cancelling the editor keeps saved documents read-only; only rows in the new state can be
        /// typed into. On an error the editor is also cancelled.
        /// </summary>
        private void ViewDocument_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var row = viewDocument.GetSelected<ContractDocument>();
                if (row == null)
                    return;

                e.Cancel = !Verify.IsEqualStateRecord(row, eState.sNew);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Setting e.Cancel tells the grid wrapper that the removal was declined or failed.
        /// </summary>
        private void ViewEditable_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                if (FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja realmente remover o registro selecionado?")))
                {
                    RemoveDocument();
                    SetUpdateFormMode();
                }
                else e.Cancel = true;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The translated "&amp;Atualizar" text is set and then replaced, so the button ends up
        /// labelled with the translated "Selecionar".
        /// </summary>
        private void SetUpdateFormMode()
        {
            UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_UPDATE_MODE);
            cmdOk.Text = LanguageExtension.i18n("Selecionar");
        }

        private void RemoveDocument()
        {
            var row = viewDocument.GetSelected<ContractDocument>();
            // A new row was never saved and is removed outright. A saved row stays in Lines marked
            // deleted, so Save can pass it to the caller.
            if (Verify.IsEqualStateRecord(row, eState.sNew))
                viewEditable.Lines.Remove(row);
            else row.StateRecord = eState.sDeleted;
            // Redraws the grid from Lines after the change.
            viewEditable.FillAll();
        }
        #endregion

        private void Save()
        {
            // Despite the name, this picks only rows in the new state. The query is lazy and runs
            // again at each use below, with the same result since no states change in between.
            var newAndModify = viewEditable.Lines.Where(c => c != null && Verify.IsEqualStateRecord(c, eState.sNew));
            // With no row selected this throws; cmdOk_Click shows the message on the status bar
            // and the form stays open.
            var selected = viewDocument.GetSelected<ContractDocument>() ?? throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

            // If the chosen row is also new, it gets the id and is validated again in the loop
            // below.
            selected.ContractId = _contractId;
            selected.Validate();

            // Every new row is validated before anything is added to the list, so a failed
            // validation leaves ContractDocumentsToAdd unchanged, though ids may already be
            // stamped.
            newAndModify.ForEach(c =>
            {
                c.ContractId = _contractId;
                c.Validate();
            });

            _contractDocumentsToAdd.AddRange(newAndModify);
            // Saved documents removed here go along marked deleted, so the caller's save deletes them.
            _contractDocumentsToAdd.AddRange(viewEditable.Lines.Where(c => c != null && Verify.IsEqualStateRecord(c, eState.sDeleted)));
            SelectedContractDocument = selected;
        }
        
        /// <summary>
        /// Declining the confirmation closes the form with Cancel instead of returning to it. If
        /// Save throws, the result and Close are skipped and the form stays open with the message
        /// on the status bar.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja salvar as alterações e vincular a minuta no documento selecionado?")))
                {
                    Save();
                    DialogResult = DialogResult.OK;
                }
                else DialogResult = DialogResult.Cancel;

                Close();
            }
            catch (Exception exception)
            {
                SetTextOnStatusBar(exception.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel leaves ContractDocumentsToAdd empty and SelectedContractDocument null, so
                // the caller has nothing to apply.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #region Translation
        /// <summary>
        /// Translates the form caption, the group box caption and both buttons.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.groupBox1.SetText();
            this.cmdCancel.SetText();
            this.cmdOk.SetText();
        }

        /// <summary>
        /// Only update mode is handled; any other mode leaves the button text as it is.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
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
            gridDocument = new DataGrid();
            viewDocument = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdCancel = new Button();
            groupBox1 = new GroupBox();
            ((System.ComponentModel.ISupportInitialize)gridDocument).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewDocument).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(7, 258);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 0;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // gridDocument
            // 
            gridDocument.Dock = DockStyle.Fill;
            gridDocument.DontSavePosition = false;
            gridDocument.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridDocument.Location = new System.Drawing.Point(3, 16);
            gridDocument.MainView = viewDocument;
            gridDocument.Name = "gridDocument";
            gridDocument.Size = new System.Drawing.Size(515, 225);
            gridDocument.TabIndex = 1;
            gridDocument.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDocument });
            // 
            // viewDocument
            // 
            viewDocument.GridControl = gridDocument;
            viewDocument.Name = "viewDocument";
            viewDocument.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(88, 258);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 2;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(gridDocument);
            groupBox1.Location = new System.Drawing.Point(4, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(521, 244);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "Selecione um documento para vincular a minuta";
            // 
            // DraftDocumentContractForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(530, 293);
            Controls.Add(groupBox1);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            IconOptions.ShowIcon = false;
            Name = "DraftDocumentContractForm";
            Text = "Documentos";
            ((System.ComponentModel.ISupportInitialize)gridDocument).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewDocument).EndInit();
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
