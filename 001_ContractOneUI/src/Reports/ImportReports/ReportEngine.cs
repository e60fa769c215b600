using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ContractOne.UI.Reports.ImportReports
{
    /// <summary>
    /// Opens a report file kept in the database (its bytes) in the report engine and passes the
    /// parameters on to it.
    /// </summary>
    public class ReportEngine
    {
        /// <param name="content">the report file's bytes.</param>
        /// <param name="parameters">report parameter values by name.</param>
        /// <param name="exportToPdf">also write the report as PDF into the temporary folder.</param>
        /// <param name="openExported">open the PDF written (with exportToPdf).</param>
        public ReportDocument GenerateReport(byte[] content, SortedDictionary<string, object> parameters, bool exportToPdf, bool openExported)
        {
            var fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".rpt");
            File.WriteAllBytes(fileName, content ?? new byte[0]);

            var report = new ReportDocument();
            report.Load(fileName);
            foreach (var parameter in parameters ?? new SortedDictionary<string, object>())
                report.SetParameterValue(parameter.Key, parameter.Value);

            if (exportToPdf)
            {
                var pdfFileName = Path.ChangeExtension(fileName, ".pdf");
                report.ExportToDisk(ExportFormatType.PortableDocFormat, pdfFileName);
                if (openExported) Process.Start(pdfFileName);
            }

            return report;
        }
    }
}
