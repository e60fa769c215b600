/*
 * Lets the user edit all draft documents in one grid and save them together. The constructor loads
 * every draft into _drafts and binds that list to the grid through GridViewEditable. Cell edits,
 * added or removed rows, linking or unlinking a signature provider, editing a draft's text and
 * changing its queries each put the OK button into update mode, and most of them also mark the
 * affected draft as modified. OK checks the list, saves it in one call and closes the form. Text
 * editing opens a DocumentSnap filled with data tables chosen by the draft's type and query
 * setting, and the edited stream is copied back to the draft when the editor closes.
 */
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Contracts.Drafts
{
    public class DraftDocumentForm : Obberel.UI.Form, IFormLanguage
    {
        private Obberel.UI.Button buttonOK;
        private Obberel.UI.Button buttonCancel;
        private Obberel.UI.Button buttonRemove;
        private Obberel.UI.Button buttonEdit;
        private Obberel.UI.DataGrid dataGrid;
        private GridView gridView;
        /// <summary>
        /// Each of these four services is resolved once in the constructor and used only by
        /// FillDocument to build the data tables for the text editor.
        /// </summary>
        private readonly IDraftContractService _draftContractService;
        private readonly IDraftInstallmentService _draftInstallmentService;
        private readonly IDraftDocumentQueryService _draftDocumentQueryService;
        private readonly IDraftContractSignService _draftContractSignService;

        /// <summary>
        /// The draft whose text is open in the editor. buttonEdit_Click sets it, FillDocument and
        /// InitializeStream read it, and document_OnCloseEditor writes the edited stream back into
        /// it.
        /// </summary>
        private DraftDocument _currentDraft;
        /// <summary>
        /// A new editor is created on each click of Edit, so its close handler is attached once per
        /// instance.
        /// </summary>
        private DraftDocuments.Documents.DocumentSnap _document;
        /// <summary>
        /// The in-memory list shared by the grid, validation and saving. Rows marked for deletion
        /// stay in it until SaveLines runs.
        /// </summary>
        private List<DraftDocument> _drafts;
        private GridViewEditable<DraftDocument> viewEditable;
        private Obberel.UI.Button btnQuery;
        private Obberel.UI.Button btnUnlinkProvider;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Construtor

        public DraftDocumentForm()
        {
            // The order matters. FormatDraftDocument creates viewEditable, which SetEvents
            // subscribes to, so SetEvents must run after it. FormatSignProvider looks up grid
            // columns by field name once the list has been bound.
            this.InitializeComponent();
            _draftContractService = AppContractOneKernel.Resolve<IDraftContractService>(this);
            _draftInstallmentService = AppContractOneKernel.Resolve<IDraftInstallmentService>(this);
            _draftDocumentQueryService = AppContractOneKernel.Resolve<IDraftDocumentQueryService>(this);
            _draftContractSignService = AppContractOneKernel.Resolve<IDraftContractSignService>(this);

            FormatDraftDocument();
            FormatSignProvider();
            this.SetAllText();
            this.SetEvents();
        }

        private void SetEvents()
        {
            // Editing any cell only changes the button mode. It does not mark the draft as
            // modified itself.
            gridView.CellValueChanged += (sender, e) =>
            {
                SetUpdateFormMode();
            };
            viewEditable.OnRemoveList += ViewEditable_OnRemoveList;
            viewEditable.OnAddList += (sender, e) =>
            {
                SetUpdateFormMode();
            };

        }
#endregion

        #region Métodos
        private void SetUpdateFormMode()
        {
            // Every editing path goes through this method, so the OK button is relabelled
            // "&Atualizar" as soon as anything changes.
            UpdateFormMode(buttonOK, BoFormMode.fm_UPDATE_MODE);
            SetTextButtonTranslation(buttonOK, BoFormMode.fm_UPDATE_MODE);
        }

        private void FormatDraftDocument()
        {
            _drafts = DBContractOne.CreateObject<DraftDocument>().GetAll();
            // Each draft's queries are loaded up front, so the query dialog and FillDocument can
            // use draft.Queries without another fetch.
            _drafts.ForEach(c => c.FillQueries());

            // These lookups make the Type and FileExtensionType columns show the Description of
            // the stored ID, using the domain tables for each enum.
            var paramType = GridViewExtensionAdapter.CreateFormatGridParam<DraftDocumentType>(new DBContractOne(), DraftDocument.FieldsName.Type, TableAdapterDomain<DraftDocumentTypeEnum>.FieldsName.ID, new string[] { TableAdapterDomain<DraftDocumentTypeEnum>.FieldsName.Description });
            var paramFileExtensionType = GridViewExtensionAdapter.CreateFormatGridParam<FileExtensionType>(new DBContractOne(), DraftDocument.FieldsName.FileExtensionType, TableAdapterDomain<FileExtensionTypeEnum>.FieldsName.ID, new string[] { TableAdapterDomain<FileExtensionTypeEnum>.FieldsName.Description });


            viewEditable = new GridViewEditable<DraftDocument>(gridView, _drafts, paramType, paramFileExtensionType);

            SetFieldsVisible();
            SetFieldsEditable();
        }

        private void SetFieldsVisible()
        {
            // SignProviderName is shown but left out of the editable list below. It changes only
            // through the provider chooser or Unlink.
            var dictionary = new List<string>
            {
                DraftDocument.FieldsName.Name,
                DraftDocument.FieldsName.Type,
                DraftDocument.FieldsName.UseQuery,
                DraftDocument.FieldsName.SignProviderName,
                DraftDocument.FieldsName.FileExtensionType,
            };

            gridView.SetVisbleOnly(dictionary);
        }

        private void SetFieldsEditable()
        {
            var dictionary = new List<string>
            {
                DraftDocument.FieldsName.Name,
                DraftDocument.FieldsName.Type,
                DraftDocument.FieldsName.UseQuery,
                DraftDocument.FieldsName.FileExtensionType,
            };

            gridView.SetEditable(dictionary, true);
        }

        private void ViewEditable_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                if (this.UserConfirm((LanguageExtension.i18n("Deseja realmente remover a minuta selecionada?"))))
                {
                    RemoveDraft();
                    SetUpdateFormMode();
                }
                else
                {
                    // Declining the confirmation cancels the grid's own remove, so the row stays
                    // in the list.
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void FormatSignProvider()
        {
            var tableProvider = new TableQuery(DBContractOne.CreateObject<SignProvider>(), false);
            // Ties the SignProviderId and SignProviderName columns to a lookup over the
            // SignProvider table. The chosen record's Id and Name are copied by the After handler
            // below.
            var chooseFromListHelper = new ChooseFromListHelper(gridView.Columns[DraftDocument.FieldsName.SignProviderId], gridView.Columns[DraftDocument.FieldsName.SignProviderName], tableProvider, SignProvider.FieldsName.Id, SignProvider.FieldsName.Name, LanguageExtension.i18n("Procurando Provedores de Assinatura Digital"));
            chooseFromListHelper.VisbleColumns.Add(SignProvider.FieldsName.Id);
            chooseFromListHelper.VisbleColumns.Add(SignProvider.FieldsName.Name);

            chooseFromListHelper.BeforeTryGetRecord += ChooseSignProvider_BeforeTryGetRecord;
            chooseFromListHelper.AfterTryGetRecord += ChooseSignProvider_AfterTryGetRecord;
        }

        private void ChooseSignProvider_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var draft = gridView.GetSelected<DraftDocument>();
                // With no row selected the lookup is allowed to go on. Only a selected draft that
                // is not a contract draft is refused.
                if (draft is null) return;

                if (!draft.IsDraftContract())
                    throw new Exception(LanguageExtension.i18n("Vínculo com provedor de assinatura permitido apenas para minutas de contrato"));
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.ShowMessageError(ex);
            }
        }

        private void ChooseSignProvider_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var draft = gridView.GetSelected<DraftDocument>();
                if (draft is null) 
                    throw new Exception(LanguageExtension.i18n("Minuta não selecionada"));

                draft.SignProviderId = e.Record[SignProvider.FieldsName.Id].To<int>();
                draft.SignProviderName = e.Record[SignProvider.FieldsName.Name].To<string>();

                // Adds the draft to viewEditable.Lines if it is not already there, so the change
                // reaches the editable line set.
                if (!viewEditable.Lines.Contains(draft))
                    viewEditable.Lines.Add(draft);

                // The draft is marked modified so the next save writes the new provider.
                draft.SetModifyState();
                SetUpdateFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;

                // Errors here go to the status bar rather than a dialog box.
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        private void ModifyDraftsByQueryState()
        {
            // Only drafts with UseQuery set are checked. Any such draft with a query whose state
            // is not stNone is marked modified, so the query changes are saved with it.
            var draftsWithQueriesChecked = _drafts.Where(draft => draft.UseQuery).ToList();
            foreach (var draft in draftsWithQueriesChecked)
            {
                if (draft.Queries.Any(query => query.StateRecord != eState.stNone))
                    draft.SetModifyState();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation runs before saving, so an invalid list writes nothing. The exception
                // leaves the form open and still in update mode.
                CheckDraftsOnForm();
                // The whole list is passed in, including new rows and rows marked stDelete.
                DBContractOne.SaveLines(_drafts);

                ShowSucessfullMessage((LanguageExtension.i18n("Operação realizada com sucesso.")));
                base.UpdateFormMode(buttonOK, BoFormMode.fm_OK_MODE);
                SetTextButtonTranslation(buttonOK, BoFormMode.fm_OK_MODE);
                DialogResult = DialogResult.OK;

                Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void CheckDraftsOnForm()
        {
            // Rows marked stDelete are exempt. For example, a deleted draft with an empty name
            // passes, but a new draft with a name and Type 0 fails on the second check with "no
            // type".
            if (_drafts.Any(c => Verify.IsNullOrEmpty(c.Name) && !c.IsEqualStateRecord(eState.stDelete)))
            {
                throw new Exception(LanguageExtension.i18n("Uma ou mais minutas não possuem nome!"));
            }

            if (_drafts.Any(c => Verify.IsNullOrZero(c.Type) && !c.IsEqualStateRecord(eState.stDelete)))
            {
                throw new Exception(LanguageExtension.i18n("Uma ou mais minutas não possuem tipo!"));
            }
        }
        private void UnlinkProvider()
        {
            var draft = gridView.GetSelected<DraftDocument>();
            if (draft is null)
                throw new Exception(LanguageExtension.i18n("Minuta não selecionada"));

            // Clearing both fields resets the link to 0 and an empty name. Unlike the chooser,
            // this path does not check whether the draft is a contract draft.
            draft.SignProviderId = default(int);
            draft.SignProviderName = string.Empty;

            draft.SetModifyState();
            SetUpdateFormMode();
        }

        private void RemoveDraft()
        {
            var draft = gridView.GetSelected<DraftDocument>();
            // A row still in stInsert was never saved, so it is simply dropped from both lists. A
            // saved row is instead marked stDelete so that SaveLines can remove it, and it is then
            // skipped by CheckDraftsOnForm.
            if (draft.IsEqualStateRecord(eState.stInsert))
            {
                _drafts.Remove(draft);
                viewEditable.Lines.Remove(draft);
            }
            else
            {
                draft.StateRecord = eState.stDelete;
            }

            // Refreshes the grid from the lines after the list changes.
            viewEditable.FillAll();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // The same confirm-then-remove path as the grid's own remove event, started from
                // the Remove button.
                if (this.UserConfirm((LanguageExtension.i18n("Deseja realmente remover a minuta selecionada?"))))
                {
                    RemoveDraft();
                    SetUpdateFormMode();
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without calling SaveLines. In-memory changes to _drafts are not written.
                DialogResult = DialogResult.Cancel;

                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers building the data tables, and the finally block restores
                // it even when building fails.
                this.SetCursor(Cursors.WaitCursor);

                // The selection is captured now, because the close handler later writes to this
                // draft even if the grid selection has changed.
                _currentDraft = gridView.GetSelected<DraftDocument>();
                FillDocument();

                _document.OnCloseEditor += document_OnCloseEditor;

                // This must run after FillDocument, which replaces _document.
                InitializeStream();
                _document.ShowEditorSnap(true, true);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                this.SetCursor(Cursors.Default);
            }
        }

        private void InitializeStream()
        {
            // A draft with no stored stream leaves the new editor's TextStream as it was created.
            if (_currentDraft.ArchiveStream != null)
            {
                _document.TextStream = _currentDraft.ArchiveStream;
            }
        }

        /// <summary>
        /// Reads _currentDraft and replaces _document, so the caller must set the draft first and
        /// attach the editor's handlers afterwards.
        /// </summary>
        private void FillDocument()
        {
            // Drafts that use queries get their data tables from those queries, run for document
            // id 0 as the editor has no document (as the contract service's snapshot does). The others use the
            // fixed table set of their service. Installment drafts use the installment service,
            // and every other type uses the contract services.
            if (_currentDraft.UseQuery)
            {
                switch (_currentDraft.TypeEnum)
                {
                    case DraftDocumentTypeEnum.Installment:
                        _document = new DraftDocuments.Documents.DocumentSnap(_draftDocumentQueryService.GetDataTablesByQueries(0, _currentDraft.Queries));
                        break;
                    default:
                        _document = new DraftDocuments.Documents.DocumentSnap(_draftContractSignService.CreateTableSnap(_currentDraft.Queries));
                        break;
                }
            }
            else
            {
                switch (_currentDraft.TypeEnum)
                {
                    case DraftDocumentTypeEnum.Installment:
                        _document = new DraftDocuments.Documents.DocumentSnap(_draftInstallmentService.CreateTableSnap());
                        return;
                    default:
                        _document = new DraftDocuments.Documents.DocumentSnap(_draftContractService.CreateTableSnap());
                        break;
                }
            }
        }

        private void ViewQueryListForm()
        {
            var selectedDraft = gridView.GetSelected<DraftDocument>();
            // With no row selected this returns silently. A draft that does not use queries throws
            // to btnQuery_Click's handler instead.
            if (selectedDraft is null) return;

            if (!selectedDraft.UseQuery)
                throw new Exception(LanguageExtension.i18n("Funcionalidade disponível apenas para minutas que utilizam consulta."));

            // The dialog receives the draft itself, so the check after it closes sees whatever
            // state the draft's queries were left in.
            using (var draftQueryListForm = new DraftDocumentQueryListForm(selectedDraft))
            {
                draftQueryListForm.ShowDialog(this);
            }

            // If any query has a nonzero state record, the draft is marked modified and the form
            // switches to update mode.
            if (selectedDraft.Queries.Any(query => query.StateRecord != 0))
            {
                selectedDraft.SetModifyState();
                SetUpdateFormMode();
            }
        }

        private void document_OnCloseEditor(object sender, DraftDocuments.Events.CloseArg args)
        {
            try
            {
                // A null stream keeps the draft's previous text. In every case the draft is still
                // marked modified and the form switches to update mode.
                if (args.TextStream != null)
                    _currentDraft.ArchiveStream = args.TextStream;

                _currentDraft.SetModifyState();

                SetUpdateFormMode();
            }
            catch (Exception ex)
            {

                this.ShowMessageError(ex);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                ViewQueryListForm();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void btnUnlinkProvider_Click(object sender, EventArgs e)
        {
            try
            {
                UnlinkProvider();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        #endregion
        #region FormLanguage
        /// <summary>
        /// IFormLanguage entry point. It localizes the form caption, the listed buttons and the
        /// grid's popup menu.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(buttonEdit);
            LanguageExtensionUI.SetText(buttonRemove);
            LanguageExtensionUI.SetText(buttonCancel);
            LanguageExtensionUI.SetText(buttonOK);
            LanguageExtensionUI.SetText(btnUnlinkProvider);
            gridView.LocalizePopUpMenu();
        }

        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            // Modes other than OK and update leave the button text unchanged.
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region IDisposable
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components, if any. Controls added to Controls are
            // disposed by the base call.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new Obberel.UI.Button();
            this.buttonCancel = new Obberel.UI.Button();
            this.buttonRemove = new Obberel.UI.Button();
            this.buttonEdit = new Obberel.UI.Button();
            this.dataGrid = new Obberel.UI.DataGrid();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnQuery = new Obberel.UI.Button();
            this.btnUnlinkProvider = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.Location = new System.Drawing.Point(5, 280);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 15;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Location = new System.Drawing.Point(86, 280);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemove.Location = new System.Drawing.Point(547, 280);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 16;
            this.buttonRemove.Text = "Remover";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit.Location = new System.Drawing.Point(466, 280);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 17;
            this.buttonEdit.Text = "Editar";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // dataGrid
            // 
            this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid.DontSavePosition = false;
            this.dataGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGrid.Location = new System.Drawing.Point(5, 4);
            this.dataGrid.MainView = this.gridView;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new System.Drawing.Size(620, 265);
            this.dataGrid.TabIndex = 14;
            this.dataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.dataGrid;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(385, 280);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 19;
            this.btnQuery.Text = "Consultas";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnUnlinkProvider
            // 
            this.btnUnlinkProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnlinkProvider.Location = new System.Drawing.Point(252, 280);
            this.btnUnlinkProvider.Name = "btnUnlinkProvider";
            this.btnUnlinkProvider.Size = new System.Drawing.Size(127, 23);
            this.btnUnlinkProvider.TabIndex = 20;
            this.btnUnlinkProvider.Text = "Desvincular Provedor";
            this.btnUnlinkProvider.Click += new System.EventHandler(this.btnUnlinkProvider_Click);
            // 
            // DraftDocumentForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 315);
            this.Controls.Add(this.btnUnlinkProvider);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.dataGrid);
            this.IconOptions.ShowIcon = false;
            this.Name = "DraftDocumentForm";
            this.Text = "Cadastro de Minutas";
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
