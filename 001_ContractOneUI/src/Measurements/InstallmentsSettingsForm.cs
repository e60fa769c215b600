/*
 * Lets the user split a document's payable balance into installments in a grid, then save them
 * back to the caller's document. The constructor clones the incoming document into a working copy,
 * so edits touch only _doc until OK copies the installment list and count into _docSource. The
 * balance is the document total minus down payment, tax and discount, and it is recomputed
 * wherever it is needed rather than stored. Changing the count regenerates even installments
 * through SetInstallments, and editing a row's percentage or amount recalculates the other. OK
 * refuses to save unless the amounts sum exactly to the balance.
 */
using ContractOne.Common.Localizations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.UI.Settings;
using DevExpress.XtraEditors;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Form = Obberel.UI.Form;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;

namespace ContractOne.UI.Measurements
{
    public class InstallmentsSettingsForm : Form, IFormLanguage
    {
        /// <summary>
        /// The caller's document; it receives the edited installments only when OK is confirmed.
        /// </summary>
        private Document _docSource;
        /// <summary>
        /// Working clone that every handler edits; its installments are separate copies made in
        /// FillDoc.
        /// </summary>
        private Document _doc;
        /// <summary>
        /// Down payment and tax are subtracted, together with DiscSum, from DocTotal to give the
        /// balance the installments must cover.
        /// </summary>
        private decimal _downPmtTotal;
        private decimal _taxTotal;

        private DataGrid grdInstallment;
        private DevExpress.XtraGrid.Views.Grid.GridView viewInstallment;
        private Button cmdOk;
        private Button cmdCancel;
        private EditText txtQtdInstallment;
        private StaticText staticText1;
        private EditText txtTotal;
        private StaticText staticText2;
        private StaticText staticText3;
        private EditText txtInstTotal;
        private System.ComponentModel.IContainer? components = null;

        #region  Constructor/Destructor
        public InstallmentsSettingsForm(Document doc, decimal downPmtTotal, decimal taxTotal)
        {
            InitializeComponent();

            FormatControls();

            // FillDoc and the two totals must be set before the installment count is set below,
            // because the count's change handler reads _doc and both totals to build the balance.
            FillDoc(doc);

            _downPmtTotal = downPmtTotal;
            _taxTotal = taxTotal;

            SetAllText();
            // Seeds the count from the document's payment term; FillControl then writes
            // _doc.Installmnt into the same field.
            SetInstallmentFromPaymentTerm();
            FillControl();
            FillInstallments();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shows the count, the sum of installment amounts and the balance; the last two are the
        /// values cmdOk_Click compares.
        /// </summary>
        private void FillControl()
        {
            txtQtdInstallment.EditValue = _doc.Installmnt;
            txtInstTotal.EditValue = _doc.Installments.Sum(c => c.InsTotal);
            txtTotal.EditValue = _doc.DocTotal - _downPmtTotal - _taxTotal - _doc.DiscSum;
        }

        private void FillInstallments()
        {
            // Resetting to null before assigning forces a rebind when the same list object is
            // assigned again.
            grdInstallment.DataSource = null;
            grdInstallment.DataSource = _doc.Installments;

            viewInstallment.BestFitColumns();
        }

        private void FormatControls()
        {
            // A blank Installment supplies the metadata for the four grid columns; WTSum shows the
            // balance copied into each generated row.
            var installment = new Installment();

            var installmentFields = new Obberel.DI.TableAdapterFieldCollection(){
                installment.Collumns[Installment.FieldsName.DueDate],
                installment.Collumns[Installment.FieldsName.InstPrcnt],
                installment.Collumns[Installment.FieldsName.InsTotal],
                installment.Collumns[Installment.FieldsName.WTSum]};

            viewInstallment.FormatGrid(installmentFields);

            viewInstallment.Columns[Installment.FieldsName.WTSum].Caption = "Doc. Total".i18n();
            viewInstallment.Columns[Installment.FieldsName.DueDate].Caption = "Data de Vencimento".i18n();
            viewInstallment.Columns[Installment.FieldsName.InstPrcnt].Caption = "% do Documento".i18n();
            viewInstallment.Columns[Installment.FieldsName.InsTotal].Caption = "Total da Parcela".i18n();

            //allow edit
            viewInstallment.Columns[Installment.FieldsName.DueDate].OptionsColumn.AllowEdit = true;
            viewInstallment.Columns[Installment.FieldsName.InstPrcnt].OptionsColumn.AllowEdit = true;
            viewInstallment.Columns[Installment.FieldsName.InsTotal].OptionsColumn.AllowEdit = true;

            //set masks
            viewInstallment.FormatNumericColumn("f", Installment.FieldsName.InstPrcnt, Installment.FieldsName.InsTotal);
            viewInstallment.SetColors();
            viewInstallment.BestFitColumns();
            viewInstallment.CellValueChanged += viewInstallment_CellValueChanged;
        }

        private void viewInstallment_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            var row = viewInstallment.GetFocusedRow() as Installment;
            if (row == null)
                return;

            var balance = _doc.DocTotal - _downPmtTotal - _taxTotal - _doc.DiscSum;

            // Editing the percentage recomputes the amount, so a balance of 1000 at 25 gives
            // 250.00. Editing the amount recomputes the percentage, and a zero balance yields 0
            // instead of dividing by zero.
            if (e.Column.FieldName == Installment.FieldsName.InstPrcnt)
                row.InsTotal = Math.Round((balance * row.InstPrcnt) / 100M, 2);

            else if (e.Column.FieldName == Installment.FieldsName.InsTotal)
                row.InstPrcnt = balance != 0 ? Math.Round((row.InsTotal / balance) * 100M, 2) : 0;

            // Redraws the changed row and updates the totals under the grid.
            grdInstallment.RefreshDataSource();

            FillControl();
        }

        #endregion

        #region Events

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // No tells the caller that nothing was saved; _docSource is left untouched.
                DialogResult = DialogResult.No;

                Close();
            }

            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void txtQtdInstallment_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Rows are regenerated only when the count differs from the current row count; the
                // count is then stored on the working document.
                SetInstallments(txtQtdInstallment.Text.To<int>());

                _doc.Installmnt = txtQtdInstallment.Text.To<int>();

                FillInstallments();

                txtInstTotal.EditValue = _doc.Installments.Sum(c => c.InsTotal);
                txtTotal.EditValue = _doc.DocTotal - _downPmtTotal - _taxTotal - _doc.DiscSum;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Rebuilds the whole list from the balance. Any manual edits to rows are lost when the
        /// count changes.
        /// </summary>
        public void SetInstallments(int installmentNumber)
        {
            if (_doc.Installments.Count == installmentNumber)
                return;

            _doc.Installments.Clear();

            var depositDoc = _doc.DocTotal - _downPmtTotal - _taxTotal - _doc.DiscSum;

            var balance = 0M;
            var percentageTotal = 0M;

            // The loop count is read from the field text rather than from the parameter.
            for (int iterator = 0; iterator < txtQtdInstallment.Text.To<int>(); iterator++)
            {
                var installment = new Installment(_doc.DBName, eDocumentObjectType.oPurchaseInvoices);
                installment.WTSum = depositDoc;
                installment.PropertyChangedNotify = new List<string> { Installment.FieldsName.InsTotal, Installment.FieldsName.InstPrcnt };
                installment.PropertyChanged += installment_PropertyChanged;
                // Each amount is an even share rounded to cents, converted to a rounded percentage
                // and back, so amount and percentage agree; with a non-positive balance both come
                // out 0.
                installment.InsTotal = Math.Round(depositDoc / txtQtdInstallment.Text.To<int>(), 2);
                var instPercent = depositDoc > 0 ? (installment.InsTotal * 100) / depositDoc : 0;
                installment.InstPrcnt = Math.Round(instPercent, 2);
                installment.InsTotal = Math.Round((depositDoc) * (installment.InstPrcnt / 100), 2);
                // The first installment falls on DocDueDate and each later one a month after the
                // previous.
                installment.DueDate = _doc.DocDueDate.AddMonths(iterator);

                balance += installment.InsTotal;
                percentageTotal += installment.InstPrcnt;

                _doc.Installments.Add(installment);
            }

            // The last row absorbs the rounding leftovers so the amounts total the balance and the
            // percentages total 100. For a balance of 100 over 3, each row gets 33.33 and the sum
            // is 99.99, so the last row becomes 33.34 at 33.34%.
            if (_doc.Installments.Count > 0)
            {
                _doc.Installments.LastOrDefault().InsTotal = _doc.Installments.LastOrDefault().InsTotal + (depositDoc - balance);
                _doc.Installments.LastOrDefault().InstPrcnt = _doc.Installments.LastOrDefault().InstPrcnt + (100 - percentageTotal);
            }
        }

        private void installment_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Exact decimal comparison; the catch shows the thrown message and the form stays
                // open.
                if ((_doc.DocTotal - _downPmtTotal - _taxTotal - _doc.DiscSum) != _doc.Installments.Sum(c => c.InsTotal))
                    throw new Exception("Total de parcelas não bate com total do documento".i18n());

                var message = "Deseja salvar as alterações?".i18n();
                // Answering No keeps the form open with the edits intact.
                if (MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                FillInstallmentsFromDocSource();

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #endregion

        private void SetInstallmentFromPaymentTerm()
        {
            var paymentTerm = new Obberel.DI.B1.PaymentTerms.PaymentTerm(_doc.DBName);
            // Loads the term for the document's GroupNum and uses its InstNum as the installment
            // count.
            paymentTerm.GetByKey(_doc.GroupNum);
            if (paymentTerm == null)
                return;

            txtQtdInstallment.EditValue = paymentTerm.InstNum;
        }

        private void FillDoc(Document doc)
        {
            // Copies the header and clones each installment, so grid edits never reach the
            // caller's rows before OK.
            _docSource = doc;
            _doc = new Document() { Installments = new List<Installment>() };
            _doc.CopyBy(doc);

            foreach (var installment in doc.Installments)
            {
                var installmentClone = new Installment();
                installmentClone.CopyBy(installment);
                this._doc.Installments.Add(installmentClone);
            }
        }

        private void FillInstallmentsFromDocSource()
        {
            // Empties the caller's original list, then makes the caller share the working list
            // object itself.
            _docSource.Installments.Clear();
            _docSource.Installments = _doc.Installments;
            _docSource.Installmnt = _doc.Installmnt;
        }

        /// <summary>
        /// Applies localized text to the form title, the labels and both buttons.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            staticText3.SetText();
            staticText2.SetText();
            staticText1.SetText();

            cmdCancel.SetText();
            cmdOk.SetText();
        }
        
        #region Windows Form Designer generated code
        
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The count mask requires a first digit from 1 to 9, and with MaxLength 3 the count ranges
        /// from 1 to 999. Both total fields are disabled and serve only for display.
        /// </summary>
        private void InitializeComponent() {
            grdInstallment = new DataGrid();
            viewInstallment = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Button();
            cmdCancel = new Button();
            txtQtdInstallment = new EditText();
            staticText1 = new StaticText();
            txtTotal = new EditText();
            staticText2 = new StaticText();
            staticText3 = new StaticText();
            txtInstTotal = new EditText();
            ((System.ComponentModel.ISupportInitialize)grdInstallment).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewInstallment).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtQtdInstallment.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtInstTotal.Properties).BeginInit();
            SuspendLayout();
            // 
            // grdInstallment
            // 
            grdInstallment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdInstallment.DontSavePosition = false;
            grdInstallment.EmbeddedNavigator.Margin = new Padding(4, 4, 4, 4);
            grdInstallment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdInstallment.Location = new System.Drawing.Point(5, 43);
            grdInstallment.MainView = viewInstallment;
            grdInstallment.Margin = new Padding(4, 4, 4, 4);
            grdInstallment.Name = "grdInstallment";
            grdInstallment.Size = new System.Drawing.Size(630, 277);
            grdInstallment.TabIndex = 0;
            grdInstallment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewInstallment });
            // 
            // viewInstallment
            // 
            viewInstallment.DetailHeight = 467;
            viewInstallment.GridControl = grdInstallment;
            viewInstallment.Name = "viewInstallment";
            viewInstallment.OptionsDetail.EnableMasterViewMode = false;
            viewInstallment.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(5, 355);
            cmdOk.Margin = new Padding(4, 4, 4, 4);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(88, 31);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(99, 355);
            cmdCancel.Margin = new Padding(4, 4, 4, 4);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(88, 31);
            cmdCancel.TabIndex = 2;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // txtQtdInstallment
            // 
            txtQtdInstallment.DataSourceInformation = null;
            txtQtdInstallment.DataType = Obberel.UI.BoDataType.Integer;
            txtQtdInstallment.Location = new System.Drawing.Point(113, 12);
            txtQtdInstallment.Margin = new Padding(4, 4, 4, 4);
            txtQtdInstallment.Name = "txtQtdInstallment";
            txtQtdInstallment.Properties.AllowMouseWheel = false;
            txtQtdInstallment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtQtdInstallment.Properties.Appearance.Options.UseFont = true;
            txtQtdInstallment.Properties.Appearance.Options.UseTextOptions = true;
            txtQtdInstallment.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtQtdInstallment.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtQtdInstallment.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtQtdInstallment.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtQtdInstallment.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtQtdInstallment.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtQtdInstallment.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtQtdInstallment.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtQtdInstallment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtQtdInstallment.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtQtdInstallment.Properties.AutoHeight = false;
            txtQtdInstallment.Properties.DisplayFormat.FormatString = "f0";
            txtQtdInstallment.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtQtdInstallment.Properties.EditFormat.FormatString = "f0";
            txtQtdInstallment.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtQtdInstallment.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            txtQtdInstallment.Properties.Mask.EditMask = @"[1-9][0-9]*";
            txtQtdInstallment.Properties.Mask.IgnoreMaskBlank = false;
            txtQtdInstallment.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtQtdInstallment.Properties.Mask.ShowPlaceHolders = false;
            txtQtdInstallment.Properties.MaxLength = 3;
            txtQtdInstallment.Size = new System.Drawing.Size(96, 17);
            txtQtdInstallment.TabIndex = 3;
            txtQtdInstallment.EditValueChanged += txtQtdInstallment_EditValueChanged;
            // 
            // staticText1
            // 
            staticText1.Font = new System.Drawing.Font("Tahoma", 6.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText1.LinkedTo = txtQtdInstallment;
            staticText1.Location = new System.Drawing.Point(4, 12);
            staticText1.Margin = new Padding(4, 0, 4, 0);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(109, 17);
            staticText1.TabIndex = 4;
            staticText1.Text = "Nº de parcelas";
            // 
            // txtTotal
            // 
            txtTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtTotal.DataSourceInformation = null;
            txtTotal.DataType = Obberel.UI.BoDataType.Amount;
            txtTotal.Enabled = false;
            txtTotal.Location = new System.Drawing.Point(518, 355);
            txtTotal.Margin = new Padding(4, 4, 4, 4);
            txtTotal.Name = "txtTotal";
            txtTotal.Properties.AllowMouseWheel = false;
            txtTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtTotal.Properties.Appearance.Options.UseFont = true;
            txtTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtTotal.Properties.AutoHeight = false;
            txtTotal.Properties.DisplayFormat.FormatString = "n2";
            txtTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtTotal.Properties.EditFormat.FormatString = "n2";
            txtTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtTotal.Properties.Mask.EditMask = "n2";
            txtTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotal.Size = new System.Drawing.Size(117, 17);
            txtTotal.TabIndex = 5;
            // 
            // staticText2
            // 
            staticText2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            staticText2.Font = new System.Drawing.Font("Tahoma", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText2.LinkedTo = txtTotal;
            staticText2.Location = new System.Drawing.Point(332, 355);
            staticText2.Margin = new Padding(4, 0, 4, 0);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(186, 17);
            staticText2.TabIndex = 6;
            staticText2.Text = "Total do Doc.";
            // 
            // staticText3
            // 
            staticText3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            staticText3.Font = new System.Drawing.Font("Tahoma", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText3.LinkedTo = txtInstTotal;
            staticText3.Location = new System.Drawing.Point(332, 328);
            staticText3.Margin = new Padding(4, 0, 4, 0);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(186, 17);
            staticText3.TabIndex = 8;
            staticText3.Text = "Total das Parc.";
            // 
            // txtInstTotal
            // 
            txtInstTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtInstTotal.DataSourceInformation = null;
            txtInstTotal.DataType = Obberel.UI.BoDataType.Amount;
            txtInstTotal.Enabled = false;
            txtInstTotal.Location = new System.Drawing.Point(518, 328);
            txtInstTotal.Margin = new Padding(4, 4, 4, 4);
            txtInstTotal.Name = "txtInstTotal";
            txtInstTotal.Properties.AllowMouseWheel = false;
            txtInstTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtInstTotal.Properties.Appearance.Options.UseFont = true;
            txtInstTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtInstTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtInstTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtInstTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtInstTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtInstTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtInstTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtInstTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtInstTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtInstTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtInstTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtInstTotal.Properties.AutoHeight = false;
            txtInstTotal.Properties.DisplayFormat.FormatString = "n2";
            txtInstTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtInstTotal.Properties.EditFormat.FormatString = "n2";
            txtInstTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtInstTotal.Properties.Mask.EditMask = "n2";
            txtInstTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtInstTotal.Size = new System.Drawing.Size(117, 17);
            txtInstTotal.TabIndex = 7;
            // 
            // InstallmentsSettingsForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(640, 401);
            Controls.Add(staticText3);
            Controls.Add(txtInstTotal);
            Controls.Add(staticText2);
            Controls.Add(txtTotal);
            Controls.Add(staticText1);
            Controls.Add(txtQtdInstallment);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(grdInstallment);
            IconOptions.ShowIcon = false;
            Margin = new Padding(5, 5, 5, 5);
            Name = "InstallmentsSettingsForm";
            Text = "Configuração de Parcelas";
            ((System.ComponentModel.ISupportInitialize)grdInstallment).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewInstallment).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtQtdInstallment.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtInstTotal.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion

    }
}
