/*
 * Shows one quotation supplier's delivery, payment and freight terms and its line prices, and lets
 * the user change them. The constructor builds the controls, copies the supplier's values into
 * them, binds the given line list to the grid and enables or disables every input from the form
 * mode. FormatFreightAndTerms fills the freight-type combo and attaches pick lists for payment
 * terms and carriers. On OK in an editable mode, cmdOk_Click reads the controls back into the same
 * supplier object and marks it and each line as modified. No save is called here, so writing the
 * objects out is left to whoever opened the form.
 */
using ContractOne.DI.Supply.Quotations;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.PaymentTerms;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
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
        /// <summary>
        /// The supplier instance passed in. OK writes the edited header values straight into it.
        /// </summary>
        private readonly QuotationSupplier _supplier;
        /// <summary>
        /// The same list object that is bound to the grid. Cell edits therefore land in these line
        /// objects directly, and OK walks this list to mark each one as modified.
        /// </summary>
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
        private readonly StaticText lbIncoterms;
        private readonly Obberel.UI.ComboBox cboIncoterms;
        private readonly StaticText lbConditionPayment;
        private readonly EditText txtConditionPayment;
        private readonly EditText txtConditionPaymentName;
        private readonly StaticText lbCarrier;
        private readonly EditText txtCarrier;
        private readonly EditText txtCarrierName;
        private readonly Obberel.UI.DataGrid lineGrid;
        private readonly DevExpress.XtraGrid.Views.Grid.GridView lineView;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        /// <summary>
        /// The mode decides editability: only fm_OK_MODE makes the form read-only, and any other
        /// mode lets the header fields and three grid columns be edited.
        /// </summary>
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
            lbIncoterms = new StaticText { Text = "Tipo frete", Location = new Point(490, 85), Size = new Size(70, 17), Name = "lbIncoterms" };
            cboIncoterms = new Obberel.UI.ComboBox { Location = new Point(565, 83), Size = new Size(107, 20), Name = "cboIncoterms" };
            lbConditionPayment = new StaticText { Text = "Cond. pagamento", Location = new Point(12, 110), Size = new Size(130, 17), Name = "lbConditionPayment" };
            txtConditionPayment = new EditText { Location = new Point(145, 108), Size = new Size(80, 20), Name = "txtConditionPayment" };
            txtConditionPaymentName = new EditText { Location = new Point(228, 108), Size = new Size(247, 20), Name = "txtConditionPaymentName" };
            lbCarrier = new StaticText { Text = "Transportadora", Location = new Point(12, 135), Size = new Size(130, 17), Name = "lbCarrier" };
            txtCarrier = new EditText { Location = new Point(145, 133), Size = new Size(80, 20), Name = "txtCarrier" };
            txtCarrierName = new EditText { Location = new Point(228, 133), Size = new Size(247, 20), Name = "txtCarrierName" };
            lineGrid = new Obberel.UI.DataGrid { Location = new Point(12, 165), Size = new Size(660, 180), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Name = "lineGrid" };
            lineView = new DevExpress.XtraGrid.Views.Grid.GridView { GridControl = lineGrid };
            lineGrid.MainView = lineView;
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 355), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 355), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            // The controls are added between SuspendLayout and ResumeLayout, so the form lays them
            // out once instead of once per control.
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(684, 388);
            Controls.AddRange(new Control[] { lbSupplier, lbDaysForDelivery, txtDaysForDelivery, lbDueDate, dtDueDate, lbPaymentMethod, txtPaymentMethod, lbExpirationDate, dtExpirationDate, lbDiscountPercent, txtDiscountPercent, lbFreightValue, txtFreightValue, lbIncoterms, cboIncoterms, lbConditionPayment, txtConditionPayment, txtConditionPaymentName, lbCarrier, txtCarrier, txtCarrierName, lineGrid, cmdOk, cmdCancel });
            Name = "QuotationSupplierDataForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Dados do fornecedor";
            ResumeLayout(false);

            // The data is loaded only after the controls exist, because every step below writes
            // into them.
            _supplier = supplier;
            _lines = lines;
            txtDaysForDelivery.Text = supplier.DaysForDelivery.ToString();
            // DateTime.MinValue marks a date that has not been set. Assigning it would throw,
            // because it is below the picker's minimum date, so the picker keeps its own default
            // instead.
            if (supplier.DueDate != DateTime.MinValue) dtDueDate.Value = supplier.DueDate;
            if (supplier.ExpirationDate != DateTime.MinValue) dtExpirationDate.Value = supplier.ExpirationDate;
            txtPaymentMethod.Text = supplier.PaymentMethod;
            // The current culture is used here and again in cmdOk_Click, so the text parses back
            // to the same number. For example, 12.5 shows as "12,5" under a comma-decimal culture
            // and is read back as 12.5.
            txtDiscountPercent.Text = supplier.DiscountPercent.ToString(CultureInfo.CurrentCulture);
            txtFreightValue.Text = supplier.FreightValue.ToString(CultureInfo.CurrentCulture);
            // This needs _supplier, which is assigned a few lines above, so it has to stay after
            // that assignment.
            FormatFreightAndTerms();
            lineGrid.DataSource = lines;
            // PopulateColumns creates a column for every property of the line type, and
            // SetVisbleOnly then leaves seven of them visible.
            lineView.PopulateColumns();
            lineView.SetVisbleOnly(new List<string> { QuotationSupplierLine.FieldsName.ItemCode, QuotationSupplierLine.FieldsName.ItemName, QuotationSupplierLine.FieldsName.Quantity, QuotationSupplierLine.FieldsName.PriceUnit, QuotationSupplierLine.FieldsName.DiscountPercent, QuotationSupplierLine.FieldsName.PriceUnitAfterDisc, QuotationSupplierLine.FieldsName.LineTotal });
            // Only fm_OK_MODE is read-only. Every other mode value, including any unknown one,
            // gives an editable form.
            var editable = mode != BoFormMode.fm_OK_MODE;
            lineView.OptionsBehavior.Editable = editable;
            // Only quantity, unit price and discount percent are passed as editable. Price after
            // discount and line total are shown but not offered for editing.
            if (editable)
                lineView.SetEditable(new List<string> { QuotationSupplierLine.FieldsName.Quantity, QuotationSupplierLine.FieldsName.PriceUnit, QuotationSupplierLine.FieldsName.DiscountPercent });
            // Each chained assignment takes the value of the one to its right, so every header
            // control gets the same editable flag.
            txtDaysForDelivery.Enabled = dtDueDate.Enabled = dtExpirationDate.Enabled = txtPaymentMethod.Enabled = txtDiscountPercent.Enabled = txtFreightValue.Enabled = editable;
            cboIncoterms.Enabled = txtConditionPayment.Enabled = txtConditionPaymentName.Enabled = txtCarrier.Enabled = txtCarrierName.Enabled = editable;
        }

        /// <summary>The supplier's freight type (its list), payment terms and carrier (a vendor).</summary>
        private void FormatFreightAndTerms()
        {
            // One company connection is fetched and shared by the payment-term lookup and the
            // carrier lookup.
            var companyDb = Program.GetCompanyDb();
            // The combo is filled from the freight-type table, and the supplier's current value is
            // passed in as IncotermsEnum.
            cboIncoterms.FillValuesBy<TypeFreight, TypeFreightEnum>(new DBContractOne(), _supplier.IncotermsEnum);
            // The helper ties the code box and the name box to a pick list of payment terms, keyed
            // by GroupNum and showing PymntGroup.
            new ChooseFromListHelper(txtConditionPayment, txtConditionPaymentName, new TableQuery(new PaymentTerm(companyDb), false), PaymentTerm.FieldsName.GroupNum, PaymentTerm.FieldsName.PymntGroup, "Condições de pagamento");
            // Carriers are taken from the business partners of supplier card type.
            var carriers = new DI.Sbo.BusinessPartnerService().GetBusinessPartner(eCardType.cSupplier, companyDb);
            new ChooseFromListHelper(txtCarrier, txtCarrierName, carriers, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, "Transportadoras");
            // A stored value of 0 means no condition is set, so the box stays empty rather than
            // showing "0".
            if (_supplier.ConditionPayment != 0) txtConditionPayment.Text = _supplier.ConditionPayment.ToString();
            // The carrier name is copied from the supplier as stored and is not looked up again
            // from the code.
            txtCarrier.Text = _supplier.Carrier;
            txtCarrierName.Text = _supplier.CarrierName;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid's editable flag stands for the mode. In read-only mode nothing is read
                // back, and OK just closes.
                if (lineView.OptionsBehavior.Editable)
                {
                    // This commits the cell that is still being edited into its line object.
                    // Without it, the last value typed before clicking OK could be lost.
                    lineView.CloseEditor();
                    // A blank box saves 0. Non-numeric text throws, the catch block shows the
                    // message, and the form stays open.
                    _supplier.DaysForDelivery = string.IsNullOrWhiteSpace(txtDaysForDelivery.Text) ? 0 : Convert.ToInt32(txtDaysForDelivery.Text);
                    // Only the date part is kept, so the time of day from the picker is dropped.
                    _supplier.DueDate = dtDueDate.Value.Date;
                    _supplier.ExpirationDate = dtExpirationDate.Value.Date;
                    _supplier.PaymentMethod = txtPaymentMethod.Text;
                    // A blank box becomes 0. Otherwise the text is parsed with the same culture
                    // used to display it.
                    _supplier.DiscountPercent = string.IsNullOrWhiteSpace(txtDiscountPercent.Text) ? 0 : decimal.Parse(txtDiscountPercent.Text, CultureInfo.CurrentCulture);
                    _supplier.FreightValue = string.IsNullOrWhiteSpace(txtFreightValue.Text) ? 0 : decimal.Parse(txtFreightValue.Text, CultureInfo.CurrentCulture);
                    // With nothing selected, the supplier keeps its previous freight type.
                    if (cboIncoterms.Selected != null) _supplier.Incoterms = cboIncoterms.Selected.Value.To<int>();
                    _supplier.ConditionPayment = txtConditionPayment.Text.To<short>();
                    _supplier.Carrier = txtCarrier.Text;
                    _supplier.CarrierName = txtCarrierName.Text;
                    // The supplier and every line are marked modified, even when no value changed,
                    // so the caller's save treats them all as updates.
                    _supplier.SetModifyState();
                    foreach (var line in _lines) line.SetModifyState();
                }
                // OK is returned in read-only mode as well, so this result alone does not mean
                // anything was changed.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure, DialogResult is not set and the form stays open.
                ShowMessageError(ex);
            }
        }
    }
}
