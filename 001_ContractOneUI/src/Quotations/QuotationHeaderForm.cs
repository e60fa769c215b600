/*
 * Builds in code a small dialog that edits the closing date, comments and item grouping flag of
 * the Quotation passed in. The constructor copies the quotation's values into the controls, and OK
 * writes them back onto the same object. The object is stored only when its Id is 0, so an
 * existing quotation is changed in memory but not saved by this dialog. Cancel closes with
 * DialogResult.Cancel and leaves the quotation as it was.
 */
using ContractOne.DI.Supply.Quotations;
using Obberel.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.Quotations
{
    /// <summary>
    /// The header of a new quotation: its closing date, comments and whether its items are kept
    /// apart. OK stores a new one and hands it on to the quotation screen.
    /// </summary>
    public class QuotationHeaderForm : Obberel.UI.Form
    {
        /// <summary>
        /// Held by reference, so the values written on OK land on the caller's own Quotation
        /// object.
        /// </summary>
        private readonly Quotation _quotation;
        private readonly StaticText lbDateLimit;
        private readonly DateTimePicker dtDateLimit;
        private readonly StaticText lbComments;
        private readonly EditMemo txtComments;
        private readonly System.Windows.Forms.CheckBox chkNotGroupItem;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        public QuotationHeaderForm(Quotation quotation)
        {
            lbDateLimit = new StaticText { Text = "Data limite", Location = new Point(12, 15), Size = new Size(90, 17), Name = "lbDateLimit" };
            dtDateLimit = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(105, 13), Size = new Size(120, 20), Name = "dtDateLimit" };
            lbComments = new StaticText { Text = "Obs.", Location = new Point(12, 40), Size = new Size(90, 17), Name = "lbComments" };
            txtComments = new EditMemo { Location = new Point(105, 40), Size = new Size(360, 60), Name = "txtComments" };
            chkNotGroupItem = new System.Windows.Forms.CheckBox { Text = "Não utilizar o agrupamento por item", Location = new Point(105, 106), Size = new Size(300, 20), Name = "chkNotGroupItem" };
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 135), Size = new Size(75, 23), Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 135), Size = new Size(75, 23), Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            // Cancel closes without writing anything to _quotation, so edits made in the controls
            // are dropped.
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            // Layout is suspended while the controls are added, and ResumeLayout(false) skips an
            // immediate extra layout pass.
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(480, 168);
            Controls.AddRange(new Control[] { lbDateLimit, dtDateLimit, lbComments, txtComments, chkNotGroupItem, cmdOk, cmdCancel });
            Name = "QuotationHeaderForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Cotação";
            ResumeLayout(false);

            _quotation = quotation;
            // DateTime.MinValue is taken as "no date yet"; the picker then keeps its default of
            // the current date, so pressing OK without changing it stores today.
            if (quotation.DateLimit != DateTime.MinValue) dtDateLimit.Value = quotation.DateLimit;
            txtComments.Text = quotation.Comments;
            chkNotGroupItem.Checked = quotation.NotGroupItem;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Date drops the time of day, so a picker value of some day at 15:30 is stored as
            // midnight of that day.
            _quotation.DateLimit = dtDateLimit.Value.Date;
            _quotation.Comments = txtComments.Text;
            _quotation.NotGroupItem = chkNotGroupItem.Checked;
            // the quotation is stored here: its lines and suppliers are stored as they are added, under its Id
            if (_quotation.Id == 0) _quotation.Add();
            // OK is set only after the fields are written and any Add has run, so the caller can
            // trust that the header was accepted.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
