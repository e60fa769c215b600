/*
 * Edits one contract line's sale-report billing settings: where the base value comes from, the
 * range type, the base value itself, and a grid of value ranges with percents. The constructor
 * works out edit rights from the contract, builds the grid wrapper, fills the header controls and
 * loads the range rows from the service, and only then hooks up events. Any edit in the grid or
 * the header puts the form in update mode, which relabels the OK button. Pressing OK in add or
 * update mode saves: header values are copied into the contract line, then the line and its rows
 * go to the service together. Pressing OK in OK mode closes the dialog with DialogResult.OK.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DependencyInjection;

namespace ContractOne.UI.Contracts.ContractLineSaleRepRanges
{
    public partial class ContractLineSaleRepRangeForm : global::Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        // Services
        private IContractLineSaleRepRangeService _saleRepRangeServ;
        // Lines
        private GridViewEditable<ContractLineSaleRepRange> _gridViewSaleRepRange;
        // Classes
        private ContractLine _contractLine;

        /// <summary>
        /// edit comes from the contract's pending-status rule under the current setting, and
        /// canFill is also true for active contracts. The grid gets canFill while the header
        /// controls get edit, so an active contract allows range edits but not changes to the
        /// source or range type.
        /// </summary>
        public ContractLineSaleRepRangeForm(global::ContractOne.DI.Contracts.Contract contract, ContractLine contractLine)
        {
            InitializeComponent();

            Setting setting = Setting.GetSetting();
            DBContractOne db = new DBContractOne();
            string companyDb = Program.GetCompanyDb();
            GridViewExtensionsHelper ext = new GridViewExtensionsHelper(companyDb);

            bool edit = contract.CanEditContractPendingWithStatus(setting);
            bool canFill = edit || contract.IsActived();

            _saleRepRangeServ = AppContractOneKernel.Resolve<IContractLineSaleRepRangeService>(this);
            _contractLine = contractLine;
            // This must run before FillGrid and SetEvents, because it creates
            // _gridViewSaleRepRange, which both of them use.
            FormatGridSaleRepRange(ext, canFill);
            // This needs _contractLine, so it has to come after the assignment on the line above.
            FormatControls(db, edit);
            FillGrid(contractLine);
            // Handlers are attached after the controls are filled, so selections made while
            // loading do not switch the form into update mode.
            SetEvents();

            SetAllText();
            // The form starts in add mode with the "&OK" caption, so the first OK click goes
            // through Save, with its confirmation, even when nothing was changed.
            UpdateFormMode(cmdOk, BoFormMode.fm_ADD_MODE);
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_ADD_MODE);
        }

        #region SetEvents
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

        /// <summary>
        /// Raised by the editable grid wrapper when the user removes a row. Any failure is shown in
        /// a message box rather than thrown.
        /// </summary>
        private void _gridViewSaleRepRange_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveSaleRepRange();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// After any cell edit the selected row gets the default revenue type if it has none. It is
        /// then flagged as modified so the save can pick it up, and the form enters update mode.
        /// </summary>
        private void ViewSaleRepRange_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                ContractLineSaleRepRange contractLineSaleRepRange = viewSaleRepRange.GetSelected<ContractLineSaleRepRange>();
                if (contractLineSaleRepRange == null) return;

                SetRevenueTypeDefault();
                contractLineSaleRepRange.SetModifyState();
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void ViewSaleRepRange_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                // Only the InitialValue, EndValue and Percent columns are checked, and only for
                // negatives. For example, -5 typed as a percent is rejected, while 0 is accepted.
                // The thrown message becomes the editor's error text, and Valid = false keeps the
                // cell in edit mode.
                if(IsEditingFieldValue() && e.Value.To<decimal>() < 0) throw new System.Exception(LanguageExtension.i18n("Valor inválido"));
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        private void ViewSaleRepRange_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                ContractLineSaleRepRange contractLineSaleRepRange = viewSaleRepRange.GetSelected<ContractLineSaleRepRange>();
                if (contractLineSaleRepRange == null) return;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void CbSaleRepRangeType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        
        /// <summary>
        /// Changing the source re-evaluates which controls are enabled. It then clears the base
        /// value when the new source is FixedValue, before switching to update mode.
        /// </summary>
        private void CbSaleRepValueSource_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetControlsRangeEnable();
                SetSaleReportValueBaseZeroIfNecessary();
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void TxtSaleReportValueBase_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        #endregion

        #region Manager form
        /// <summary>
        /// UpdateFormMode is called only on a real mode change, but the button caption is reset
        /// every time.
        /// </summary>
        private void SetFormMode(BoFormMode boFormMode)
        {
            if(!FormMode.Equals(boFormMode))
                UpdateFormMode(cmdOk, boFormMode);
            SetTextButtonTranslation(cmdOk, boFormMode);
        }  

        /// <summary>
        /// The edit parameter receives canFill from the constructor, so it decides both which
        /// columns are editable and whether the wrapper is read-only.
        /// </summary>
        private void FormatGridSaleRepRange(GridViewExtensionsHelper ext, bool edit)
        {
            SetGridQtdRange(ext);
            viewSaleRepRange.SetVisbleOnly(GetVisibleQtdRangeColumns());
            viewSaleRepRange.SetEditable(GetEditableQtdRangeColumns(), edit);
            FormatColumns();
            _gridViewSaleRepRange.ReadOnly = !edit;
        }

        private void FormatColumns()
        {
            GridViewFormatHelper.FormatNumericColumn(this.viewSaleRepRange, "n2",
                                                     ContractLineSaleRepRange.FieldsName.InitialValue,
                                                     ContractLineSaleRepRange.FieldsName.EndValue,
                                                     ContractLineSaleRepRange.FieldsName.Percent);
        }

        private void SetGridQtdRange(GridViewExtensionsHelper ext)
        {
            // The wrapper starts with an empty list; FillGrid later replaces it with the real
            // rows. It also receives the revenue-type data from the helper built for the company
            // database.
            _gridViewSaleRepRange = new GridViewEditable<ContractLineSaleRepRange>(viewSaleRepRange, new List<ContractLineSaleRepRange>(), ext.GetProductRevenueType());
        }

        /// <summary>
        /// This list names the same six columns as GetEditableQtdRangeColumns, so every visible
        /// column can be edited when editing is allowed.
        /// </summary>
        private List<String> GetVisibleQtdRangeColumns()
        {
            return new List<string>
            {
                ContractLineSaleRepRange.FieldsName.InitialValue,
                ContractLineSaleRepRange.FieldsName.EndValue,
                ContractLineSaleRepRange.FieldsName.Percent,
                ContractLineSaleRepRange.FieldsName.RevenueTypeId,
                ContractLineSaleRepRange.FieldsName.EffectiveDateInitial,
                ContractLineSaleRepRange.FieldsName.EffectiveDateFinal
            };
        }

        private List<String> GetEditableQtdRangeColumns()
        {
            return new List<string>
            {
                ContractLineSaleRepRange.FieldsName.InitialValue,
                ContractLineSaleRepRange.FieldsName.EndValue,
                ContractLineSaleRepRange.FieldsName.Percent,
                ContractLineSaleRepRange.FieldsName.RevenueTypeId,
                ContractLineSaleRepRange.FieldsName.EffectiveDateInitial,
                ContractLineSaleRepRange.FieldsName.EffectiveDateFinal
            };
        }

        private void FillGrid(ContractLine contractLine)
        {
            // The rows are built by the service from the contract line. FillAll then pushes them
            // into the view before the columns are best-fitted.
            _gridViewSaleRepRange.Lines = _saleRepRangeServ.CreateRangesBy(contractLine);
            _gridViewSaleRepRange.FillAll();
            viewSaleRepRange.BestFitColumns();
        }

        private void FormatControls(DBContractOne db, bool edit)
        {
            // The source combo never lists None (see FormatControlSaleRepValueSource), so a line
            // whose source is None is shown as FixedValue.
            SaleReportValueSourceEnum valueSourceEnum = _contractLine.IsSaleRepValueSourceNone() ? global::ContractOne.DI.Contracts.SaleReportValueSourceEnum.FixedValue : _contractLine.SaleReportValueSourceEnum;

            cbSaleRepRangeType.FillValuesBy<SaleRepRangeType, SaleRepRangeTypeEnum>(db, _contractLine.SaleRepRangeTypeEnum);
            FormatControlSaleRepValueSource(valueSourceEnum);
            // Both combos start out following edit. SetControlsRangeEnable below then overrides
            // the range-type combo and the value box based on the source. It reads
            // cbSaleRepValueSource.Enabled as its edit flag, so it must run after this line.
            cbSaleRepRangeType.Enabled = cbSaleRepValueSource.Enabled = edit;
            txtSaleReportValueBase.Enabled = edit && CanEditValueBase(valueSourceEnum);
            txtSaleReportValueBase.EditValue = _contractLine.SaleReportValueBase;
            SetControlsRangeEnable();
        }

        private void FormatControlSaleRepValueSource(SaleReportValueSourceEnum valueSourceEnum)
        {
            // Every stored value source except None is added to the combo, keyed by ID, and then
            // the given source is selected.
            List<DI.Contracts.SaleReportValueSource> saleReportValueSources = DBContractOne.GetAll<DI.Contracts.SaleReportValueSource>();
            foreach (DI.Contracts.SaleReportValueSource item in saleReportValueSources)
                if (!SaleReportValueSourceEnum.None.Equals(item.ID))
                    cbSaleRepValueSource.ValidValues.Add(item.ID, item.Description);

                cbSaleRepValueSource.Select(valueSourceEnum);
        }

        /// <summary>
        /// These checks look at the grid's focused column, so they describe the cell being
        /// validated right now.
        /// </summary>
        private bool IsEditingFieldValue() => IsEditingInitialValue() || IsEditingEndValue() || IsEditingPercent();
        private bool IsEditingInitialValue() => viewSaleRepRange.FocusedColumn.FieldName.Equals(ContractLineSaleRepRange.FieldsName.InitialValue);
        private bool IsEditingEndValue() => viewSaleRepRange.FocusedColumn.FieldName.Equals(ContractLineSaleRepRange.FieldsName.EndValue);
        private bool IsEditingPercent() => viewSaleRepRange.FocusedColumn.FieldName.Equals(ContractLineSaleRepRange.FieldsName.Percent);

        /// <summary>
        /// Each header value is copied into the contract line only when it differs, so the line is
        /// marked modified only on a real change. For example, a base value left at 100 does not
        /// change its state.
        /// </summary>
        private void FillClass()
        {
            SaleRepRangeTypeEnum rangeTypeSelected = GetRangeTypeSelected();
            SaleReportValueSourceEnum valueSourceSelected = GetValueSourceSelected();

            if (!_contractLine.SaleRepRangeTypeEnum.Equals(rangeTypeSelected))
            {
                _contractLine.SaleRepRangeTypeEnum = rangeTypeSelected;
                _contractLine.SetModifyState();
            }
            if (!_contractLine.SaleReportValueSourceEnum.Equals(valueSourceSelected))
            {
                _contractLine.SaleReportValueSourceEnum = valueSourceSelected;
                _contractLine.SetModifyState();
            }
            if (!_contractLine.SaleReportValueBase.Equals(txtSaleReportValueBase.EditValue.To<decimal>()))
            {
                _contractLine.SaleReportValueBase = txtSaleReportValueBase.EditValue.To<decimal>();
                _contractLine.SetModifyState();
            }
        }

        /// <summary>
        /// The combo's selected value is converted to int and then cast to the enum, so a selection
        /// is assumed to exist.
        /// </summary>
        private SaleRepRangeTypeEnum GetRangeTypeSelected()
        {
            return (SaleRepRangeTypeEnum)cbSaleRepRangeType.Selected.Value.To<int>();
        }

        private SaleReportValueSourceEnum GetValueSourceSelected()
        {
            return (SaleReportValueSourceEnum)cbSaleRepValueSource.Selected.Value.To<int>();
        }

        /// <summary>
        /// The default revenue type from the settings fills in only when that default is non-zero
        /// and the row's revenue type is still zero. For example, with a default of 3, a row at 0
        /// becomes 3, while a row at 5 keeps 5.
        /// </summary>
        private void SetRevenueTypeDefault()
        {
            ContractLineSaleRepRange contractLineSaleRepRange = viewSaleRepRange.GetSelected<ContractLineSaleRepRange>();
            if (contractLineSaleRepRange == null) return;
            Setting setting = Setting.GetSetting();

            if (!0M.Equals(setting.RevenueTypeDefault) && 0M.Equals(contractLineSaleRepRange.RevenueTypeId))
                contractLineSaleRepRange.RevenueTypeId = setting.RevenueTypeDefault;
        }

        /// <summary>
        /// Whether the grid is enabled depends only on the value source. The range-type combo and
        /// the base-value box also need the source combo to be enabled.
        /// </summary>
        private void SetControlsRangeEnable()
        {
            SaleReportValueSourceEnum valueSource = GetValueSourceSelected();

            bool edit = cbSaleRepValueSource.Enabled;

            gridSaleRepRange.Enabled = CanEditRange(valueSource);
            cbSaleRepRangeType.Enabled = edit && CanEditRange(valueSource);
            txtSaleReportValueBase.Enabled = edit && CanEditValueBase(valueSource);
        }

        /// <summary>
        /// Selecting FixedValue always resets the base value to zero; other sources leave the typed
        /// value unchanged.
        /// </summary>
        private void SetSaleReportValueBaseZeroIfNecessary()
        {
            SaleReportValueSourceEnum valueSource = GetValueSourceSelected();
            if (SaleReportValueSourceEnum.FixedValue.Equals(valueSource))
                txtSaleReportValueBase.EditValue = 0M;
        }

        /// <summary>
        /// This rule belongs to ContractLine; the form only passes in the source currently
        /// selected.
        /// </summary>
        private bool CanEditRange(SaleReportValueSourceEnum valueSource)
        {
            return _contractLine.UseSaleRepRangeType(valueSource);
        }
        private bool CanEditValueBase(SaleReportValueSourceEnum valueSource)
        {
            return _contractLine.UseSaleReportValueBase(valueSource);
        }

        /// <summary>
        /// A row whose state is NotChanged is taken out of the grid list and out of the line's
        /// SaleRepRanges through RangeRef. Any other row is only flagged Deleted and stays in the
        /// list, so it is still passed to the service on save.
        /// </summary>
        private void RemoveSaleRepRange()
        {
            ContractLineSaleRepRange contractLineSaleRepRange = viewSaleRepRange.GetSelected<ContractLineSaleRepRange>();
            if (contractLineSaleRepRange == null) return;

            if (eState.NotChanged.Equals(contractLineSaleRepRange.StateRecord))
            {
                _gridViewSaleRepRange.Lines.Remove(contractLineSaleRepRange);
                _contractLine.SaleRepRanges.Remove(contractLineSaleRepRange.RangeRef);
            }
            else contractLineSaleRepRange.StateRecord = eState.Deleted;

            SetFormMode(BoFormMode.fm_UPDATE_MODE);
        }

        /// <summary>
        /// If the user declines the prompt, nothing changes and the form stays in update mode. The
        /// wait cursor is reset by cmdOk_Click's finally block, not here.
        /// </summary>
        private void Save()
        {
            if (FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja salvar as alterações?")) == false) return;

            this.Cursor = Cursors.WaitCursor;

            FillClass();

            List<ContractLineSaleRepRange> contractLineSaleRepRanges = _gridViewSaleRepRange.Lines.ToList();
            _saleRepRangeServ.SaveInContractLine(_contractLine, contractLineSaleRepRanges);

            UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            // OK mode has no caption case, so the button caption is reset through the add-mode
            // mapping to "&OK". The next click will then close the form.
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_ADD_MODE);

            this.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Exceptions from Save are shown to the user. The finally block restores the cursor
        /// whether the save worked, was declined, or failed.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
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
                ShowMessageError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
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
        #endregion

        /// <summary>
        /// Re-applies the translated text to the form and its labels and buttons. It runs once in
        /// the constructor after the controls are set up.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.lbSourceValue.SetText();
            this.lbSaleRepValueSource.SetText();
            this.lbSaleRepRangeType.SetText();
            this.cmdCancel.SetText();
            this.cmdOk.SetText();
        }

        /// <summary>
        /// Only add and update mode have a caption. Any other mode leaves the button text as it is.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_ADD_MODE:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }
    }
}
