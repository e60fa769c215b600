/*
 * Edits the sales-report settings of one ContractAdditiveLine: where its value comes from, a range
 * type, a base value, and a grid of value ranges with percentages. The constructor loads the
 * ranges through IAdditiveLineSaleRepRangeService and fills the controls from the line before it
 * hooks any events. After that, any change moves the form into edit mode, which turns the OK
 * button into an update button. The chosen value source decides which controls can be used. On OK
 * in edit mode, FillClass copies the header choices onto the line and the service saves it with
 * every row the grid holds; a later OK closes the dialog.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Button = Obberel.UI.Button;
using ButtonEdit = DevExpress.XtraEditors.ButtonEdit;
using ComboBox = Obberel.UI.ComboBox;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;

#endregion

namespace ContractOne.UI.Contracts.Additivies.AdditiveLineSaleRepRanges
{
    public partial class AdditiveLineSaleRepRangeForm : Form, IFormLanguage
    {
        private IAdditiveLineSaleRepRangeService _saleRepRangeServ;
        /// <summary>
        /// Wraps viewSaleRepRange and owns the list of rows shown; FillGrid replaces that list and
        /// Save hands it to the service, so removed rows must be taken out here.
        /// </summary>
        private GridViewEditable<AdditiveLineSaleRepRange> _gridViewSaleRepRange;
        /// <summary>
        /// The same line object the caller passed in; FillClass and RemoveSaleRepRange change it in
        /// place.
        /// </summary>
        private ContractAdditiveLine _additiveLine;
        private StaticText staticText1;
        private ComboBox cbSaleRepRangeType;
        private Button cmdCancel;
        private Button cmdOk;
        private DataGrid gridSaleRepRange;
        private GridView viewSaleRepRange;
        private StaticText lbSourceValue;
        private EditText txtSaleReportValueBase;
        private StaticText lbSaleRepValueSource;
        private ComboBox cbSaleRepValueSource;

        public AdditiveLineSaleRepRangeForm(ContractAdditive additive, ContractAdditiveLine additiveLine)
        {
            InitializeComponent();

            var dbContractOne = new DBContractOne();

            var companyDb = Program.GetCompanyDb();
            var ext = new GridViewExtensionsHelper(companyDb);

            // Read-only amendments still open, but with the grid and combos locked through this
            // flag.
            var edit = additive.IsEditable();

            _saleRepRangeServ = AppContractOneKernel.Resolve<IAdditiveLineSaleRepRangeService>(this);
            _additiveLine = additiveLine;

            SetAllText();
            // Must run before FillGrid and SetEvents, because it creates _gridViewSaleRepRange,
            // which both of them use.
            FormatGridSaleRepRange(ext, edit);
            FormatControls(dbContractOne, edit);

            FillGrid(additiveLine);

            // Events are hooked only after the controls and grid are filled, so those first
            // assignments do not reach the handlers that switch the form to edit mode.
            SetEvents();
            UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_OK_MODE);
        }

        private void SetEvents()
        {
            _gridViewSaleRepRange.OnRemoveList += _gridViewSaleRepRange_OnRemoveList;

            viewSaleRepRange.CellValueChanged += ViewSaleRepRange_CellValueChanged;
            viewSaleRepRange.ValidatingEditor += ViewSaleRepRange_ValidatingEditor;
            viewSaleRepRange.ShowingEditor += ViewSaleRepRange_ShowingEditor;

            cbSaleRepRangeType.SelectedValueChanged += CbSaleRepRangeType_SelectedValueChanged;
            cbSaleRepValueSource.SelectedValueChanged += CbSaleRepValueSource_SelectedValueChanged;
            txtSaleReportValueBase.EditValueChanged += TxtSaleReportValueBase_EditValueChanged;
        }

        private void _gridViewSaleRepRange_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveSaleRepRange();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Any cell change fills in the default revenue type if the row has none, marks the row
        /// modified and puts the form into edit mode.
        /// </summary>
        private void ViewSaleRepRange_CellValueChanged(object sender,
            CellValueChangedEventArgs e)
        {
            try
            {
                var saleRepRange = GridViewExtension.GetSelected<AdditiveLineSaleRepRange>(viewSaleRepRange);
                if (saleRepRange == null) return;

                SetRevenueTypeDefault();
                saleRepRange.SetModifyState();
                SetFormMode(BoFormMode.fm_EDIT_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Rejects negative values in the InitialValue, EndValue and Percent columns only. For
        /// example, -1 typed as a percent shows the error text and keeps the editor open, while
        /// other columns are not checked. Any exception thrown here becomes the editor's error text
        /// instead of a message box.
        /// </summary>
        private void ViewSaleRepRange_ValidatingEditor(object sender,
            BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if (IsEditingFieldValue() && e.Value.To<decimal>() < 0)
                    throw new Exception(LanguageExtension.i18n("Valor inválido"));
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        private void ViewSaleRepRange_ShowingEditor(object sender,
            CancelEventArgs e)
        {
            try
            {
                var saleRepRange = GridViewExtension.GetSelected<AdditiveLineSaleRepRange>(viewSaleRepRange);
                if (saleRepRange == null) return;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CbSaleRepRangeType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetFormMode(BoFormMode.fm_EDIT_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Switching the source re-enables controls for the new source and, for the percentage
        /// source, clears the base value before entering edit mode.
        /// </summary>
        private void CbSaleRepValueSource_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetControlsRangeEnable();
                SetSaleReportValueBaseZeroIfNecessary();

                SetFormMode(BoFormMode.fm_EDIT_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void TxtSaleReportValueBase_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetFormMode(BoFormMode.fm_EDIT_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// UpdateFormMode runs only when the mode really changes, but the button caption is set
        /// again on every call.
        /// </summary>
        private void SetFormMode(BoFormMode boFormMode)
        {
            if (!FormMode.Equals(boFormMode))
                UpdateFormMode(cmdOk, boFormMode);

            SetTextButtonTranslation(cmdOk, boFormMode);
        }

        private void FormatGridSaleRepRange(
            GridViewExtensionsHelper ext, bool edit)
        {
            SetGridQtdRange(ext);
            viewSaleRepRange.SetVisbleOnly(GetVisibleQtdRangeColumns());
            viewSaleRepRange.SetEditable(GetEditableQtdRangeColumns(), edit);
            FormatColumns();
            // With edit false the wrapper is read-only as well as every column, so rows cannot be
            // changed or removed through it.
            _gridViewSaleRepRange.ReadOnly = !edit;
        }

        private void FormatColumns()
        {
            GridViewFormatHelper.FormatNumericColumn(viewSaleRepRange,
                "n2",
                AdditiveLineSaleRepRange.FieldsName.InitialValue,
                AdditiveLineSaleRepRange.FieldsName.EndValue,
                AdditiveLineSaleRepRange.FieldsName.Percent);
        }

        private void SetGridQtdRange(GridViewExtensionsHelper ext)
        {
            // Starts with an empty list; the real rows arrive later in FillGrid.
            _gridViewSaleRepRange = new GridViewEditable<AdditiveLineSaleRepRange>(viewSaleRepRange,
                new List<AdditiveLineSaleRepRange>(),
                ext.GetProductRevenueType());
        }

        private List<string> GetVisibleQtdRangeColumns()
        {
            return new List<string>()
            {
                AdditiveLineSaleRepRange.FieldsName.InitialValue,
                AdditiveLineSaleRepRange.FieldsName.EndValue,
                AdditiveLineSaleRepRange.FieldsName.Percent,
                AdditiveLineSaleRepRange.FieldsName.RevenueTypeId,
                AdditiveLineSaleRepRange.FieldsName.EffectiveDateInitial,
                AdditiveLineSaleRepRange.FieldsName.EffectiveDateFinal
            };
        }

        /// <summary>
        /// Holds the same six columns as GetVisibleQtdRangeColumns, so when edit is true every
        /// visible column can be edited.
        /// </summary>
        private List<string> GetEditableQtdRangeColumns()
        {
            return new List<string>()
            {
                AdditiveLineSaleRepRange.FieldsName.InitialValue,
                AdditiveLineSaleRepRange.FieldsName.EndValue,
                AdditiveLineSaleRepRange.FieldsName.Percent,
                AdditiveLineSaleRepRange.FieldsName.RevenueTypeId,
                AdditiveLineSaleRepRange.FieldsName.EffectiveDateInitial,
                AdditiveLineSaleRepRange.FieldsName.EffectiveDateFinal
            };
        }

        private void FillGrid(ContractAdditiveLine contractLine)
        {
            // The service builds the rows from the line; this list then becomes the one Save
            // passes back.
            _gridViewSaleRepRange.Lines = _saleRepRangeServ.CreateRangesBy(contractLine);
            _gridViewSaleRepRange.FillAll();
            viewSaleRepRange.BestFitColumns();
        }

        private void FormatControls(DBContractOne db, bool edit)
        {
            // A line whose source is None opens with the percentage source chosen, because None is
            // never offered in the combo.
            var valueSourceEnum = _additiveLine.IsSaleRepValueSourceNone()
                ? SaleReportValueSourceEnum.PercentageAboutSaleReport
                : _additiveLine.SaleReportValueSourceEnum;

            cbSaleRepRangeType.FillValuesBy<SaleRepRangeType, SaleRepRangeTypeEnum>(db,
                _additiveLine.SaleRepRangeTypeEnum);

            FormatControlSaleRepValueSource(valueSourceEnum);

            cbSaleRepRangeType.Enabled = cbSaleRepValueSource.Enabled = edit;
            // The base value can be typed only for the FixedValue and HighestValue sources.
            txtSaleReportValueBase.Enabled = edit && IsValueSourceFixedOrHighestValue(valueSourceEnum);
            // The base value is always shown, even when its box is disabled.
            txtSaleReportValueBase.EditValue = _additiveLine.SaleReportValueBase;
        }

        private void FormatControlSaleRepValueSource(SaleReportValueSourceEnum valueSourceEnum)
        {
            var saleReportValueSources = DBContractOne.GetAll<SaleReportValueSource>();

            // None is left out of the list, so the user cannot pick it.
            foreach (var saleReportValueSource in saleReportValueSources)
                if (!SaleReportValueSourceEnum.None.Equals(saleReportValueSource.ID))
                    cbSaleRepValueSource.ValidValues.Add(
                        saleReportValueSource.ID,
                        saleReportValueSource.Description);

            cbSaleRepValueSource.Select(valueSourceEnum, BoSearchKey.psk_ByValue);
        }

        /// <summary>
        /// Relies on viewSaleRepRange having a focused column, which holds while an editor is being
        /// validated.
        /// </summary>
        private bool IsEditingFieldValue() =>
            IsEditingInitialValue() || IsEditingEndValue() || IsEditingPercent();

        private bool IsEditingInitialValue() =>
            viewSaleRepRange.FocusedColumn.FieldName.Equals(
                AdditiveLineSaleRepRange.FieldsName.InitialValue);

        private bool IsEditingEndValue() =>
            viewSaleRepRange.FocusedColumn.FieldName.Equals(
                AdditiveLineSaleRepRange.FieldsName.EndValue);

        private bool IsEditingPercent() =>
            viewSaleRepRange.FocusedColumn.FieldName.Equals(
                AdditiveLineSaleRepRange.FieldsName.Percent);

        /// <summary>
        /// Copies the range type, value source and base value from the controls onto the line, and
        /// calls SetModifyState only for fields that differ. For example, a base of 100 against a
        /// box showing 100.00 leaves the line's state as it was.
        /// </summary>
        private void FillClass()
        {
            var rangeTypeSelected = GetRangeTypeSelected();
            var valueSource = GetValueSourceSelected();

            if (!_additiveLine.SaleRepRangeTypeEnum.Equals(rangeTypeSelected))
            {
                _additiveLine.SaleRepRangeTypeEnum = rangeTypeSelected;
                _additiveLine.SetModifyState();
            }

            if (!_additiveLine.SaleReportValueSourceEnum.Equals(valueSource))
            {
                _additiveLine.SaleReportValueSourceEnum = valueSource;
                _additiveLine.SetModifyState();
            }

            if (!_additiveLine.SaleReportValueBase.Equals(txtSaleReportValueBase.EditValue.To<decimal>()))
            {
                _additiveLine.SaleReportValueBase = txtSaleReportValueBase.EditValue.To<decimal>();
                _additiveLine.SetModifyState();
            }
        }

        /// <summary>
        /// The combo holds the enum's numeric value, so it is converted to int and then cast back
        /// to the enum.
        /// </summary>
        private SaleRepRangeTypeEnum GetRangeTypeSelected() =>
            (SaleRepRangeTypeEnum)cbSaleRepRangeType.Selected.Value.To<int>();

        private SaleReportValueSourceEnum GetValueSourceSelected() =>
            (SaleReportValueSourceEnum)cbSaleRepValueSource.Selected.Value.To<int>();

        /// <summary>
        /// Fills in the configured default only when a default exists and the row has none. With a
        /// default of 5, a row with 0 becomes 5, a row with 3 keeps 3, and a default of 0 changes
        /// nothing.
        /// </summary>
        private void SetRevenueTypeDefault()
        {
            var saleRepRange = GridViewExtension.GetSelected<AdditiveLineSaleRepRange>(viewSaleRepRange);
            if (saleRepRange == null) return;

            var setting = Setting.GetSetting();

            if (!0.Equals(setting.RevenueTypeDefault)
                && 0.Equals(saleRepRange.RevenueTypeId))
                saleRepRange.RevenueTypeId = setting.RevenueTypeDefault;
        }

        /// <summary>
        /// The range type and grid are editable only for Percentage; the base value only for
        /// FixedValue or HighestValue. This ignores the amendment's edit flag.
        /// </summary>
        private void SetControlsRangeEnable()
        {
            var valueSource = GetValueSourceSelected();

            cbSaleRepRangeType.Enabled = gridSaleRepRange.Enabled
                = IsValueSourcePercentage(valueSource);

            txtSaleReportValueBase.Enabled = IsValueSourceFixedOrHighestValue(valueSource);
        }

        /// <summary>
        /// When switching from FixedValue with a base of 250 to the percentage source, the box is
        /// set to 0, so FillClass stores 0 on the line instead of a value that can no longer be
        /// edited.
        /// </summary>
        private void SetSaleReportValueBaseZeroIfNecessary()
        {
            var valueSource = GetValueSourceSelected();

            if (IsValueSourcePercentage(valueSource))
                txtSaleReportValueBase.EditValue = 0.0m;
        }

        private bool IsValueSourcePercentage(SaleReportValueSourceEnum valueSource) =>
            SaleReportValueSourceEnum.PercentageAboutSaleReport.Equals(valueSource);

        private bool IsValueSourceFixedOrHighestValue(SaleReportValueSourceEnum valueSource) =>
            (SaleReportValueSourceEnum.FixedValue.Equals(valueSource)
             || SaleReportValueSourceEnum.HighestValue.Equals(valueSource));

        /// <summary>
        /// Draft rows have never been stored, so they are removed from both the grid list and the
        /// line. Stored rows stay in the list marked eCanceled, so Save still passes them to the
        /// service.
        /// </summary>
        private void RemoveSaleRepRange()
        {
            var saleRepRange = GridViewExtension.GetSelected<AdditiveLineSaleRepRange>(viewSaleRepRange);
            if (saleRepRange == null) return;

            if (eState.eDraft.Equals(saleRepRange.StateRecord))
            {
                _gridViewSaleRepRange.Lines.Remove(saleRepRange);
                _additiveLine.SaleRepRanges.Remove(saleRepRange);
            }
            else
                saleRepRange.StateRecord = eState.eCanceled;

            SetFormMode(BoFormMode.fm_EDIT_MODE);
        }

        /// <summary>
        /// Declining the prompt returns before anything changes; the wait cursor set next is reset
        /// by the finally block in cmdOk_Click, even when the service throws.
        /// </summary>
        private void Save()
        {
            if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja salvar as alterações?"))) return;

            Cursor = Cursors.WaitCursor;

            // FillClass runs before the rows are copied, so the service gets the line and its
            // ranges in matching states.
            FillClass();
            var saleRepRanges = _gridViewSaleRepRange.Lines.ToList();
            _saleRepRangeServ.SaveInAdditiveLine(_additiveLine, saleRepRanges);

            UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_OK_MODE);
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// In add or update mode the click saves and keeps the dialog open in OK mode. Only a click
        /// in OK mode closes it with DialogResult.OK. An error shows a message and leaves the form
        /// open.
        /// </summary>
        private void cmdOk_Click(object sender,
            EventArgs e)
        {
            try
            {
                if (FormHelper.IsFormAddOrUpdate(this))
                {
                    Save();
                    return;
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes without calling the service. Changes already made to shared objects, such as
        /// draft rows taken out of the line's SaleRepRanges, are not undone here.
        /// </summary>
        private void cmdCancel_Click(object sender,
            EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Calls SetText on the form, both labels, staticText1 and the two buttons; the combos,
        /// grid and base-value box are not included.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            lbSaleRepValueSource.SetText();
            lbSourceValue.SetText();
            cmdOk.SetText();
            cmdCancel.SetText();
            staticText1.SetText();
        }

        /// <summary>
        /// The ampersand marks the button's access key. Modes other than OK and edit leave the
        /// caption unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;

                case BoFormMode.fm_EDIT_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }
    }
}
