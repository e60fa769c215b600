/*
 * Shows the negotiation rows of one contract additive line in an editable grid, next to a combo
 * for the condominium calculation index. The constructor builds the grid wrapper, sets which
 * columns are visible and editable from the additive's editability, loads rows from the
 * negotiation service and only then wires the events. Cell edits, row removals and combo changes
 * switch the OK button into update mode. In that mode a click saves the rows through the service
 * and writes the combo value onto the line; otherwise the click closes the form with
 * DialogResult.OK.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.AdditiveLineNegotiations;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Extensions;

namespace ContractOne.UI.Contracts.Additivies
{
    public class AdditiveLineNegotiationForm : Obberel.UI.Form, IFormLanguage
    {
        #region Variáveis

        /// <summary>
        /// Builds the grid rows from the additive line in FillGrid and receives them back in Save.
        /// </summary>
        private global::ContractOne.DI.Contracts.Additivies.AdditiveLineNegotiations.IAdditiveLineNegotiationService _limitValueService;
        /// <summary>
        /// Wraps viewLimitValues and holds the row list in Lines; it is created in
        /// FormatGridExpParam, so SetEvents and FillGrid must run after it.
        /// </summary>
        private GridViewEditable<AdditiveLineNegotiation> _gridViewExpParam;
        /// <summary>
        /// The line being edited; combo changes, removals of added rows and Save all modify it
        /// directly.
        /// </summary>
        private ContractAdditiveLine _additiveLine;

        #endregion

        #region Construtores

        public AdditiveLineNegotiationForm(ContractAdditive additive, ContractAdditiveLine additiveLine)
        {
            this.InitializeComponent();
            DBContractOne db = new DBContractOne();
            // This one flag drives column editability, grid ReadOnly and whether the combo is
            // enabled.
            bool edit = additive.IsEditable();
            this._limitValueService = new AdditiveLineNegotiationService();
            this._additiveLine = additiveLine;
            this.SetAllText();
            this.FormatGridExpParam(db, edit);
            this.FormatControls(db, edit);
            this.FillGrid(additiveLine);
            // Events are subscribed only after the combo and grid are filled, so the handlers
            // never react to the initial values.
            this.SetEvents();
            UpdateFormMode(this.cmdOk, BoFormMode.fm_OK_MODE);
            this.SetTextButtonTranslation(this.cmdOk, BoFormMode.fm_OK_MODE);
        }

        #endregion

        #region Métodos

        private void SetEvents()
        {
            this._gridViewExpParam.OnRemoveList += this.GridViewExpParamOnRemoveList;
            this.viewLimitValues.CellValueChanged += this.ViewExpParam_CellValueChanged;
            this.viewLimitValues.ValidatingEditor += this.ViewExpParam_ValidatingEditor;
            this.cboCondominiumIndexType.EditValueChanged += this.CboCondominiumIndexType_EditValueChanged;
        }

        /// <summary>
        /// Only the NegotiatedValue column is checked: -1 is rejected and 0 passes. A failed
        /// conversion also lands in the catch, and its message becomes the editor's error text with
        /// Valid false.
        /// </summary>
        private void ViewExpParam_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                bool isDescountEditing = this.IsEditingLimitValue();
                bool isZeroOrBelow = isDescountEditing && ConvertExtentions.To<decimal>(e.Value) < 0M;
                if (isDescountEditing && isZeroOrBelow)
                    throw new Exception("Valor inválido".i18n());
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        void ViewExpParam_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // With no selected row nothing is marked and the mode stays as it is.
                AdditiveLineNegotiation expParam = (viewLimitValues.GetSelected<AdditiveLineNegotiation>());
                if (expParam == null)
                    return;
                expParam.SetModifyState();
                this.SetFormMode(BoFormMode.fm_EDIT_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// A combo change marks the whole additive line as modified, not a grid row.
        /// </summary>
        private void CboCondominiumIndexType_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                this._additiveLine.SetModifyState();
                this.SetFormMode(BoFormMode.fm_EDIT_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void GridViewExpParamOnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                this.RemoveExpParam();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void SetFormMode(BoFormMode boFormMode)
        {
            // UpdateFormMode is called only on a real mode change, but the button text is
            // refreshed every time.
            if (!FormMode.Equals(boFormMode))
                this.UpdateFormMode(this.cmdOk, boFormMode);

            this.SetTextButtonTranslation(this.cmdOk, boFormMode);
        }
        
        private void FormatGridExpParam(DBContractOne db, bool edit)
        {
            // Maps the NegotiationType column's IDs to their descriptions for display and
            // selection.
            var negotiationTypes = GridViewExtensionAdapter.CreateFormatGridParam<ExpParamNegotiationType>(db, AdditiveLineNegotiation.FieldsName.NegotiationType, ExpParamNegotiationType.FieldsName.ID, ExpParamNegotiationType.FieldsName.Description);
            this._gridViewExpParam = new GridViewEditable<AdditiveLineNegotiation>(this.viewLimitValues, new List<AdditiveLineNegotiation>(), negotiationTypes);
            // Five columns are shown but at most four become editable; CreateDate stays display
            // only.
            this.viewLimitValues.SetVisbleOnly([
                AdditiveLineNegotiation.FieldsName.EffectiveDateInitial,
                AdditiveLineNegotiation.FieldsName.EffectiveDateFinal,
                AdditiveLineNegotiation.FieldsName.NegotiationType,
                AdditiveLineNegotiation.FieldsName.NegotiatedValue,
                AdditiveLineNegotiation.FieldsName.CreateDate
            ]);
            this.viewLimitValues.SetEditable([
                    AdditiveLineNegotiation.FieldsName.EffectiveDateInitial,
                    AdditiveLineNegotiation.FieldsName.EffectiveDateFinal,
                    AdditiveLineNegotiation.FieldsName.NegotiationType,
                    AdditiveLineNegotiation.FieldsName.NegotiatedValue
                ], edit
            );
            // Shows negotiated values with two decimals, so 1234.5 appears as 1,234.50 in a
            // culture using a comma as group separator.
            GridViewFormatHelper.FormatNumericColumn(this.viewLimitValues, "n2", AdditiveLineNegotiation.FieldsName.NegotiatedValue);
            this._gridViewExpParam.ReadOnly = !edit;
        }

        private void FormatControls(DBContractOne db, bool edit)
        {
            // The grid appears only for expression-based calculation; otherwise the combo is the
            // only input and the title changes to match.
            bool isNegotiationsShowed = this._additiveLine.IsCalculationTypeExpression();
            this.cboCondominiumIndexType.Enabled = edit;
            this.cboCondominiumIndexType.FillValuesBy<CondominiumIndexType, CondominiumIndexTypeEnum>(db, this._additiveLine.CondominiumIndexTypeEnum);
            this.gridLimitValues.Visible = isNegotiationsShowed;
            if (!isNegotiationsShowed)
                this.Text = "Atribuição de índice de cálculo".i18n();
        }

        private void FillGrid(ContractAdditiveLine additiveLine)
        {
            // Replaces the wrapper's rows with the service-built list before FillAll binds them to
            // the view.
            this._gridViewExpParam.Lines = this._limitValueService.CreateExpressionParamsBy(additiveLine).ToList();
            this._gridViewExpParam.FillAll();

            this.viewLimitValues.BestFitColumns();
        }

        private void RemoveExpParam()
        {
            var removedLimit = viewLimitValues.GetSelected<AdditiveLineNegotiation>();
            if (removedLimit == null)
                return;

            // Added rows were never stored, so they are dropped from the grid list and, through
            // LimitValueRef, from the line's Negotiations. Other rows stay in Lines flagged as
            // Removed and reach SaveInContractLine with the rest.
            if (eState.State_Added.Equals(removedLimit.StateRecord))
            {
                this._gridViewExpParam.Lines.Remove(removedLimit);
                this._additiveLine.Negotiations.Remove(removedLimit.LimitValueRef);
            }
            else
                removedLimit.StateRecord = eState.State_Removed;
            this.SetFormMode(BoFormMode.fm_EDIT_MODE);
        }

        /// <summary>
        /// Tells the validator whether the cell being edited belongs to NegotiatedValue.
        /// </summary>
        private bool IsEditingLimitValue() =>
            this.viewLimitValues.FocusedColumn.FieldName.Equals(AdditiveLineNegotiation.FieldsName.NegotiatedValue);

        private void Save()
        {
            var msgConfirm = "Deseja salvar as alterações?".i18n();
            // Declining returns early, so the form stays in update mode with nothing saved.
            if (!FormHelper.UserConfirm(this, msgConfirm))
                return;
            // The wait cursor is reset in cmdOk_Click's finally block, which also covers a failed
            // save.
            this.Cursor = Cursors.WaitCursor;
            

            var limitsValues = this._gridViewExpParam.Lines.ToList();

            // Rows are saved before the combo value is written, so an exception here leaves the
            // line's index type unchanged.
            this._limitValueService.SaveInContractLine(this._additiveLine, limitsValues);
            // The combo's selected value is converted to int and then cast to the enum.
            this._additiveLine.CondominiumIndexTypeEnum = (CondominiumIndexTypeEnum)ConvertExtentions.To<int>(this.cboCondominiumIndexType.Selected.Value);
            // Returning to OK mode makes the next click close the form instead of saving again.
            this.UpdateFormMode(this.cmdOk, BoFormMode.fm_OK_MODE);
            this.SetTextButtonTranslation(this.cmdOk, BoFormMode.fm_OK_MODE);
            var msg = "Operação realizada com sucesso.".i18n();
            this.ShowSucessfullMessage(msg);
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Works in two steps: in add or update mode the click saves and keeps the form open, and
        /// any other mode sets DialogResult.OK and closes. Errors from either path are shown as
        /// messages.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormHelper.IsFormAddOrUpdate(this))
                {
                    this.Save();
                    return;
                }
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
            finally 
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes with Cancel without calling Save, so pending grid or combo changes are not
        /// written by this form.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        #endregion

        #region Implementação de IFormLanguage

        /// <summary>
        /// Translates the form caption and the label and button captions.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.lblClassification.SetText();
            this.cmdOk.SetText();
            this.cmdCancel.SetText();
        }

        /// <summary>
        /// Only OK and EDIT modes set a caption; any other mode leaves the button text unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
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
        #endregion

        #region Componentes

        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridLimitValues;
        private DevExpress.XtraGrid.Views.Grid.GridView viewLimitValues;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.ComboBox cboCondominiumIndexType;
        private Obberel.UI.StaticText lblClassification;
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container only for explicit disposal, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: OK and Cancel are anchored bottom-left, and the grid is anchored on all
        /// four sides so it resizes with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.gridLimitValues = new Obberel.UI.DataGrid();
            this.viewLimitValues = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.cboCondominiumIndexType = new Obberel.UI.ComboBox();
            this.lblClassification = new Obberel.UI.StaticText();
            ((ISupportInitialize)(this.gridLimitValues)).BeginInit();
            ((ISupportInitialize)(this.viewLimitValues)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.cboCondominiumIndexType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdCancel.Location = new Point(88, 271);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdOk.Location = new Point(5, 271);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(75, 23);
            this.cmdOk.TabIndex = 4;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // gridLimitValues
            // 
            this.gridLimitValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridLimitValues.DontSavePosition = false;
            this.gridLimitValues.Font = new Font("Tahoma", 7.25F);
            this.gridLimitValues.Location = new Point(5, 57);
            this.gridLimitValues.MainView = this.viewLimitValues;
            this.gridLimitValues.Name = "gridLimitValues";
            this.gridLimitValues.Size = new Size(612, 203);
            this.gridLimitValues.TabIndex = 3;
            this.gridLimitValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewLimitValues});
            // 
            // viewLimitValues
            // 
            this.viewLimitValues.GridControl = this.gridLimitValues;
            this.viewLimitValues.Name = "viewLimitValues";
            this.viewLimitValues.OptionsView.ShowDetailButtons = false;
            this.viewLimitValues.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.cboCondominiumIndexType);
            this.groupBox1.Controls.Add(this.lblClassification);
            this.groupBox1.Location = new Point(5, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(612, 51);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // cboCondominiumIndexType
            // 
            this.cboCondominiumIndexType.DataSourceInformation = null;
            this.cboCondominiumIndexType.Location = new Point(172, 19);
            this.cboCondominiumIndexType.Name = "cboCondominiumIndexType";
            this.cboCondominiumIndexType.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.cboCondominiumIndexType.Properties.Appearance.Options.UseFont = true;
            this.cboCondominiumIndexType.Properties.AutoHeight = false;
            this.cboCondominiumIndexType.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.cboCondominiumIndexType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cboCondominiumIndexType.ShowTextCombo = eShowTextCombo.ShowDescription;
            this.cboCondominiumIndexType.Size = new Size(323, 17);
            this.cboCondominiumIndexType.TabIndex = 11;
            this.cboCondominiumIndexType.ValueAlign = eValueAlign.Left;
            // 
            // lblClassification
            // 
            this.lblClassification.ForeColor = Color.FromArgb(40, 40, 40);
            this.lblClassification.LinkedTo = this.cboCondominiumIndexType;
            this.lblClassification.Location = new Point(5, 19);
            this.lblClassification.Name = "lblClassification";
            this.lblClassification.Size = new Size(167, 17);
            this.lblClassification.TabIndex = 12;
            this.lblClassification.Text = "Índice de Cálculo do Condomínio";
            // 
            // AdditiveLineNegotiationForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(622, 300);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.gridLimitValues);
            this.Name = "AdditiveLineNegotiationForm";
            this.Text = "Faturamento por expressão - Definição do valor negociado";
            ((ISupportInitialize)(this.gridLimitValues)).EndInit();
            ((ISupportInitialize)(this.viewLimitValues)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.cboCondominiumIndexType.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
