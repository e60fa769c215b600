/*
 * Shows the document types in an editable grid and saves the user's changes through a
 * type-document service. The constructor checks read-only permission, builds the service with its
 * repositories, loads the types and a lookup of drafts into the grid, and then hooks the grid
 * events. Any cell edit or list change switches the OK button into update mode. Pressing it in
 * that mode saves all lines, reloads them and returns to OK mode, while pressing it in OK mode
 * only closes the dialog. Removing a row, or opening an editor on the type id column, is refused
 * when the selected type is linked to contracts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using static ContractOne.DI.Contracts.Classification;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using ContractOne.DI.Settings.TypesOfDocuments;
using ContractOne.Infra.Contracts;
using ContractOne.Infra.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;

namespace ContractOne.UI.Settings.TypesOfDocuments
{
    public partial class TypeDocumentForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Wraps viewTypeDocument and holds the edited lines; it is created in FormatGrid, so it
        /// stays null until InitializeForm runs.
        /// </summary>
        private GridViewEditable<TypeDocument> _gridEditTypeDocument;

        private readonly ITypeDocumentService _typeDocumentService;

        public TypeDocumentForm()
        {
            // The permission check runs before InitializeComponent, so the form's controls are
            // built only after it returns.
            Permission.HasPermission(Security.SettingTypeDocument, Obberel.DI.B1.UserPermissions.PermissionType.ReadOnly);
            InitializeComponent();
            // The type-document service is given a classification service and a contract document
            // service, each with its own repository.
            _typeDocumentService = new TypeDocumentService(new TypeDocumentRepository(), 
                                                           new ClassificationTypeDocumentService(new ClassificationTypeDocumentRepository()),
                                                           new ContractDocumentService(new ContractDocumentRepository())
            );
            InitializeForm();
        }

        private void InitializeForm()
        {
            var dbContractOne = new DBContractOne();
            // FormatGrid must run before the subscriptions on _gridEditTypeDocument below, because
            // it is what creates that object.
            FormatGrid(dbContractOne);
            SetAllText();

            viewTypeDocument.CellValueChanged += OnGridViewOnCellValueChanged;
            _gridEditTypeDocument.OnChangeList += OnGridEditTypeDocumentOnOnChangeList;
            _gridEditTypeDocument.OnRemoveList += GridEditTypeDocumentOnRemoveList;
            // Form atualização
            UpdateFormMode(cmdOK,BoFormMode.fm_OK_MODE);
            // The button starts in OK mode, so pressing it before any edit closes the dialog
            // instead of saving.
            SetTextButtonTranslation(cmdOK, BoFormMode.fm_OK_MODE);
            this.viewTypeDocument.ShowingEditor += ViewTypeDocumentShowingEditor;
        }

        public void FormatGrid(DBContractOne db)
        {
            // Only drafts whose Type field equals 1 are offered; each is reduced to an id and name
            // pair.
            var listOfDrafts = DBContractOne.GetAll<DraftDocument>(new KeyValuePair<string, object>[]{ new KeyValuePair<string, object>(DraftDocument.FieldsName.Type, 1) }).Select(x => new KeyValuePair<int, string>(x.Id.To<int>(), x.Name))
                                                                                                                                                  .ToList();
            // The entry at index 0, with id 0 and an empty name, gives the draft column a blank
            // choice for types without a draft.
            listOfDrafts.Insert(0, new KeyValuePair<int, string>(0,string.Empty));
            // ToDictionary throws on a repeated key, so the draft ids, including the added 0, must
            // be unique.
            var dicDrafts = new KeyValuePair<string, Dictionary<object, string>>(TypeDocument.FieldsName.DraftDocumentId, listOfDrafts.ToDictionary(k => (object)k.Key, v => v.Value));

            _gridEditTypeDocument = new GridViewEditable<TypeDocument>(viewTypeDocument, _typeDocumentService.GetAll(), new[] { dicDrafts });
            // Only the description and draft columns are set editable, and the draft column shows
            // names through the dictionary above.
            viewTypeDocument.SetEditable(new List<string>()
            {
                TypeDocument.FieldsName.Description, TypeDocument.FieldsName.DraftDocumentId
            });
        }

        private void GridEditTypeDocumentOnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var item = viewTypeDocument.GetSelected<TypeDocument>();
                if (item == null) return;

                // If this throws, the catch sets e.Cancel, so the row stays in the list and the
                // error is shown.
                item.ValidIfExistContractLinked();
            }
            catch (Exception exception)
            {
                e.Cancel = true;
                ShowMessageError(exception);
            }
        }

        private void ViewTypeDocumentShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var item = viewTypeDocument.GetSelected<TypeDocument>();
                if (item == null) return;

                // Only editors on the type id column are blocked, and only when the selected type
                // has a linked contract.
                if (IsEdtitingTypeId(viewTypeDocument))
                    e.Cancel = item.HasContractLinked();
            }
            catch (Exception exception)
            {
                e.Cancel = true;
                ShowMessageError(exception);
            }
        }

        private static bool IsEdtitingTypeId(GridView view)
        {
            // TypeId is taken from the static Classification import, not from
            // TypeDocument.FieldsName.
            return view.FocusedColumn.FieldName == FieldsName.TypeId;
        }

		private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In OK mode there are no pending edits, so the dialog closes with OK and nothing
                // is saved.
                if (FormMode == BoFormMode.fm_OK_MODE)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                _typeDocumentService.Save(_gridEditTypeDocument.Lines as List<TypeDocument>);
                // After saving, the lines are reloaded from the service and the grid is refilled,
                // so it shows the stored state.
                _gridEditTypeDocument.Lines = _typeDocumentService.GetAll();
                _gridEditTypeDocument.FillAll();

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                // Saving resets the button to OK mode, so a second press closes the form.
                UpdateFormMode(cmdOK, BoFormMode.fm_OK_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_OK_MODE);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        #region INTERFACE IFormLanguage

        public void SetAllText()
        {
            this.SetText();
            cmdCancel.SetText();
            cmdOK.SetText();
            viewTypeDocument.SetGroupPanelText();
            viewTypeDocument.LocalizePopUpMenu();
        }

        /// <summary>
        /// Modes other than OK and update leave the button text unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = "&OK".i18n();
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }
        #endregion

        private void OnGridEditTypeDocumentOnOnChangeList(object sender, EventArgs e)
        {
            // Adding or removing lines counts as a pending edit, just as a cell change does below.
            UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
            SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
        }

        private void OnGridViewOnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
            SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
        }
    }
}
