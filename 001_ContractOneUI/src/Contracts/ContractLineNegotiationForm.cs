/*
 * Shows the negotiated values of one contract line in an editable grid, together with a combo for
 * its condominium calculation index, and writes both back into that same ContractLine object. The
 * constructor builds the grid and combo, loads the rows from the negotiation service, wires the
 * events and starts in Add mode. Cell edits, combo changes and row removals switch the form to
 * Update mode and clear _saved. OK runs Save while the form is in Add or Update mode and unsaved,
 * keeping the dialog open. Only a later OK closes it with DialogResult.OK.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.UI.Contracts
{
    public partial class ContractLineNegotiationForm : Form, IFormLanguage
    {
        private IContractLineNegotiationService _limitValueService;
        private GridViewEditable<ContractLineNegotiation> _gridViewExpParam;
        private ContractLine _contractLine;
        /// <summary>
        /// Set true by Save and false by every edit; together with the form mode it decides whether
        /// OK saves or closes.
        /// </summary>
        private bool _saved;
        public ContractLineNegotiationForm(Contract contract, ContractLine contractLine)
        {
            InitializeComponent();
            var db = new DBContractOne();
            // This single flag drives both grid column editability and whether the index combo is
            // enabled.
            var canEditContractPending = contract.CanEditContractPendingWithStatus(ContractOne.DI.Settings.Setting.GetSetting());
            _limitValueService = new ContractLineNegotiationService();
            // Must be assigned before FormatGridExpParam and FormatControls, which read it;
            // FormatGridExpParam in turn creates _gridViewExpParam, which FillGrid and SetEvents
            // need.
            _contractLine = contractLine;
            SetAllText();
            FormatGridExpParam(db, canEditContractPending);
            FormatControls(db, canEditContractPending);
            FillGrid(contractLine);
            SetEvents();
            // Starting in Add mode with _saved false means the first OK click asks to save even if
            // nothing was edited.
            UpdateFormMode(cmdOk, BoFormMode.Add);
            SetTextButtonTranslation(cmdOk, BoFormMode.Add);
        }

        private void SetEvents()
        {
            _gridViewExpParam.OnRemoveList += GridViewExpParamOnRemoveList;
            viewLimitValues.CellValueChanged += ViewExpParam_CellValueChanged;
            viewLimitValues.ValidatingEditor += ViewExpParam_ValidatingEditor;
            cboCondominiumIndexType.EditValueChanged += CboCondominiumIndexType_EditValueChanged;
        }

        private void ViewExpParam_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                // Only the NegotiatedValue column is checked; e.g. entering -5 fails here, and a
                // value that To<decimal> cannot convert also lands in the catch, so both reject
                // the edit with the exception message.
                if (IsEditingLimitValue() && e.Value.To<decimal>() < 0M)
                    throw new Exception("Valor inválido".i18n());
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        private void ViewExpParam_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // Acts on the selected row rather than the row the event reports, marking it
                // modified so the service treats it as changed.
                var dr = viewLimitValues.GetSelected<ContractLineNegotiation>();
                if (dr == null)
                    return;
                dr.SetModifyState();
                SetFormMode(BoFormMode.Update);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void CboCondominiumIndexType_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The index lives on the contract line itself, so the whole line is flagged
                // modified.
                _contractLine.SetModifyState();
                SetFormMode(BoFormMode.Update);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void GridViewExpParamOnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveExpressionParam();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void SetFormMode(BoFormMode boFormMode)
        {
            // Clearing _saved makes the next OK save again even after an earlier successful save.
            _saved = false;
            // The mode is only switched when it differs, but the button caption is reset on every
            // call.
            if (!FormMode.Equals(boFormMode))
                UpdateFormMode(cmdOk, boFormMode);
            SetTextButtonTranslation(cmdOk, boFormMode);
        }

        private void FormatGridExpParam(DBContractOne db, bool edit)
        {
            // Builds the lookup that shows NegotiationType IDs as their descriptions in the grid.
            var keyValueEnums = GridViewExtensionAdapter.CreateFormatGridParam<ExpParamNegotiationType>(db, ContractLineNegotiation.FieldsName.NegotiationType, ExpParamNegotiationType.FieldsName.ID, ExpParamNegotiationType.FieldsName.Description);
            _gridViewExpParam = new GridViewEditable<ContractLineNegotiation>(viewLimitValues, new List<ContractLineNegotiation>(), new[] { keyValueEnums });
            viewLimitValues.SetVisbleOnly(new List<string>()
            {
                ContractLineNegotiation.FieldsName.EffectiveDateInitial,
                ContractLineNegotiation.FieldsName.EffectiveDateFinal,
                ContractLineNegotiation.FieldsName.NegotiationType,
                ContractLineNegotiation.FieldsName.NegotiatedValue,
                ContractLineNegotiation.FieldsName.CreateDate
            });
            // CreateDate is visible but left out here, so it is never editable.
            viewLimitValues.SetEditable(new List<string>()
            {
                ContractLineNegotiation.FieldsName.EffectiveDateInitial,
                ContractLineNegotiation.FieldsName.EffectiveDateFinal,
                ContractLineNegotiation.FieldsName.NegotiationType,
                ContractLineNegotiation.FieldsName.NegotiatedValue
            }, edit);
            viewLimitValues.FormatNumericColumn("n2", ContractLineNegotiation.FieldsName.NegotiatedValue);
            // The grid is read-only when the contract cannot be edited or the line does not allow
            // expression parameters, even if columns were made editable above.
            _gridViewExpParam.ReadOnly = !edit || !_contractLine.CanUseExpressionParam();
        }

        private void FormatControls(DBContractOne db, bool edit)
        {
            // When the line's calculation type is not an expression, the grid is hidden and the
            // form only assigns the index, with a matching title.
            var indexSelected = _contractLine.IsCalculationTypeExpression();
            cboCondominiumIndexType.Enabled = edit;
            cboCondominiumIndexType.FillValuesBy<CondominiumIndexType, CondominiumIndexTypeEnum>(db, _contractLine.CondominiumIndexTypeEnum);
            gridLimitValues.Visible = indexSelected;
            if (!indexSelected)
                Text = "Atribuição de índice de cálculo".i18n();
        }

        private void FillGrid(ContractLine contractLine)
        {
            // Rows are built by the service from the contract line rather than taken from it
            // directly.
            _gridViewExpParam.Lines = _limitValueService.CreateExpressionParamsBy(contractLine);
            _gridViewExpParam.FillAll();
            viewLimitValues.BestFitColumns();
        }

        private void RemoveExpressionParam()
        {
            var dr = viewLimitValues.GetSelected<ContractLineNegotiation>();
            if (dr == null)
                return;
            // A row never saved is dropped from both the grid list and the line's Negotiations
            // through LimitValueRef; a stored row stays in the list flagged Delete so Save passes
            // it to the service.
            if (eState.New.Equals(dr.StateRecord))
            {
                _gridViewExpParam.Lines.Remove(dr);
                _contractLine.Negotiations.Remove(dr.LimitValueRef);
            }
            else
            {
                dr.StateRecord = eState.Delete;
            }
            SetFormMode(BoFormMode.Update);
        }

        private bool IsEditingLimitValue() => viewLimitValues.FocusedColumn.FieldName.Equals(ContractLineNegotiation.FieldsName.NegotiatedValue);

        private void Save()
        {
            // Declining the confirmation leaves mode and _saved unchanged, so the next OK asks
            // again.
            if (!this.UserConfirm("Deseja salvar as alterações?".i18n()))
                return;
            // The wait cursor is restored by the finally block in cmdOk_Click, including when
            // saving throws.
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            var limitValues = _gridViewExpParam.Lines.ToList();
            _limitValueService.SaveInContractLine(_contractLine, limitValues);
            // Written after the service call, so if SaveInContractLine throws the line keeps its
            // previous index.
            _contractLine.CondominiumIndexTypeEnum = (CondominiumIndexTypeEnum)cboCondominiumIndexType.Selected.Value.To<int>();
            _saved = true;
            // Back in Add mode with _saved true, the next OK closes the dialog.
            UpdateFormMode(cmdOk, BoFormMode.Add);
            SetTextButtonTranslation(cmdOk, BoFormMode.Add);
            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // E.g. after an edit: first click saves and returns with the form open; a second
                // click skips this branch and closes with OK.
                if (this.IsFormAddOrUpdate() && !_saved)
                {
                    this.Save();
                    return;
                }

                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            } finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Aplica  tradução conforme Interface IFormLanguage 
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            lblClassification.SetText();
            cmdCancel.SetText();
            cmdOk.SetText();
        }

        /// <summary>
        /// Modes other than Add and Update leave the caption unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Add:
                    pButton.Text = "&OK".i18n();
                    break;
                case BoFormMode.Update:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }
    }
}
