/*
 * Manages approval patterns (effective periods) for one company and one approval place at a time:
 * the company combo and the place grid together decide which patterns the right-hand grid lists. A
 * change to either selection, a removal, and every child form that closes with OK all end in
 * GetCurrentPattern, which re-queries patterns filtered by both. New, edit, duplicate and copy
 * each open a non-modal form and handle its FormClosed, so the list refreshes only after that form
 * returns OK. Full patterns for editing, duplicating and copying are loaded through the resolved
 * pattern service, while listing and removing go through DBContractOne and the row object.
 */
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ContractOne.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obberel.UI.Permissions;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Approvations
{
    public partial class ApprovalEffectiveForm : Obberel.UI.Form, IFormLanguage
    {

        private IApprovalPatternService _patternService;

        public ApprovalEffectiveForm()
        {
            // The permission check and the service lookup run before any control is built, and
            // InitializeForm has to follow InitializeComponent because it fills and wires the
            // designer's controls.
            Permission.HasPermission(Security.Approvals, PermissionType.FullControl, true);
            _patternService = AppContractOneKernel.Resolve<IApprovalPatternService>(this);

            InitializeComponent();

            InitializeForm();            
        }

        /// <summary>
        /// Texts are translated before any data is bound. FormatPlace runs before FormatPatterns so
        /// that the first GetCurrentPattern call sees the place grid's rows. FormMode ends as
        /// fmAdd, the mode in which the New button opens the add form.
        /// </summary>
        private void InitializeForm()
        {
            DBContractOne db = new DBContractOne();

            SetAllText();

            FormatCompany(db);
            FormatPlace(db);
            FormatPatterns(db);

            FormMode = Obberel.UI.BoFormMode.fmAdd;
        }

        private void FormatPatterns(DBContractOne db)
        {
            viewEffective.FormatGrid<ApprovalPattern>(new DBContractOne());
            // Binds the pattern grid once at start-up for whatever company and place are selected;
            // with either missing, the grid gets an empty list.
            this.GetCurrentPattern();

            // Hides the key and flag columns, then sizes the columns to their content.
            viewEffective.SetVisible(new List<string> {
                  ApprovalPattern.FieldsName.Id
                , ApprovalPattern.FieldsName.CompanyId
                , ApprovalPattern.FieldsName.PlaceId
                , ApprovalPattern.FieldsName.IsAuto
                , ApprovalPattern.FieldsName.HasRange
                , ApprovalPattern.FieldsName.HasSeq
                , ApprovalPattern.FieldsName.HasQuery
            }, false);

            viewEffective.BestFitColumns();
        }

        private void FormatCompany(DBContractOne dbContractOne)
        {
            companyCombo.FillValues<CompanySource>(
                dbContractOne,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName);



            // The handler is attached after FillValues, so filling the combo does not trigger a
            // pattern reload.
            companyCombo.SelectedValueChanged += CompanyComboSelectedValueChanged;
        }

        private void CompanyComboSelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Moves focus off the current place row to handle -300 and then calls the place
                // handler directly, so the pattern grid is re-queried for the new company even if
                // no focus event is raised.
                placeView.FocusedRowHandle = -300;
                PlaceViewFocusedRowChanged(placeView, new FocusedRowChangedEventArgs(-300, 0));
            }
            catch (Exception ex)
            {

                this.ShowMessageError(ex);
            }
        }

        private void PlaceViewFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                GetCurrentPattern();
            }
            catch (Exception ex)
            {

                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// This is the single refresh point; it replaces the grid's DataSource with a fresh query
        /// instead of editing the bound list.
        /// </summary>
        private void GetCurrentPattern()
        {
            grdEffective.DataSource = GetPattens();
        }

        private void FormatPlace(DBContractOne db)
        {
            placeView.FormatGrid<ApprovalPlace>(db);
            placeView.SetVisbleOnly(new List<string> { ApprovalPlace.FieldsName.Description });

            // Only these places are listed (those 010's ApprovalServiceFactory runs approvals for).
            // A place missing from this list cannot have patterns managed on this screen.
            var listOfAprovalPlaceEnum = new List<ApprovalPlaceEnum>() {
                ApprovalPlaceEnum.Quotation,
                ApprovalPlaceEnum.RequestPurchase,
                ApprovalPlaceEnum.Contract,
                ApprovalPlaceEnum.Measurement,
                ApprovalPlaceEnum.ContractAdditive,
                ApprovalPlaceEnum.MeasurementDocuments,
                ApprovalPlaceEnum.ContractModification,
                ApprovalPlaceEnum.DisagreementContract
            };

            // ToList fixes the set of places so that ForEach translates each Description on the
            // very objects the grid is bound to.
            var listOfAprovalPlace = DBContractOne.GetAll<ApprovalPlace>().Where(c => listOfAprovalPlaceEnum.Contains(c.ID));
            var listApprovalPlaceWithValue = listOfAprovalPlace.ToList();

            listApprovalPlaceWithValue.ForEach(c => c.Description = c.Description.i18n());

            placeGrid.DataSource = listApprovalPlaceWithValue;

            // Attached after DataSource is set, so binding the places does not itself run
            // GetCurrentPattern.
            placeView.FocusedRowChanged += PlaceViewFocusedRowChanged;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void cmdNewEffective_Click(object sender, EventArgs e)
        {
            try
            {
                // In fmView the button closes the form, in fmAdd it opens the add form, and in any
                // other mode it does nothing.
                switch (FormMode)
                {                    
                    case Obberel.UI.BoFormMode.fmView:
                        Close();
                        break;
                    case Obberel.UI.BoFormMode.fmAdd:
                        ShowAddPattern();                        
                        break;
                    default:
                        break;
                }                
            }
            catch (Exception ex)
            {

                this.ShowMessageError(ex);
            }
        }

        private void NewEffective()
        {
            var selected = FillClass();

            ApprovalModelForm form = new ApprovalModelForm(selected);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                GetCurrentPattern();
            }
        }


        private void ShowAddPattern()
        {
            var selected = FillClass();
            // FillClass has already validated the company and place and applied the place rule, so
            // the default range is added to a pattern that already carries both ids.
            selected.AddDefaultRange();

            ApprovalModelManagerForm patternForm = new ApprovalModelManagerForm(Obberel.UI.BoFormMode.fmAdd, _patternService, selected);
            // The form is non-modal, so this method returns at once; Form_FormClosed refreshes the
            // list later, and only on OK.
            patternForm.Show();
            patternForm.FormClosed += Form_FormClosed;
        }

        private void ShowUpdatePattern()
        {
            var patternId = viewEffective.GetSelected<ApprovalPattern>();
            if (patternId is null)
                throw new Exception("Não existe vigência selecionada!".i18n());

            // For the update we will put the whole class so we can make our lives easier in the UI.
            var updatePatter = _patternService.GetByKey(patternId.Id);

            // Editing works on the full pattern the service loads by Id, not on the lighter grid
            // row object.
            ApprovalModelManagerForm patternForm = new ApprovalModelManagerForm(Obberel.UI.BoFormMode.fmUpdate, _patternService, updatePatter);
            patternForm.Show();
            patternForm.FormClosed += Form_FormClosed;
        }

        private ApprovalPattern FillClass()
        {
            // Constructing our base pattern.
            var approvalPattern = DBContractOne.CreateObject<ApprovalPattern>();
            
            // Getting data fomr the UI to our variable.
            var approvalPlace = placeView.GetSelected<ApprovalPlace>();
            // Selected is null when no company is chosen; otherwise its Value holds the company
            // id, which is converted with To<int> below.
            var valid = companyCombo.Selected;

            // Checked before the company id is read, so a missing company or place gives a readable
            // message instead of a null dereference.
            if (valid is null)
                throw new Exception("Nenhuma empresa selecionada".i18n());
            if (approvalPlace is null)
                throw new Exception("Nenhum local de aprovação selecionado".i18n());
            
            var company = DBContractOne.GetByKey<CompanySource>(valid.Value.To<int>());

            // Filling the approvalPattern.
            approvalPattern.PlaceId = approvalPlace.ID.To<int>();
            approvalPattern.CompanyId = valid.Value.To<int>();

            // Only the disagreement-contract (non-compliance) place forces IsAuto and HasRange to false. Every other place
            // keeps whatever defaults CreateObject gave the new pattern.
            if (approvalPlace.ID != ApprovalPlaceEnum.DisagreementContract)
                return approvalPattern;

            approvalPattern.IsAuto = false;
            approvalPattern.HasRange = false;

            return approvalPattern;
        }

        private List<ApprovalPattern> GetPattens()
        {
            var approvalPlace = placeView.GetSelected<ApprovalPlace>();
            var valid = companyCombo.Selected;

            // With no company or place chosen the grid is bound to an empty list rather than left
            // showing the previous company's patterns.
            if (valid is null || approvalPlace is null)
                return new List<ApprovalPattern>();

            // Both filters always apply, so a pattern only appears under the exact company and
            // approval place it was saved with.
            var data = DBContractOne.GetAll<ApprovalPattern>(
                new KeyValuePair<string, object>(ApprovalPattern.FieldsName.CompanyId, valid.Value.To<int>()),
                new KeyValuePair<string, object>(ApprovalPattern.FieldsName.PlaceId, approvalPlace.ID)
            );
            
            return data;
        }

        private void CmdUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUpdatePattern();
            }
            catch (Exception ex)
            {

                this.ShowMessageError(ex);
            }
        }

        private void CmdRemoveEffective_Click(object sender, EventArgs e)
        {
            try
            {
                var patternId = viewEffective.GetSelected<ApprovalPattern>();
                if (patternId is null)
                    throw new Exception("Não existe vigência selecionada!".i18n());

                var result = base.MessageBox(
                    "Deseja remover a Vigência selecionada?".i18n(),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // Any answer other than Yes cancels without changing anything.
                if (result != DialogResult.Yes)
                    return;

                // Remove is called on the selected row object itself, not through the pattern
                // service, and the grid is then rebuilt from a new query so the row disappears.
                patternId.Remove();
                GetCurrentPattern();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                FillAppPlacesWhenCloseForm(sender);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void FillAppPlacesWhenCloseForm(object sender)
        {
            // Child forms are non-modal and can close after this form is gone, so a disposed form
            // skips the refresh.
            if (IsDisposed || sender == null)
                return;

            var patternForm = sender as ApprovalModelManagerForm;
            // Only an OK result refreshes the list and shows the success message; any other result
            // leaves both untouched.
            if (DialogResult.OK.Equals(patternForm.DialogResult))
            {
                GetCurrentPattern();
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
        }

        private void btnCopyTo_Click(object sender, EventArgs e)
        {
            try
            {
                var patternId = viewEffective.GetSelected<ApprovalPattern>();
                // With nothing selected this button quietly does nothing, whereas edit and
                // duplicate show a message.
                if (patternId is null)
                    return;

                var pattern = _patternService.GetByKey(patternId.Id);
                var form = new ApprovalModelCopyForm(pattern);
                form.Show();
                form.FormClosed += CopyForm_FormClosed;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void CopyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var form = ((ApprovalModelCopyForm)sender);
                // The disposed check covers a copy form that closes after this form has already
                // been closed.
                if (!DialogResult.OK.Equals(form.DialogResult) || IsDisposed)
                    return;

                GetCurrentPattern();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Public through IFormLanguage; it reapplies translated text to the form, each button, the
        /// tooltip, the three labels and both grids' group-panel text.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();

            CmdUpdate.SetText();
            btnCopyTo.SetText();
            btnDuplicate.SetText();
            toolTipItem2.SetText();
            CmdRemoveEffective.SetText();
            cmdNewEffective.SetText();
            cmdOK.SetText();

            companyStatic.SetText();
            placeStatic.SetText();
            staticText1.SetText();

            placeView.SetGroupPanelText();
            viewEffective.SetGroupPanelText();
        }

        private void btnDuplicate_Click(object sender, EventArgs e)
        {
            try
            {
                ShowDuplicatePattern();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void ShowDuplicatePattern()
        {
            var patternId = viewEffective.GetSelected<ApprovalPattern>();
            if (patternId is null)
                throw new Exception("Não existe vigência selecionada!".i18n());

            // The source is reloaded in full through the service, so CopyApprovalPatternFields
            // receives a complete pattern rather than the grid row.
            var updatePatter = _patternService.GetByKey(patternId.Id);

            var approvalPattern = DBContractOne.CreateObject<ApprovalPattern>();

            // The copy is a new object marked sAdd. It keeps the source's company, place and
            // effective date, so it appears in the same list as its source. Id is not copied, so
            // the copy keeps the value CreateObject gave it.
            approvalPattern.StateRecord = Obberel.DI.eState.sAdd;
            approvalPattern.CompanyId = updatePatter.CompanyId;
            approvalPattern.EffectiveDate = updatePatter.EffectiveDate;
            approvalPattern.IsAuto = updatePatter.IsAuto;
            approvalPattern.HasQuery = updatePatter.HasQuery;
            approvalPattern.HasRange = updatePatter.HasRange;
            approvalPattern.HasSeq = updatePatter.HasSeq;
            approvalPattern.PlaceId = updatePatter.PlaceId;

            _patternService.CopyApprovalPatternFields(updatePatter, approvalPattern);

            // Opened in fmAdd with the prefilled copy, like a new pattern; closing it with OK
            // refreshes the list through Form_FormClosed.
            ApprovalModelManagerForm patternForm = new ApprovalModelManagerForm(Obberel.UI.BoFormMode.fmAdd, _patternService, approvalPattern);

            patternForm.Show();

            patternForm.FormClosed += Form_FormClosed;
        }
    }
}
