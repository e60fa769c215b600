using ContractOne.DI.Contracts.FinancialIndexes;
using Obberel.UI;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts.FinancialIndex
{
    /// <summary>
    /// One quotation of a financial index: its date and value, the value kept with the index's
    /// decimal places. The caller adds or keeps the quotation when this returns OK.
    /// </summary>
    public class FinancialIndexQuotationForm : Obberel.UI.Form
    {
        private readonly int _decimalPlaces;
        private readonly StaticText lbDate;
        private readonly DateTimePicker dtQuotation;
        private readonly StaticText lbAmount;
        private readonly EditText txtAmount;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        public FinancialIndexQuotationForm(int decimalPlaces, FinancialIndexQuotation quotation, BoFormMode mode)
        {
            _decimalPlaces = decimalPlaces;
            FinancialIndexQuotation = quotation;

            lbDate = new StaticText { Text = "Data", Location = new Point(12, 15), Size = new Size(80, 17), Name = "lbDate" };
            dtQuotation = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(95, 13), Size = new Size(120, 20), Name = "dtQuotation" };
            lbAmount = new StaticText { Text = "Valor", Location = new Point(12, 40), Size = new Size(80, 17), Name = "lbAmount" };
            txtAmount = new EditText { Location = new Point(95, 40), Size = new Size(120, 17), Name = "txtAmount" };
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 72), Size = new Size(75, 23), Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 72), Size = new Size(75, 23), Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(240, 105);
            Controls.AddRange(new Control[] { lbDate, dtQuotation, lbAmount, txtAmount, cmdOk, cmdCancel });
            Name = "FinancialIndexQuotationForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Cotação";
            ResumeLayout(false);

            FormMode = mode;
            if (quotation.DateQotation != DateTime.MinValue) dtQuotation.Value = quotation.DateQotation;
            txtAmount.Text = quotation.AmountIndex.ToString("N" + decimalPlaces, CultureInfo.CurrentCulture);
        }

        public FinancialIndexQuotation FinancialIndexQuotation { get; }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!decimal.TryParse(txtAmount.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var amount))
                    throw new Exception("Valor inválido.");
                FinancialIndexQuotation.DateQotation = dtQuotation.Value.Date;
                FinancialIndexQuotation.AmountIndex = Math.Round(amount, _decimalPlaces);
                FinancialIndexQuotation.DecimalPlacesIndex = _decimalPlaces;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
    }
}
