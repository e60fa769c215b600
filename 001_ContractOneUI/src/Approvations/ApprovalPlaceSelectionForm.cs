/*
 * Shows the approval places returned by the substitute service in a check-box grid, pre-checks
 * those whose ID is in the IDs passed in, and on OK gathers the checked rows into
 * ApprovalPlacesSelecteds for the caller. The constructor loads the data first, then formats the
 * grid, binds it and selects rows, in that order. In read-only mode the grid is rebound to only
 * the pre-checked places with plain row selection, and OK closes with Cancel without gathering
 * anything.
 */
using ContractOne.UI.ExtentionsUI;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Factory;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Generic;
using ContractOne.DI.Approvals;
using ContractOne.Common.Localizations;
using System.Linq;
using ContractOne.UI.FormHelpers;

namespace ContractOne.UI.Approvations
{

    public partial class ApprovalPlaceSelectionForm : Obberel.UI.Form, IFormLanguage
    {
        private IApprovalSubstituteService _appSubstServ;
        /// <summary>
        /// IDs to pre-check; each is compared with a place's ID cast to int.
        /// </summary>
        private IEnumerable<int> _idsSelecteds;
        private List<ApprovalPlace> _approvalPlaces;
        /// <summary>
        /// Stays empty until OK is pressed in an editable mode; SetSelecteds then replaces it.
        /// </summary>
        private List<ApprovalPlace> _selecteds;

        public ApprovalPlaceSelectionForm(BoFormMode formMode, IEnumerable<int> idsSelecteds)
        {
            // Used only to describe the grid columns in FormatGridAppPlace.
            DBContractOne db = new DBContractOne();
            _selecteds = new List<ApprovalPlace>();
            _appSubstServ = new ApprovalSubstituteService();
            _idsSelecteds = idsSelecteds;
            _approvalPlaces = _appSubstServ.GetAppPlacesToAppSubstitute();

            InitializeComponent();
            SetAllText();
            FormatGridAppPlace(db);
            FillGridAppPlace();
            // Must follow FillGridAppPlace, because SelectRows passes each place's index in
            // _approvalPlaces to SelectRow, so the grid has to be bound to that list already.
            SelectRows();

            UpdateFormMode(cmdOk, formMode);
            SetTextButtonTranslation(cmdOk, formMode);

            if (FormHelper.IsFormReadOnly(this))
            {
                gridAppPlace.DataSource = null;
                // Keeps only places whose ID is in idsSelecteds, e.g. places 1, 2, 3 with
                // idsSelecteds {2} show only place 2; single row selection then replaces the check
                // boxes.
                gridAppPlace.DataSource = _approvalPlaces.Where(c => idsSelecteds.Any(x => x.Equals((int)c.ID)));
                viewAppPlace.OptionsSelection.MultiSelect = false;
                viewAppPlace.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            }
        }

        /// <summary>
        /// Read it only after the dialog ends with OK; otherwise it is still empty.
        /// </summary>
        public List<ApprovalPlace> ApprovalPlacesSelecteds
        {
            get { return _selecteds; }
        }

        private void FormatGridAppPlace(DBContractOne db)
        {
            viewAppPlace.FormatGrid<ApprovalPlace>(db);
            // Of all the formatted columns, only Description stays visible.
            viewAppPlace.SetVisbleOnly(new List<string>
                                       {
                                            ApprovalPlace.FieldsName.Description
                                       });
        }
        private void FillGridAppPlace()
        {
            gridAppPlace.DataSource = null;
            gridAppPlace.DataSource = _approvalPlaces;
        }

        private void SetSelecteds()
        {
            _selecteds.Clear();
            // GetSelectedList returns a list built from the view's checked rows, which replaces
            // the field.
            _selecteds = GetSelectedsHelper.GetSelectedList<ApprovalPlace>(viewAppPlace);
        }

        private void SelectRows()
        {
            // For every place, every ID is tested, so a duplicate ID just selects the same row
            // again; e.g. IDs {5} select the row whose place has ID 5.
            for (int i = 0; i < _approvalPlaces.Count; i++)
            {
                var app = _approvalPlaces[i];
                foreach (var id in _idsSelecteds)
                {
                    if (id.Equals((int)app.ID))
                        viewAppPlace.SelectRow(i);
                }
            }
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Read-only mode closes with Cancel so the caller does not act on a selection.
                if (FormHelper.IsFormReadOnly(this))
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // The selection is captured before DialogResult is set to OK so the property is
                // filled when the caller checks the result.
                SetSelecteds();
                DialogResult = DialogResult.OK;
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                Close();
            }
            catch (System.Exception oEx)
            {
                ShowMessageError(oEx);
            }
            finally
            {
                // Restores the cursor whether or not an exception occurred.
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (System.Exception oEx)
            {
                ShowMessageError(oEx);
            }
        }

        public void SetAllText()
        {
            this.SetText();
            this.cmdCancel.SetText();
            this.cmdOk.SetText();
            this.groupBox1.SetText();
        }

        /// <summary>
        /// Any other mode leaves the button text as it is.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.fm_ADD_MODE:
                    pButton.Text = LanguageExtension.i18n("&Inserir");
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }
    }
}
