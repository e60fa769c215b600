/*
 * Lets the user edit the installments of one contract additive line: item data, base due date,
 * installment count, participation, pro rata and base billing/due days, with a grid of the
 * installments. The constructor loads services and the billing-day combos, keeps the line and
 * additive, then InitializeForm fills the controls from the line before wiring the change
 * handlers, so the initial fill does not echo back into the line. Every handler writes straight
 * into the shared `_line`, which regenerates or adjusts its installments, and the grid is then
 * rebound or refreshed. Pro rata values come back from a separate form and are only applied to the
 * line on OK. Closing by any route runs the installment total check and stays open if it fails.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Billings;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts.Additivies
{
    public partial class ContractAdditiveInstallmentsForm : Obberel.UI.Form, IFormLanguage
    {
        #region Private Properties

        /// <summary>
        /// Created in InitializeServices; used only by code outside the methods shown here, if at
        /// all.
        /// </summary>
        private IInstallmentProratedService _proratedServ;
        private IAdministrationSboService _admService;
        /// <summary>
        /// Empty until the pro rata form closes with OK; SetInstProrateds applies it to the line
        /// when OK is pressed.
        /// </summary>
        private List<InstallmentProrated> Prorateds { get; set; }
        /// <summary>
        /// Seeded from the line's base value; the pro rata button derives the new base from it, and
        /// an OK from the pro rata form replaces it.
        /// </summary>
        private decimal ProratedBaseValue { get; set; }
        /// <summary>
        /// Taken once from the additive at construction; it gates every editable control and the
        /// grid's change handling.
        /// </summary>
        private bool _allowEdit;
        private ContractAdditive _contractAdditive;
        /// <summary>
        /// Decimal places for the discount percent column, read per company database; FormatLine
        /// uses it, so InitializeServices must run before InitializeForm.
        /// </summary>
        private short _percentDesc;

        #endregion

        #region Constructor

        public ContractAdditiveInstallmentsForm(ContractAdditiveLine line, ContractAdditive contractAdditive)
        {
            // The order matters: `_line` and `_allowEdit` must be set before InitializeForm, which
            // reads them throughout, and SetAllText replaces designer texts and the date mask
            // last.
            InitializeComponent();
            InitializeServices();
            InitializeDateBillingCombos();
            _line = line;
            _contractAdditive = contractAdditive;
            _allowEdit = _contractAdditive.IsEditable();
            Prorateds = new List<InstallmentProrated>();
            ProratedBaseValue = _line.ProratedBaseValue;
            InitializeForm();
            SetAllText();
        }

        public void InitializeServices()
        {
            string companyDb = Program.GetCompanyDb();
            _admService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);
            _percentDesc = _admService.GetPercentDesc(companyDb);
            _proratedServ = new InstallmentProratedService();
        }

        /// <summary>
        /// Fills the Apply group's combos. The day combo holds the values "1" to "31" at indexes 0
        /// to 30, so index 0 means day 1; buttonApply reads the value, not the index.
        /// </summary>
        private void InitializeDateBillingCombos()
        {
            for (int i = 0; i < 31; i++)
            {
                comboBoxDay.ValidValues.Add(string.Format("{0}", i + 1), "");
            }

            comboBoxMonth.ValidValues.Add(BillingMonthEnum.CurrentMonth, LanguageExtension.i18n("Mês Corrente"));
            comboBoxMonth.ValidValues.Add(BillingMonthEnum.LastMonth, LanguageExtension.i18n("Mês Anterior"));

            comboBoxMonth.SelectedIndex = 0;
            comboBoxDay.SelectedIndex = 0;
        }

        private void InitializeForm()
        {
            DBContractOne db = new DBContractOne();

            // SetEditableControls runs after this and assigns Enabled again from the billing mode
            // and `_allowEdit`, so its value is the one that holds.
            if (IsAddMode())
                editTextInstamentQuantity.Enabled = true;

            FormatLine(db);
            FillControls();
            SetEditableControls();
            FillCombosFromDayBase();

            // Handlers are attached only after FillControls, so setting the checkboxes and fields
            // from the line does not fire them and write the same values back.
            editDateTimeFirstDueDate.LostFocus += this.EditDateTimeFirstDueDate_EditValueLostFocus;
            editTextInstamentQuantity.EditValueChanged += this.EditTextInstamentQuantity_EditValueChanged;
            txtParticipationPercent.Validating += new System.ComponentModel.CancelEventHandler(this.TxtParticipationPercent_Validating);
            chkByParticipation.CheckedChanged += this.ChkByParticipation_CheckedChanged;
            chkProrated.CheckedChanged += this.ChkProrated_CheckedChanged;
            gridViewLines.CellValueChanged += this.GridViewLines_CellValueChanged;
            gridViewLines.ValidatingEditor += this.GridViewLines_ValidatingEditor;
            this.Closing += this.ContractAdditiveInstallmentsForm_Closing;
        }

        /// <summary>
        /// Mirrors the checkbox into the line and shows the Pro Rata button only while pro rata is
        /// on.
        /// </summary>
        private void ChkProrated_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _line.Prorated = chkProrated.Checked;
                btnSetProrateds.Visible = chkProrated.Checked;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Runs on every close, including Cancel and the window's close box. A failed check cancels
        /// the close and shows the reason on the status bar.
        /// </summary>
        private void ContractAdditiveInstallmentsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ValidInstallments();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void TxtParticipationPercent_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Written on validation, which does not cancel, so a value that fails conversion
                // is reported but focus can still leave the field.
                _line.ParticipationPercent = txtParticipationPercent.EditValue.To<decimal>(); ;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void GridViewLines_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // In view mode the grid is not editable; this return is a second guard so no state
                // is changed.
                if (!_allowEdit)
                    return;

                InstallmentContractAdditive installment = gridViewLines.GetSelected<InstallmentContractAdditive>();

                // Editing the total resets the installment's minimum to the same amount, e.g. a
                // DocTotal of 150 sets the minimum to 150.
                if (e.Column.FieldName == InstallmentContractAdditive.FieldsName.DocTotal)
                    installment.MinimumValueOfInstallment = installment.DocTotal;

                // Uses the focused column, not `e.Column`, to decide whether the installment and
                // the line are marked modified; DocTotal edits are not marked here.
                if (this.IsEditingDiscPercent() || this.IsEditingReferenceDateInitial() || this.IsEditingReferenceDateFinal())
                {
                    installment.SetModifyState();
                    _line.SetModifyState();
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        private void GridViewLines_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if(this.IsEditingDiscPercent())
                {
                    // Only negative percents are rejected; zero is accepted. Conversion errors go
                    // to the status bar rather than a dialog.
                    if(e.Value.To<decimal>() < decimal.Zero)
                    {
                        e.Valid = false;
                        e.ErrorText = LanguageExtension.i18n("Percentual de desconto inválido.");
                    }
                }
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        private void ChkByParticipation_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // One checkbox value drives three things at once: the percent field's Enabled, the
                // line's flag and the minimum-value column's visibility.
                txtParticipationPercent.Enabled = _line.ByParticipation = gridViewLines.Columns[InstallmentContractAdditive.FieldsName.MinimumValueOfInstallment].Visible = chkByParticipation.Checked;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void EditTextInstamentQuantity_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The Visible check keeps programmatic value changes during construction from
                // regenerating installments.
                if (Visible && editTextInstamentQuantity.IsModified)
                    RefreshInstallments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void EditDateTimeFirstDueDate_EditValueLostFocus(object sender, EventArgs e)
        {
            try
            {
                // Refreshes only when the typed date is valid and differs from the line's current
                // due date, so leaving the field unchanged does nothing.
                if (Visible && IsValidDueDate())
                    RefreshInstallments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private bool IsEditingDiscPercent() => gridViewLines.FocusedColumn.FieldName.Equals(Installment.FieldsName.DiscPercent);

        /// <summary>
        /// Compares full DateTime values, including time of day.
        /// </summary>
        private bool IsValidDueDate() => editDateTimeFirstDueDate.DateTime.IsValidDate() && _line.DueDate != editDateTimeFirstDueDate.DateTime;

        private bool IsEditingReferenceDateInitial() => gridViewLines.FocusedColumn.FieldName.Equals(Installment.FieldsName.ReferenceDateInitial);
        
        private bool IsEditingReferenceDateFinal() => gridViewLines.FocusedColumn.FieldName.Equals(Installment.FieldsName.ReferenceDateFinal);

        /// <summary>
        /// Regenerates the line's installments from the base due date and, when billing is not by
        /// line value, from the typed count. When installments with real dates exist, the user must
        /// confirm; declining restores both fields from the line and changes nothing.
        /// </summary>
        private void RefreshInstallments()
        {
            string message = LanguageExtension.i18n("Deseja atualizar as parcelas de acordo com o Vencimento Base?");

            if (FirstInstallmentIsGreaterThanMinDate())
                if (!UserConfirm(message))
                {
                    editDateTimeFirstDueDate.EditValue = _line.DueDate;
                    editTextInstamentQuantity.EditValue = _line.InstallmentsTotal;
                    return;
                }

            // For billing by line value the base due date may not pass the line's birthday date;
            // the field is reset and the refresh skipped.
            if (_line.IsBillingByLineValue() && DueDateIsGreaterBirthDate())
            {
                editDateTimeFirstDueDate.EditValue = _line.DueDate;
                SetTextOnStatusBar(LanguageExtension.i18n("Data de vencimento é maior que data de aniversário da linha"));
                return;
            }

            // AlterDueDate is raised only around the line's RefreshInstallments call and lowered
            // right after it.
            _line.AlterDueDate = true;
            _line.DueDate = editDateTimeFirstDueDate.Text.To<DateTime>();

            // With billing by line value the count field is ignored and the line decides the
            // count, which is then written back to the field below.
            if(!_line.IsBillingByLineValue())
                _line.InstallmentsTotal = editTextInstamentQuantity.EditValue.To<int>();

            _line.RefreshInstallments();
            _line.AlterDueDate = false;

            editTextInstamentQuantity.EditValue = _line.InstallmentsTotal;
            // Rebinds to a new list without deleted installments, so the grid source stays a List
            // for the pro rata button.
            dataGridLine.DataSource = _line.Installments.Where(c => c.StateRecord != eState.Delete).ToList();
            dataGridLine.RefreshDataSource();
        }

        /// <summary>
        /// Compares dates only: a due date on the 10th against a birthday on the 9th returns true,
        /// whatever the times.
        /// </summary>
        private bool DueDateIsGreaterBirthDate() => editDateTimeFirstDueDate.Text.To<DateTime>().Date > _line.BirthdayDate.Date;

        /// <summary>
        /// Tells whether installments with a set due date already exist, to decide whether
        /// regeneration needs confirmation. An empty list, or a first installment whose due date is
        /// DateTime.MinValue (the unset default), returns false.
        /// </summary>
        private bool FirstInstallmentIsGreaterThanMinDate()
        {
            if (_line.Installments.Count == 0)
                return false;

            InstallmentContractAdditive first = _line.Installments.FirstOrDefault();

            if (first is null)
                return false;

            return first.DueDate > DateTime.MinValue;
        }

        /// <summary>
        /// Only an explicit Yes counts as consent; No or closing the box returns false.
        /// </summary>
        private bool UserConfirm(string message) => MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;

        #endregion

        #region General Functionality

        private void SetEditableControls()
        {
            // The installment count is editable only when billing is by contract and the additive
            // is editable.
            editTextInstamentQuantity.Enabled = _line.IsBillingByContract() && _allowEdit;
            editDateTimeFirstDueDate.Enabled = _allowEdit;
            groupBoxApplyInstallments.Enabled = _allowEdit;
            gridViewLines.OptionsBehavior.Editable = _allowEdit;
            cbBaseDayOfDueDate.Enabled = _allowEdit;
            cbBaseDayOfBilling.Enabled = _allowEdit;
            btnChangeDatesDay.Enabled = _allowEdit;

            // Participation controls follow the line's own rule for this additive rather than
            // `_allowEdit`; the percent field and minimum column also need the checkbox on.
            bool editField = _line.EditFieldByParticipation(_contractAdditive);
            chkByParticipation.Enabled = editField;
            txtParticipationPercent.Enabled = editField && chkByParticipation.Checked;
            gridViewLines.Columns[InstallmentContractAdditive.FieldsName.MinimumValueOfInstallment].Visible = editField && chkByParticipation.Checked;

            btnSetProrateds.Visible = chkProrated.Checked;

        }

        /// <summary>
        /// Copies the line's values into the header controls. An editable additive whose line has
        /// no installments gets them generated here before the total and grid are filled.
        /// </summary>
        private void FillControls()
        {
            editTextItemCode.EditValue = _line.ItemCode;
            editTextItemName.EditValue = _line.ItemName;
            editDateTimeFirstDueDate.EditValue = _line.DueDate;
            editTextInstamentQuantity.EditValue = _line.InstallmentsTotal;
            txtParticipationPercent.EditValue = _line.ParticipationPercent;
            chkByParticipation.Checked = _line.ByParticipation;
            chkProrated.Checked = _line.Prorated;

            if (_line.ListOfInstallmentsIsEmpty() && _contractAdditive.IsEditable())
                _line.RefreshInstallments();

            editTextDocTotal.EditValue = _line.LineTotalBalance;
            FillLines();
        }

        /// <summary>
        /// Binds a fresh list without deleted installments; deleted ones stay in the line's
        /// collection.
        /// </summary>
        private void FillLines() => dataGridLine.DataSource = _line.Installments.ToList().FindAll(c => c.StateRecord != eState.Delete);

        /// <summary>
        /// Builds the grid columns from the installment type, shows only the listed fields and lets
        /// all of them be edited except Sequence.
        /// </summary>
        private void FormatLine(DBContractOne db)
        {
            gridViewLines.FormatGrid<InstallmentContractAdditive>(db);

            List<string> columns = new List<string>
            {
                InstallmentContractAdditive.FieldsName.Sequence,
                InstallmentContractAdditive.FieldsName.DueDate,
                InstallmentContractAdditive.FieldsName.BillingDate,
                InstallmentContractAdditive.FieldsName.DocTotal,
                InstallmentContractAdditive.FieldsName.DiscPercent,
                Installment.FieldsName.ReferenceDateInitial,
                Installment.FieldsName.ReferenceDateFinal
            };
            gridViewLines.SetVisbleOnly(columns);

            List<string> fieldsAllowEdit = new List<string>
            {
                InstallmentContractAdditive.FieldsName.DueDate,
                InstallmentContractAdditive.FieldsName.BillingDate,
                InstallmentContractAdditive.FieldsName.DocTotal,
                InstallmentContractAdditive.FieldsName.DiscPercent,
                Installment.FieldsName.ReferenceDateInitial,
                Installment.FieldsName.ReferenceDateFinal
            };
            gridViewLines.SetEditableOnly(fieldsAllowEdit);

            gridViewLines.FormatNumericColumn("n6",
                InstallmentContractAdditive.FieldsName.DocTotal,
                InstallmentContractAdditive.FieldsName.MinimumValueOfInstallment
                );
            // The footer (enabled in the designer) sums DocTotal; MinimumValueOfInstallment gets
            // only a display format here, no summary type.
            gridViewLines.Columns[InstallmentContractAdditive.FieldsName.DocTotal].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewLines.Columns[InstallmentContractAdditive.FieldsName.DocTotal].SummaryItem.DisplayFormat = "{0:n6}";
            gridViewLines.Columns[InstallmentContractAdditive.FieldsName.MinimumValueOfInstallment].SummaryItem.DisplayFormat = "{0:n6}";
            
            // With `_percentDesc` of 2 this passes "n2", so discounts show two decimals.
            gridViewLines.FormatNumericColumn($"n{_percentDesc}",
                InstallmentContractAdditive.FieldsName.DiscPercent
                );

            gridViewLines.BestFitColumns();
        }

        private bool IsAddMode() => this.FormMode == BoFormMode.fm_ADD_MODE;

        #endregion

        #region Public Properties

        /// <summary>
        /// The line being edited. Handlers write to it directly, so changes are already on the
        /// object whatever dialog result the form returns.
        /// </summary>
        public ContractAdditiveLine _line { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Regenerates the installments, then sets each billing date from the chosen month option
        /// and day value, e.g. previous month and "10". The grid is rebound and the line marked
        /// modified; errors are not caught here.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            _line.RefreshInstallments();
            _line.SetDateBillingFromInstallments((BillingMonthEnum)comboBoxMonth.Selected.Value, comboBoxDay.Selected.Value.To<int>());
            FillLines();
            _line.SetModifyState();
        }

        /// <summary>
        /// Applies the pro rata results kept from the pro rata form, then clears the prorated
        /// values from the installments through the line, in that order.
        /// </summary>
        private void SetInstProrateds()
        {
            _line.SetInstFromProrated(Prorateds, ProratedBaseValue, _contractAdditive);
            _line.CleanProratedValuesFromInstallments(_contractAdditive);

        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Pro rata results are applied before Close, and Close then runs the total check
                // in the Closing handler; an exception here leaves the form open with the message
                // on the status bar.
                SetInstProrateds();

                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Sums the non-deleted installments and lets the line verify the sum, e.g. 100 + 100 + 50
        /// passes 250. With no such installments the check is skipped.
        /// </summary>
        private void ValidInstallments()
        {
            IEnumerable<InstallmentContractAdditive> installments = _line.Installments.Where(c => !c.IsEqualStateRecord(eState.Delete));
            if(installments.Any())
                _line.VerifyTotalInstallments(installments.Sum(c => c.DocTotal));
        }

        private void btnSetProrateds_Click(object sender, EventArgs e)
        {
            try
            {
                // The line validates that pro rata can be set before its new base value is derived
                // from the current one.
                _line.ValidProrated();

                decimal newBaseValue = _line.GetProratedBaseValue(ProratedBaseValue);

                // A non-editable additive opens the pro rata form in view mode.
                BoFormMode mode = _contractAdditive.IsEditable() ? BoFormMode.fm_EDIT_MODE : BoFormMode.fm_VIEW_MODE;

                // The pattern match succeeds only when the grid source is a `List`. `FillLines`
                // and `RefreshInstallments` both assign a list.
                if(!(gridViewLines.DataSource is List<InstallmentContractAdditive> installments))
                    throw new Exception(LanguageExtension.i18n("Não há parcela para definição de pro rata"));

                // The form is shown non-modally; its result is only picked up when it closes, in
                // Form_FormClosed.
                InstallmentProratedForm form = new InstallmentProratedForm(mode, newBaseValue, installments);
                form.Show();
                form.FormClosed += Form_FormClosed;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Takes the pro rata results only when the pro rata form closed with OK and this form
        /// still exists. It keeps the base value and list for OK, pushes each prorated value into
        /// its installment and refreshes the grid.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                InstallmentProratedForm form = sender as InstallmentProratedForm;

                if (!IsDisposed && form != null && DialogResult.OK.Equals(form.DialogResult))
                {
                    ProratedBaseValue = form.ProratedBaseValue;
                    Prorateds = form.Prorateds;

                    foreach (InstallmentProrated prorated in form.Prorateds)
                        prorated.InstallmentAdditive.SetProratedValues(prorated);

                    dataGridLine.RefreshDataSource();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #region Billing Day

        /// <summary>
        /// Index 0 of both combos is a blank entry and indexes 1 to 31 hold days 1 to 31, so a base
        /// day equals its index: 15 selects "15" and 0 selects the blank.
        /// </summary>
        private void FillCombosFromDayBase()
        {
            cbBaseDayOfDueDate.ValidValues.Add("", "");
            cbBaseDayOfBilling.ValidValues.Add("", "");

            for (int i = 1; i <= 31; i++)
            {
                cbBaseDayOfDueDate.ValidValues.Add(string.Format("{0}", i), "");
                cbBaseDayOfBilling.ValidValues.Add(string.Format("{0}", i), "");
            }

            cbBaseDayOfDueDate.SelectedIndex = _line.DueDateBaseDay;
            cbBaseDayOfBilling.SelectedIndex = _line.DateBillingBaseDay;
        }

        private void CbBaseDayOfBilling_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SetDateBillingBaseDay();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CbBaseDayOfDueDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SetDueDateBaseDay();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void btnChangeDatesDay_Click(object sender, EventArgs e)
        {
            try
            {
                ChangeInstallmentDatesDay();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Asks first, then lets the line apply its base days to the installments, marks it
        /// modified and refreshes the grid in place.
        /// </summary>
        private void ChangeInstallmentDatesDay()
        {
            if (!UserConfirm(LanguageExtension.i18n("Deseja alterar o dia de vencimento/faturamento das parcelas em aberto?")))
                return;

            _line.SetBaseDayInInstallments();
            _line.SetModifyState();
            dataGridLine.RefreshDataSource();
        }

        /// <summary>
        /// Stores the selected index as the day, which works because index equals day number; the
        /// blank at index 0 stores 0.
        /// </summary>
        private void SetDueDateBaseDay()
        {
            _line.DueDateBaseDay = cbBaseDayOfDueDate.SelectedIndex;
            _line.SetModifyState();
        }

        private void SetDateBillingBaseDay()
        {
            _line.DateBillingBaseDay = cbBaseDayOfBilling.SelectedIndex;
            _line.SetModifyState();
        }

        #endregion
        #endregion

        #region Language

        /// <summary>
        /// Translates captions; the date mask is then replaced by the current culture's date
        /// format, overriding the designer mask, and each super tip item is translated as well.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();

            this.btnSetProrateds.SetText();

            this.cmdOK.SetText();
            this.cmdCancel.SetText();

            this.lblDocTotal.SetText();

            this.gridViewLines.SetGroupPanelText();

            this.pageInstallments.SetText();

            this.lblCardCode.SetText();
            this.lblCardName.SetText();
            this.staticTextDueDate.SetText();

            this.staticText11.SetText();
            this.staticText1.SetText();
            this.staticText2.SetText();
            this.buttonApply.SetText();
            this.groupBoxApplyInstallments.SetText();
            this.staticText3.SetText();
            this.chkByParticipation.SetText();
            this.chkProrated.SetText();

            string globalize = CultureInfo.CurrentCulture.Name;
            editDateTimeFirstDueDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(globalize);
            foreach (DevExpress.Utils.ToolTipItem superTip in editDateTimeFirstDueDate.SuperTip.Items)
            {
                superTip.SetText();
            }
        }
        #endregion
    }
}
