using System.Drawing;
using System.Windows.Forms;
using ContractOne.Common.Localizations;

namespace Obberel.UI
{
    /// <summary>The "please wait" window shown (through the splash screen manager) during long work.</summary>
    public class ScreenWaitForm : DevExpress.XtraWaitForm.WaitForm
    {
        public ScreenWaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(260, 70);
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Aguarde...".i18n() });
        }
    }
}
