using ContractOne.DI.Supply.Quotations;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ContractOne.UI.Supply
{
    /// <summary>
    /// A supplier's answer to a quotation: delivery days, due and expiry dates, payment method,
    /// discount, freight, and the quantity, price and discount of each of its lines. OK writes
    /// them back to the supplier (saved with the quotation); OK mode only shows them.
    /// </summary>
    public class QuotationSupplierDataForm : Obberel.UI.Form
    {
        private readonly QuotationSupplier _supplier;
        private readonly List<QuotationSupplierLine> _lines;
        private readonly StaticText lbSupplier;
        private readonly StaticText lbDaysForDelivery;
        private readonly EditText txtDaysForDelivery;
        private readonly StaticText lbDueDate;
        private readonly DateTimePicker dtDueDate;
        private readonly StaticText lbExpirationDate;
        private readonly DateTimePicker dtExpirationDate;
        private readonly StaticText lbPaymentMethod;
        private readonly EditText txtPaymentMethod;
        private readonly StaticText lbDiscountPercent;
        private readonly EditText txtDiscountPercent;
        private readonly StaticText lbFreightValue;
        private readonly EditText txtFreightValue;
        private readonly Obberel.UI.DataGrid lineGrid;
        private readonly DevExpress.XtraGrid.Views.Grid.GridView lineView;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        public QuotationSupplierDataForm(QuotationSupplier supplier, List<QuotationSupplierLine> lines, BoFormMode mode)
        {
            lbSupplier = new StaticText { Text = supplier.SupplierId + " - " + supplier.SupplierName, Location = new Point(12, 10), Size = new Size(500, 17), Name = "lbSupplier" };
            lbDaysForDelivery = new StaticText { Text = "Prazo de entrega (dias)", Location = new Point(12, 35), Size = new Size(130, 17), Name = "lbDaysForDelivery" };
            txtDaysForDelivery = new EditText { Location = new Point(145, 33), Size = new Size(80, 20), Name = "txtDaysForDelivery" };
            lbDueDate = new StaticText { Text = "Vencimento", Location = new Point(250, 35), Size = new Size(100, 17), Name = "lbDueDate" };
            dtDueDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(355, 33), Size = new Size(120, 20), Name = "dtDueDate" };
            lbPaymentMethod = new StaticText { Text = "Forma de pagamento", Location = new Point(12, 60), Size = new Size(130, 17), Name = "lbPaymentMethod" };
            txtPaymentMethod = new EditText { Location = new Point(145, 58), Size = new Size(80, 20), Name = "txtPaymentMethod" };
            lbExpirationDate = new StaticText { Text = "Validade", Location = new Point(250, 60), Size = new Size(100, 17), Name = "lbExpirationDate" };
            dtExpirationDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(355, 58), Size = new Size(120, 20), Name = "dtExpirationDate" };
            lbDiscountPercent = new StaticText { Text = "Desconto (%)", Location = new Point(12, 85), Size = new Size(130, 17), Name = "lbDiscountPercent" };
            txtDiscountPercent = new EditText { Location = new Point(145, 83), Size = new Size(80, 20), Name = "txtDiscountPercent" };
            lbFreightValue = new StaticText { Text = "Frete", Location = new Point(250, 85), Size = new Size(100, 17), Name = "lbFreightValue" };
            txtFreightValue = new EditText { Location = new Point(355, 83), Size = new Size(120, 20), Name = "txtFreightValue" };
            lineGrid = new Obberel.UI.DataGrid { Location = new Point(12, 115), Size = new Size(660, 230), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Name = "lineGrid" };
            lineView = new DevExpress.XtraGrid.Views.Grid.GridView { GridControl = lineGrid };
            lineGrid.MainView = lineView;
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 355), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 355), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(684, 388);
            Controls.AddRange(new Control[] { lbSupplier, lbDaysForDelivery, txtDaysForDelivery, lbDueDate, dtDueDate, lbPaymentMethod, txtPaymentMethod, lbExpirationDate, dtExpirationDate, lbDiscountPercent, txtDiscountPercent, lbFreightValue, txtFreightValue, lineGrid, cmdOk, cmdCancel });
            Name = "QuotationSupplierDataForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Dados do fornecedor";
            ResumeLayout(false);

            _supplier = supplier;
            _lines = lines;
            txtDaysForDelivery.Text = supplier.DaysForDelivery.ToString();
            if (supplier.DueDate != DateTime.MinValue) dtDueDate.Value = supplier.DueDate;
            if (supplier.ExpirationDate != DateTime.MinValue) dtExpirationDate.Value = supplier.ExpirationDate;
            txtPaymentMethod.Text = supplier.PaymentMethod;
            txtDiscountPercent.Text = supplier.DiscountPercent.ToString(CultureInfo.CurrentCulture);
            txtFreightValue.Text = supplier.FreightValue.ToString(CultureInfo.CurrentCulture);
            lineGrid.DataSource = lines;
            lineView.PopulateColumns();
            lineView.SetVisbleOnly(new List<string> { QuotationSupplierLine.FieldsName.ItemCode, QuotationSupplierLine.FieldsName.ItemName, QuotationSupplierLine.FieldsName.Quantity, QuotationSupplierLine.FieldsName.PriceUnit, QuotationSupplierLine.FieldsName.DiscountPercent, QuotationSupplierLine.FieldsName.PriceUnitAfterDisc, QuotationSupplierLine.FieldsName.LineTotal });
            var editable = mode != BoFormMode.fm_OK_MODE;
            lineView.OptionsBehavior.Editable = editable;
            if (editable)
                lineView.SetEditable(new List<string> { QuotationSupplierLine.FieldsName.Quantity, QuotationSupplierLine.FieldsName.PriceUnit, QuotationSupplierLine.FieldsName.DiscountPercent });
            txtDaysForDelivery.Enabled = dtDueDate.Enabled = dtExpirationDate.Enabled = txtPaymentMethod.Enabled = txtDiscountPercent.Enabled = txtFreightValue.Enabled = editable;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (lineView.OptionsBehavior.Editable)
                {
                    lineView.CloseEditor();
                    _supplier.DaysForDelivery = string.IsNullOrWhiteSpace(txtDaysForDelivery.Text) ? 0 : Convert.ToInt32(txtDaysForDelivery.Text);
                    _supplier.DueDate = dtDueDate.Value.Date;
                    _supplier.ExpirationDate = dtExpirationDate.Value.Date;
                    _supplier.PaymentMethod = txtPaymentMethod.Text;
                    _supplier.DiscountPercent = string.IsNullOrWhiteSpace(txtDiscountPercent.Text) ? 0 : decimal.Parse(txtDiscountPercent.Text, CultureInfo.CurrentCulture);
                    _supplier.FreightValue = string.IsNullOrWhiteSpace(txtFreightValue.Text) ? 0 : decimal.Parse(txtFreightValue.Text, CultureInfo.CurrentCulture);
                    _supplier.SetModifyState();
                    foreach (var line in _lines) line.SetModifyState();
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
    }
}
