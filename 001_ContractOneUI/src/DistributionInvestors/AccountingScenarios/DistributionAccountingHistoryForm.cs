using Obberel.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.DistributionInvestors.AccountingScenarios
{
    /// <summary>
    /// Edits the JSON template of an accounting scenario line's history text. Template holds the
    /// text when it is confirmed with OK.
    /// </summary>
    public class DistributionAccountingHistoryForm : Obberel.UI.Form
    {
        private readonly EditMemo txtTemplate;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        public DistributionAccountingHistoryForm(string template)
        {
            txtTemplate = new EditMemo { Location = new Point(6, 6), Size = new Size(560, 250), Name = "txtTemplate", Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Text = template };
            cmdOk = new Obberel.UI.Button { Text = "OK", Name = "cmdOk", Location = new Point(6, 263), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Name = "cmdCancel", Location = new Point(87, 263), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(572, 294);
            Controls.Add(txtTemplate);
            Controls.Add(cmdOk);
            Controls.Add(cmdCancel);
            Name = "DistributionAccountingHistoryForm";
            Text = "Histórico";
            ResumeLayout(false);

            Template = template;
        }

        public string Template { get; private set; }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Template = txtTemplate.Text ?? string.Empty;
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
