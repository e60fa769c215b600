// Stand-in for Crystal Reports' WinForms viewer (CrystalDecisions.Windows.Forms.CrystalReportViewer): a plain read-only text box showing the ReportDocument's plain rendering.
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        readonly TextBox _text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f) };
        object _reportSource;

        public CrystalReportViewer() => Controls.Add(_text);

        public object ReportSource
        {
            get => _reportSource;
            set { _reportSource = value; RefreshReport(); }
        }

        public void RefreshReport() => _text.Text = (_reportSource as ReportDocument)?.Render() ?? string.Empty;
    }
}
