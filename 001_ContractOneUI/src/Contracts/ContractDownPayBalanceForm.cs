/*
 * Shows a read-only statement for one down payment: a grid of its measurement down-payment rows
 * fetched by the payment's DocEntry, plus its document total and current balance. The constructor
 * builds the controls first, then stores the payment and sets view mode. It then formats the grid
 * columns, binds the data and applies the language texts last. FormatControls runs before
 * FillControls, so column formatting, visibility and link buttons are set before rows are bound.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using Obberel.UI.Helpers.Enums;

namespace ContractOne.UI.Contracts
{
    public class ContractDownPayBalanceForm : Obberel.UI.Form, IFormLanguage
    {
        private ContractDownPayment _contractDownPayment;
        private Obberel.UI.DataGrid gridBalance;
        private DevExpress.XtraGrid.Views.Grid.GridView viewBalance;
        private Obberel.UI.Button closeButton;
        private Obberel.UI.EditText editTextBalanceTotal;
        private Obberel.UI.EditText editTextDocTotal;
        private Obberel.UI.StaticText lblBalanceTotal;
        private Obberel.UI.StaticText lblDocTotal;
        private IContainer components = null;

        public ContractDownPayBalanceForm(ContractDownPayment contractDownPayment)
        {
            InitializeComponent();
            _contractDownPayment = contractDownPayment;
            // The form opens in View mode and the close button is passed to UpdateFormMode;
            // nothing on the form edits data.
            UpdateFormMode(closeButton, BoFormMode.View);
            InitializeForm();
            SetAllText();
        }

        private void InitializeForm()
        {
            FormatControls();
            FillControls();
        }

        private void FillControls()
        {
            gridBalance.DataSource = MeasurementDownPaymentQueryService.GetAllByDocEntry(_contractDownPayment.DocEntry);
            viewBalance.BestFitColumns();
            // UpdateBalance is called on the payment object before its Balance is read, so the
            // total box shows the value after this call.
            _contractDownPayment.UpdateBalance(0);
            editTextDocTotal.EditValue = _contractDownPayment.DocTotal;
            editTextBalanceTotal.EditValue = _contractDownPayment.Balance;
        }

        private void FormatControls()
        {
            var db = new DBContractOne();
            // Pairs the status-id column with the status domain's ID and Description fields, for
            // use by FormatGrid.
            var statusGridParam = db.CreateFormatGridParam<MeasurementStatus>(Measurement.FieldsName.StatusId, TableAdapterDomain<MeasurementStatusEnum>.FieldsName.ID, TableAdapterDomain<MeasurementStatusEnum>.FieldsName.Description);
            var fields = MeasurementDownPaymentQueryService.GetAllFields();
            // Appends Measurement's status column to the field list so FormatGrid also formats
            // that column with statusGridParam.
            fields.Add(DBContractOne.CreateObject<Measurement>().Collumns[Measurement.FieldsName.StatusId]);
            viewBalance.FormatGrid(fields, statusGridParam);
            // All other fields stay hidden; only these six columns are shown.
            viewBalance.SetVisbleOnly(new List<string>
            {
                MeasurementDownPayment.FieldsName.ContractId,
                MeasurementDownPayment.FieldsName.DocEntry,
                MeasurementDownPayment.FieldsName.SequenceNumberMeasur,
                MeasurementDownPayment.FieldsName.Balance,
                MeasurementDownPayment.FieldsName.PaidSum,
                Measurement.FieldsName.StatusId
            });
            var linkedButton = new LinkedButtonHelper();
            linkedButton.SetContract(viewBalance, MeasurementDownPayment.FieldsName.ContractId);
            // The sequence-number column gets the link button, and MeasurId is passed as the
            // second field for that link.
            linkedButton.SetMeasurement(viewBalance, MeasurementDownPayment.FieldsName.SequenceNumberMeasur, MeasurementDownPayment.FieldsName.MeasurId);
            viewBalance.SetLinkedButton(viewBalance.Columns[MeasurementDownPayment.FieldsName.DocEntry], BoLinkedObject.lf_PurchaseDownPayment);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception while closing is shown as an error message instead of propagating.
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }

        }

        /// <summary>
        /// Replaces the designer's default captions and the group panel text with language texts.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            lblDocTotal.SetText();
            lblBalanceTotal.SetText();
            closeButton.SetText();
            viewBalance.SetGroupPanelText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout disables both total boxes and formats them as numbers with two
        /// decimals.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridBalance = new Obberel.UI.DataGrid();
            this.viewBalance = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.closeButton = new Obberel.UI.Button();
            this.editTextBalanceTotal = new Obberel.UI.EditText();
            this.editTextDocTotal = new Obberel.UI.EditText();
            this.lblBalanceTotal = new Obberel.UI.StaticText();
            this.lblDocTotal = new Obberel.UI.StaticText();
            ((ISupportInitialize)(this.gridBalance)).BeginInit();
            ((ISupportInitialize)(this.viewBalance)).BeginInit();
            ((ISupportInitialize)(this.editTextBalanceTotal.Properties)).BeginInit();
            ((ISupportInitialize)(this.editTextDocTotal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridBalance
            // 
            this.gridBalance.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.gridBalance.DontSavePosition = false;
            this.gridBalance.Font = new Font("Tahoma", 7.25F);
            this.gridBalance.Location = new Point(0, 30);
            this.gridBalance.MainView = this.viewBalance;
            this.gridBalance.Name = "gridBalance";
            this.gridBalance.Size = new Size(603, 313);
            this.gridBalance.TabIndex = 1;
            this.gridBalance.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewBalance});
            // 
            // viewBalance
            // 
            this.viewBalance.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
            this.viewBalance.Appearance.FocusedCell.ForeColor = Color.Black;
            this.viewBalance.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
            this.viewBalance.Appearance.FocusedRow.ForeColor = Color.Black;
            this.viewBalance.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
            this.viewBalance.Appearance.HideSelectionRow.ForeColor = Color.Black;
            this.viewBalance.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
            this.viewBalance.Appearance.SelectedRow.ForeColor = Color.Black;
            this.viewBalance.GridControl = this.gridBalance;
            this.viewBalance.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewBalance.Name = "viewBalance";
            this.viewBalance.OptionsCustomization.AllowSort = false;
            this.viewBalance.OptionsDetail.EnableMasterViewMode = false;
            this.viewBalance.OptionsView.ColumnAutoWidth = false;
            this.viewBalance.OptionsView.ShowGroupPanel = false;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.closeButton.Location = new Point(1, 349);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Fechar";
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // editTextBalanceTotal
            // 
            this.editTextBalanceTotal.DataSourceInformation = null;
            this.editTextBalanceTotal.DataType = BoDataType.dt_SUM;
            this.editTextBalanceTotal.Enabled = false;
            this.editTextBalanceTotal.Location = new Point(306, 7);
            this.editTextBalanceTotal.Name = "editTextBalanceTotal";
            this.editTextBalanceTotal.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.editTextBalanceTotal.Properties.Appearance.Options.UseFont = true;
            this.editTextBalanceTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextBalanceTotal.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.editTextBalanceTotal.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextBalanceTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextBalanceTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextBalanceTotal.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.editTextBalanceTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextBalanceTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextBalanceTotal.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextBalanceTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextBalanceTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextBalanceTotal.Properties.AutoHeight = false;
            this.editTextBalanceTotal.Properties.DisplayFormat.FormatString = "n2";
            this.editTextBalanceTotal.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.editTextBalanceTotal.Properties.EditFormat.FormatString = "n2";
            this.editTextBalanceTotal.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.editTextBalanceTotal.Properties.Mask.EditMask = "n2";
            this.editTextBalanceTotal.Properties.Mask.MaskType = MaskType.Numeric;
            this.editTextBalanceTotal.Size = new Size(89, 17);
            this.editTextBalanceTotal.TabIndex = 11;
            // 
            // editTextDocTotal
            // 
            this.editTextDocTotal.DataSourceInformation = null;
            this.editTextDocTotal.DataType = BoDataType.dt_SUM;
            this.editTextDocTotal.Enabled = false;
            this.editTextDocTotal.Location = new Point(103, 7);
            this.editTextDocTotal.Name = "editTextDocTotal";
            this.editTextDocTotal.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.editTextDocTotal.Properties.Appearance.Options.UseFont = true;
            this.editTextDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextDocTotal.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.editTextDocTotal.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AutoHeight = false;
            this.editTextDocTotal.Properties.DisplayFormat.FormatString = "n2";
            this.editTextDocTotal.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.editTextDocTotal.Properties.EditFormat.FormatString = "n2";
            this.editTextDocTotal.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.editTextDocTotal.Properties.Mask.EditMask = "n2";
            this.editTextDocTotal.Properties.Mask.MaskType = MaskType.Numeric;
            this.editTextDocTotal.Size = new Size(90, 17);
            this.editTextDocTotal.TabIndex = 10;
            // 
            // lblBalanceTotal
            // 
            this.lblBalanceTotal.ForeColor = Color.FromArgb(40, 40, 40);
            this.lblBalanceTotal.LinkedTo = this.editTextBalanceTotal;
            this.lblBalanceTotal.Location = new Point(225, 7);
            this.lblBalanceTotal.Name = "lblBalanceTotal";
            this.lblBalanceTotal.Size = new Size(81, 17);
            this.lblBalanceTotal.TabIndex = 9;
            this.lblBalanceTotal.Text = "Saldo Atual";
            // 
            // lblDocTotal
            // 
            this.lblDocTotal.ForeColor = Color.FromArgb(40, 40, 40);
            this.lblDocTotal.LinkedTo = this.editTextDocTotal;
            this.lblDocTotal.Location = new Point(3, 7);
            this.lblDocTotal.Name = "lblDocTotal";
            this.lblDocTotal.Size = new Size(100, 17);
            this.lblDocTotal.TabIndex = 8;
            this.lblDocTotal.Text = "Valor Adiantado";
            // 
            // ContractDownPayBalanceForm
            // 
            this.Appearance.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(603, 381);
            this.Controls.Add(this.editTextBalanceTotal);
            this.Controls.Add(this.editTextDocTotal);
            this.Controls.Add(this.lblBalanceTotal);
            this.Controls.Add(this.lblDocTotal);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.gridBalance);
            this.Name = "ContractDownPayBalanceForm";
            this.Text = "Extrato do Saldo de Adiantamento";
            ((ISupportInitialize)(this.gridBalance)).EndInit();
            ((ISupportInitialize)(this.viewBalance)).EndInit();
            ((ISupportInitialize)(this.editTextBalanceTotal.Properties)).EndInit();
            ((ISupportInitialize)(this.editTextDocTotal.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
