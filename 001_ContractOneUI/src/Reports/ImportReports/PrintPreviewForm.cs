using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;

namespace ContractOne.UI.Reports.ImportReports
{
    /// <summary>Shows a report of the report engine in its viewer.</summary>
    public class PrintPreviewForm : Obberel.UI.Form
    {
        private readonly CrystalReportViewer reportViewer;

        public PrintPreviewForm(ReportDocument report)
        {
            reportViewer = new CrystalReportViewer { Dock = DockStyle.Fill, Name = "reportViewer" };
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(900, 600);
            Controls.Add(reportViewer);
            Name = "PrintPreviewForm";
            Text = "Relatório";
            ResumeLayout(false);

            reportViewer.ReportSource = report;
            reportViewer.RefreshReport();
        }
    }
}
