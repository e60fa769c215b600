using Obberel.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    /// <summary>
    /// The date the documents of an undone distribution are cancelled on: their own date or today.
    /// OK is taken only once one of them is chosen.
    /// </summary>
    public class DistributionCancelationReasonDateForm : Obberel.UI.Form
    {
        private readonly System.Windows.Forms.GroupBox gbDate;
        private readonly OptionBtn optDocDate;
        private readonly OptionBtn optCurrentDate;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        /// <summary>True when the documents are cancelled on their own date, false on today's.</summary>
        public bool CancelationOnDocDate => optDocDate.Checked;

        public DistributionCancelationReasonDateForm()
        {
            optDocDate = new OptionBtn { Text = "Data do documento", Location = new Point(12, 22), Size = new Size(250, 20), Name = "optDocDate" };
            optCurrentDate = new OptionBtn { Text = "Data atual", Location = new Point(12, 46), Size = new Size(250, 20), Name = "optCurrentDate" };
            gbDate = new System.Windows.Forms.GroupBox { Text = "Data do cancelamento dos documentos", Location = new Point(12, 12), Size = new Size(300, 76), Name = "gbDate" };
            gbDate.Controls.AddRange(new Control[] { optDocDate, optCurrentDate });
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 100), Size = new Size(75, 23), Name = "cmdOk", Enabled = false };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 100), Size = new Size(75, 23), Name = "cmdCancel" };
            optDocDate.CheckedChanged += (s, e) => cmdOk.Enabled = optDocDate.Checked || optCurrentDate.Checked;
            optCurrentDate.CheckedChanged += (s, e) => cmdOk.Enabled = optDocDate.Checked || optCurrentDate.Checked;
            cmdOk.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(324, 133);
            Controls.AddRange(new Control[] { gbDate, cmdOk, cmdCancel });
            Name = "DistributionCancelationReasonDateForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Desfazer distribuição";
            ResumeLayout(false);
        }
    }
}
