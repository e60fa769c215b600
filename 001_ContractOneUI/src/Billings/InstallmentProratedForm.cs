/*
 * Edits a dialog of prorated installment rows built from contract or additive installments. Each
 * constructor checks the list is not empty, builds the rows through the prorated service, formats
 * the grid and shows the base value. Edits then run through the event handlers. Changing the base
 * value or a grid cell updates ProratedBaseValue or the row, and switches the OK button to update
 * mode. The Atualizar button recomputes every row's DocTotal from the current base value. The
 * caller reads Prorateds and ProratedBaseValue after the dialog closes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using ContractOne.UI.Helpers;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;

namespace ContractOne.UI.Billings
{
    public partial class InstallmentProratedForm : Obberel.UI.Form, IFormLanguage
    {
        private BoFormMode _formMode;
        private IInstallmentProratedService _instService;
        private List<InstallmentProrated> _prorateds;

        /// <summary>
        /// Calls ValidInstallments first, so an empty list throws out of the constructor before any
        /// rows are built. Event handlers are attached only after FillControls has written the base
        /// value. Because of that, the initial value does not fire TextChanged or switch the OK
        /// button to update mode.
        /// </summary>
        public InstallmentProratedForm(BoFormMode formMode, decimal baseValue, List<Installment> installments)
        {
            InitializeComponent();
            SetAllText();
            _formMode = formMode;
            _instService = new InstallmentProratedService();
            Prorateds = new List<InstallmentProrated>();
            DBContractOne db = new DBContractOne();
            ValidInstallments(installments);
            FormatGridInstProrated(db);
            FillProratedsByInstallments(installments);
            FillControls(baseValue);
            FillGridProrated();
            EnableControls(formMode);
            SetEvents();
            UpdateFormMode(cmdOk, BoFormMode.Add);
            SetTextButtonTranslation(cmdOk, BoFormMode.Add);
        }

        /// <summary>
        /// Same sequence as the Installment constructor. Only the FillProratedsByInstallments
        /// overload differs, building rows from additive installments.
        /// </summary>
        public InstallmentProratedForm(BoFormMode formMode, decimal baseValue, List<InstallmentContractAdditive> installments)
        {
            InitializeComponent();
            SetAllText();
            _formMode = formMode;
            _instService = new InstallmentProratedService();
            Prorateds = new List<InstallmentProrated>();
            DBContractOne db = new DBContractOne();
            ValidInstallments(installments);
            FormatGridInstProrated(db);
            FillProratedsByInstallments(installments);
            FillControls(baseValue);
            FillGridProrated();
            EnableControls(formMode);
            SetEvents();
            UpdateFormMode(cmdOk, BoFormMode.Add);
            SetTextButtonTranslation(cmdOk, BoFormMode.Add);
        }

        #region Propriedades
        /// <summary>
        /// Returns the list built by the service, which is the same list bound to the grid. Edits
        /// made in the grid are therefore visible to the caller.
        /// </summary>
        public List<InstallmentProrated> Prorateds
        {
            get { return _prorateds; }
            private set { }
        }

        /// <summary>
        /// Last accepted base value. CalcDocTotal and CalcDaysForProrated read it when a row is
        /// recalculated.
        /// </summary>
        public decimal ProratedBaseValue { get; private set; }
        #endregion Propriedades

        #region Eventos
        private void SetEvents()
        {
            txtProratedBaseValue.TextChanged += TxtProratedBaseValue_TextChanged;
            viewInstProrated.ValidatingEditor += ViewInstProrated_ValidatingEditor;
            viewInstProrated.CellValueChanged += ViewInstProrated_CellValueChanged;
        }

        /// <summary>
        /// Empty text or a value of zero or less throws and is caught. Only the message goes to the
        /// status bar, and ProratedBaseValue keeps its previous value; for example, typing 0,00
        /// leaves it unchanged. Rows are not recalculated here; only the Atualizar button does
        /// that.
        /// </summary>
        private void TxtProratedBaseValue_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtProratedBaseValue.Text) || (txtProratedBaseValue.EditValue.To<decimal>() <= 0.00M)) throw new Exception("Valor inválido".i18n());
                ProratedBaseValue = ControlsHelper.FormatDecimal(txtProratedBaseValue);
                UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Only the DaysForProrated column is validated, through the row's ValidateDaysForProrated.
        /// An exception marks the editor value invalid and shows its message as the editor error
        /// text, so the cell cannot be left with that value.
        /// </summary>
        private void ViewInstProrated_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                var current = viewInstProrated.GetSelected<InstallmentProrated>();
                if (current == null) return;
                if (viewInstProrated.FocusedColumn.FieldName.Equals(InstallmentProrated.FieldsName.DaysForProrated)) current.ValidateDaysForProrated(e.Value.To<int>());
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Keeps the two editable columns consistent. A new day count recomputes the row's DocTotal
        /// from ProratedBaseValue, and a new DocTotal recomputes the day count. The footer sum is
        /// then refreshed.
        /// </summary>
        private void ViewInstProrated_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var current = viewInstProrated.GetSelected<InstallmentProrated>();
                if (current == null) return;  
                if (IsEditingDaysForProrated()) current.CalcDocTotal(ProratedBaseValue);
                else if (IsEditingDocTotal()) current.CalcDaysForProrated(ProratedBaseValue);
                viewInstProrated.UpdateTotalSummary();
                UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion Eventos


        #region Funções privadas
        /// <summary>
        /// Base value, Atualizar button and both editable columns are enabled only in Delete or
        /// Update mode. In any other mode the dialog is read-only.
        /// </summary>
        private void EnableControls(BoFormMode formMode)
        {
            var enabled = BoFormMode.Delete.Equals(formMode) || BoFormMode.Update.Equals(formMode);
            txtProratedBaseValue.Enabled = btnUpdateProrateds.Enabled = enabled;
            viewInstProrated.Columns[InstallmentProrated.FieldsName.DaysForProrated].OptionsColumn.AllowEdit =
                            viewInstProrated.Columns[InstallmentProrated.FieldsName.DocTotal].OptionsColumn.AllowEdit = enabled;
        }

        /// <summary>
        /// Works for either installment type through the TableAdapter constraint. An empty list
        /// throws with a localized message.
        /// </summary>
        private void ValidInstallments<T>(List<T> installments) where T : TableAdapter
        {
            if (installments.IsEmpty()) throw new Exception("Não há parcela para definição de pro rata".i18n());
        }

        /// <summary>
        /// Columns come from the InstallmentProrated layout. DocTotal is shown with two decimals
        /// and summed in the footer that the designer turns on.
        /// </summary>
        private void FormatGridInstProrated(DBContractOne db)
        {
            viewInstProrated.FormatGrid<InstallmentProrated>(db);
            viewInstProrated.FormatNumericColumn("n2", InstallmentProrated.FieldsName.DocTotal);
            viewInstProrated.SetSummary(InstallmentProrated.FieldsName.DocTotal, DevExpress.Data.SummaryItemType.Sum);
        }

        private void FillControls(decimal baseValue)
        {
            txtProratedBaseValue.EditValue = ProratedBaseValue = baseValue;
        }

        private void FillProratedsByInstallments(List<Installment> installments)
        {
            _prorateds = _instService.CreateInstProrateds(installments);
        }

        private void FillProratedsByInstallments(List<InstallmentContractAdditive> installments)
        {
            _prorateds = _instService.CreateInstProrateds(installments);
        }

        private void FillGridProrated()
        {
            gridInstProrated.DataSource = Prorateds;
            viewInstProrated.BestFitColumns();
        }

        /// <summary>
        /// Recalculates every row bound to the grid from the current ProratedBaseValue, and returns
        /// without changes when the data source is missing or empty. RefreshData is needed so the
        /// grid shows values changed directly on the row objects.
        /// </summary>
        private void CalcProrateds()
        {
            var instProrateds = gridInstProrated.DataSource as List<InstallmentProrated>;
            if (instProrateds == null || instProrateds.IsEmpty()) return;
            foreach (var item in instProrateds) item.CalcDocTotal(ProratedBaseValue);
            viewInstProrated.RefreshData();
            UpdateFormMode(cmdOk, BoFormMode.Update);
            SetTextButtonTranslation(cmdOk, BoFormMode.Update);
        }

        /// <summary>
        /// Compares the focused column's field name. The cell handlers rely on the edited cell
        /// being the focused one.
        /// </summary>
        private bool IsEditingDaysForProrated() => viewInstProrated.FocusedColumn.FieldName.Equals(InstallmentProrated.FieldsName.DaysForProrated);

        private bool IsEditingDocTotal() => viewInstProrated.FocusedColumn.FieldName.Equals(InstallmentProrated.FieldsName.DocTotal);
        #endregion Funções privadas

        #region Controles
        private void btnUpdateProrateds_Click(object sender, EventArgs e)
        {
            try
            {
                CalcProrateds();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes with OK only when FormHelper.IsFormEdit reports this form as edited. Otherwise
        /// the result is Cancel.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = FormHelper.IsFormEdit(this) ? DialogResult.OK : DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {

            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion Controles

        #region IFormLanguage
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(lbProratedBaseValue);
            LanguageExtensionUI.SetText(btnUpdateProrateds);
            LanguageExtensionUI.SetText(cmdCancel);
            LanguageExtensionUI.SetText(cmdOk);
        }

        /// <summary>
        /// Add shows OK, Reset shows Inserir, and both Update and Delete show Atualizar. Any other
        /// mode leaves the text as it is. The ampersand marks the access key, and each text is
        /// localized.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Add:
                    pButton.Text = "&OK".i18n();
                    break;

                case BoFormMode.Reset:
                    pButton.Text = "&Inserir".i18n();
                    break;

                case BoFormMode.Update:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                case BoFormMode.Delete:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                default:
                    break;
            }
        }
        #endregion IFormLanguage
    }
}
