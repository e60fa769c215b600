/*
 * Shows a purchase request and, when both the form mode and the request allow it, lets the user
 * edit its header fields and lines. The constructor fills the controls and binds the request's own
 * line list to the grid, then derives one editable flag that the header controls also follow. On
 * OK in an editable state, cmdOk_Click copies the header back, validates and saves the request
 * itself before closing. Any failure is shown, and the form stays open.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Supply;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.Supply
{
    /// <summary>
    /// A purchase request: its need date, urgency, project, comments and lines. In add or edit
    /// mode OK saves it; in OK mode it is only shown.
    /// </summary>
    public class RequestForm : Obberel.UI.Form
    {
        /// <summary>
        /// The request instance passed in. It is edited in place and saved from cmdOk_Click.
        /// </summary>
        private readonly RequestPurchase _request;
        private readonly BoFormMode _formMode;
        private readonly StaticText lbDateNeed;
        private readonly DateTimePicker dtDateNeed;
        private readonly StaticText lbPrjCode;
        private readonly EditText txtPrjCode;
        private readonly System.Windows.Forms.CheckBox chkUrgent;
        private readonly StaticText lbComments;
        private readonly EditMemo txtComments;
        private readonly Obberel.UI.DataGrid lineGrid;
        private readonly DevExpress.XtraGrid.Views.Grid.GridView lineView;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        public RequestForm(RequestPurchase request, BoFormMode formMode)
        {
            lbDateNeed = new StaticText { Text = "Data de Necessidade", Location = new Point(12, 15), Size = new Size(120, 17), Name = "lbDateNeed" };
            dtDateNeed = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(135, 13), Size = new Size(120, 20), Name = "dtDateNeed" };
            chkUrgent = new System.Windows.Forms.CheckBox { Text = "Urgente", Location = new Point(270, 13), Size = new Size(100, 20), Name = "chkUrgent" };
            lbPrjCode = new StaticText { Text = "Projeto", Location = new Point(12, 40), Size = new Size(120, 17), Name = "lbPrjCode" };
            txtPrjCode = new EditText { Location = new Point(135, 38), Size = new Size(120, 20), Name = "txtPrjCode" };
            lbComments = new StaticText { Text = "Observações", Location = new Point(12, 65), Size = new Size(120, 17), Name = "lbComments" };
            txtComments = new EditMemo { Location = new Point(135, 65), Size = new Size(440, 50), Name = "txtComments" };
            lineGrid = new Obberel.UI.DataGrid { Location = new Point(12, 125), Size = new Size(660, 250), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Name = "lineGrid" };
            lineView = new DevExpress.XtraGrid.Views.Grid.GridView { GridControl = lineGrid };
            lineGrid.MainView = lineView;
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 385), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 385), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(684, 418);
            Controls.AddRange(new Control[] { lbDateNeed, dtDateNeed, chkUrgent, lbPrjCode, txtPrjCode, lbComments, txtComments, lineGrid, cmdOk, cmdCancel });
            Name = "RequestForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Requisição";
            ResumeLayout(false);

            _request = request;
            _formMode = formMode;
            // An unset need date (DateTime.MinValue) is not assigned, because that value is below
            // the picker's minimum and would throw. The picker keeps its default instead.
            if (request.DateNeed != DateTime.MinValue) dtDateNeed.Value = request.DateNeed;
            chkUrgent.Checked = request.Urgent;
            txtPrjCode.Text = request.PrjCode;
            txtComments.Text = request.Comments;
            // The grid is bound to the request's own line list, so cell edits change those line
            // objects directly.
            lineGrid.DataSource = request.Lines;
            // Columns are set up from the line type through the database instance.
            lineView.FormatGrid<RequestPurchaseLine>(DBContractOne.Instance);
            // Two conditions must both hold: the mode must not be fm_OK_MODE, and the request must
            // report itself as editable. Failing either one leaves the whole form read-only.
            lineView.OptionsBehavior.Editable = formMode != BoFormMode.fm_OK_MODE && request.IsEditbale();
            // The header controls follow the grid's flag, so the grid and the header are always
            // both editable or both read-only.
            dtDateNeed.Enabled = chkUrgent.Enabled = txtPrjCode.Enabled = txtComments.Enabled = lineView.OptionsBehavior.Editable;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid's editable flag is reused as the saving condition. In read-only state,
                // OK just closes.
                if (lineView.OptionsBehavior.Editable)
                {
                    // Only the date part is stored, so the picker's time of day is dropped.
                    _request.DateNeed = dtDateNeed.Value.Date;
                    _request.Urgent = chkUrgent.Checked;
                    _request.PrjCode = txtPrjCode.Text;
                    _request.Comments = txtComments.Text;
                    // Validate runs before Save. If it throws, nothing is saved, the message is
                    // shown and the form stays open.
                    _request.Validate();
                    _request.Save();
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
