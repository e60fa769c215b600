/*
 * Maintains a list of withholding taxes in a grid. The user picks each tax from a choose-from-list
 * on the code and name columns, and removed lines stay marked for deletion until saved. The field
 * _GuaranteeTax is both the grid wrapper's Lines and what SaveLines writes, so every add and
 * remove goes through it. The constructor builds the wrapper before FillAll assigns its lines. OK
 * saves after a confirmation and reloads from the database; in view mode it closes the form.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Settings;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using ContractOne.UI.ExtentionsUI;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI.Permissions;
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Settings
{
    public partial class GuaranteeTaxForm : Obberel.UI.Form
    {

        /// <summary>
        /// Grid wrapper whose Lines FillAll points at _GuaranteeTax; the duplicate check reads it.
        /// </summary>
        GridViewEditable<GuaranteeTax> gridEditClass = null;

        /// <summary>
        /// Starts empty so the first FillAll loads from the database; after each save it is
        /// replaced by a new empty list to force a reload.
        /// </summary>
        List<GuaranteeTax> _GuaranteeTax = new();

        public GuaranteeTaxForm()
        {
            InitializeComponent();
            InitializeForm();
            FormatChooseTax();
            FillAll();
        }

        private void InitializeForm()
        {
            DBContractOne db = new DBContractOne();

            // Bound at first to the still-empty list; FillAll later swaps in the loaded one.
            gridEditClass = new GridViewEditable<GuaranteeTax>(ViewGuaranteeTax, _GuaranteeTax);

            // Only the code and name cells are editable.
            ViewGuaranteeTax.SetEditable(new List<string>() { GuaranteeTax.FieldsName.WtCode, GuaranteeTax.FieldsName.WtName
            });

            gridEditClass.OnAddList += gridViewEdit_OnAddList;
            gridEditClass.OnRemoveList += gridViewEdit_OnRemoveList;
            gridEditClass.OnChangeList += gridViewEdit_OnChangeList;

            // Both handlers run on every cell edit in the order they are added, so the last mode
            // set after an edit is find mode.
            ViewGuaranteeTax.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(ViewGuaranteeTax_CellValueChangedUpdate);
            ViewGuaranteeTax.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(ViewGuaranteeTax_CellValueChanged);
            ViewGuaranteeTax.SetColors();
            UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.fm_VIEW_MODE);
            SetAllText();
        }

        private void ViewGuaranteeTax_CellValueChangedUpdate(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.fm_UPDATE_MODE);
        }

        private void ViewGuaranteeTax_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.fm_FIND_MODE);
        }


        void gridViewEdit_OnChangeList(object sender, EventArgs e)
        {
            UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.fm_UPDATE_MODE);
        }

        void gridViewEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            // Matches by reference to the grid's item, so an item not found in the list is
            // ignored.
            var remove = _GuaranteeTax.Find(x => x == e.item);
            if (remove == null) return;

            // A saved line is kept in the list and marked Delete so SaveLines deletes it; a line
            // never saved (New or Add) is dropped from the list outright.
            if (remove.StateRecord != eState.New && remove.StateRecord != eState.Add)
                remove.StateRecord = eState.Delete;
            else
                _GuaranteeTax.Remove(remove);
        }

        void gridViewEdit_OnAddList(object sender, GridViewEditableEventArgs pEvent)
        {
            // Rows added in the grid go through the same duplicate check as rows filled from the
            // choose-from-list.
            var row = pEvent.item as GuaranteeTax;
            AddIfNotExistsInList(row);
        }

        private void FormatChooseTax()
        {
            // Queries withholding tax records from the company database; the helper fills the code
            // and name columns from the chosen record's WTCode and WTName fields.
            WithholdingTax withholdingTax = new WithholdingTax(Program.GetCompanyDb());
            TableQuery tableQuery = new TableQuery(withholdingTax, false);
            var chooseFromListHelper = new ChooseFromListHelper(
                ViewGuaranteeTax.Columns[SettingTaxPartner.FieldsName.WtCode],
                ViewGuaranteeTax.Columns[SettingTaxPartner.FieldsName.WtName],
                tableQuery,
                 WithholdingTax.FieldsName.WTCode,
                 WithholdingTax.FieldsName.WTName, LanguageExtension.i18n("Procurando Impostos Retidos na Fonte")
             );

            chooseFromListHelper.AfterTryGetRecord += (s, e) =>
            {
                // The picked tax is written onto the focused row before the row is added to the
                // list.
                GuaranteeTax row = ViewGuaranteeTax.GetFocusedRow() as GuaranteeTax;
                row.WtCode = e.Record[WithholdingTax.FieldsName.WTCode].ToString();
                row.WtName = e.Record[WithholdingTax.FieldsName.WTName].ToString();
                AddIfNotExistsInList(row);

                //Força com que tanto o nome quanto o código sejam atualizados na grid ao mesmo tempo, dessa forma não temos certeza se ocorre em ordem alfabética ou não (pode até ser coincidência mas só ocorria em uma das colunas)
                ViewGuaranteeTax.BestFitColumns();
            };
        }

        private void AddIfNotExistsInList(GuaranteeTax row)
        {
            // A tax counts as present when any line has the same WtCode, and lines marked Delete
            // stay in the list, so they count too. When the code is already present nothing is
            // added and the form mode is unchanged. Example: the lines hold codes X and Y, and
            // picking X again adds nothing.
            bool isRecordExists = false;
            foreach (var line in gridEditClass.Lines)
                if (line.WtCode == row.WtCode)
                {
                    isRecordExists = true;
                    break;
                }

            if (!isRecordExists)
            {
                _GuaranteeTax.Add(row);
                UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.fm_DATA_CHANGED_MODE);
            }
        }

        private void FillAll()
        {
            // Reloads only when the list is empty; a non-empty list is kept and rebound.
            if (_GuaranteeTax.IsEmpty())
                _GuaranteeTax = DBContractOne.GetAll<GuaranteeTax>();

            gridEditClass.Lines = _GuaranteeTax;
            gridEditClass.FillAll();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Any mode other than view means there are unsaved changes to write.
                if (FormMode != BoFormMode.fm_VIEW_MODE)
                {
                    var confirmation = MessageBox(LanguageExtension.i18n("Deseja salvar as alterações ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No keeps all edits and the current mode.
                    if (confirmation != DialogResult.Yes)
                        return;

                    // Writes every line, including those a removal marked Delete.
                    DBContractOne.SaveLines(_GuaranteeTax);
                    ShowSucessfullMessage("Operação realizada com sucesso.");
                    this.UpdateFormMode(cmdOK, BoFormMode.fm_VIEW_MODE);
                    // Drops the saved objects so FillAll fetches fresh state from the database.
                    _GuaranteeTax = new List<GuaranteeTax>();
                    FillAll();
                }
                else
                {
                    // In view mode OK only closes the form, with a Cancel result.
                    DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {

                ShowMessageError(ex, false);
            }
        }

        #region Language
        public void SetAllText()
        {
            // Only the form's own text is localized here.
            this.SetText();
        }
        #endregion

    }
}
