using DevExpress.XtraReports.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.UI.XtraReports
{
    /// <summary>
    /// The add-on's reports: a title over the rows they are given, followed by the subreports
    /// they hold (taxes, discounts, summaries).
    /// </summary>
    public class ListXtraReport : XtraReport
    {
        private readonly List<XtraReport> _subReports;

        public ListXtraReport(string title, IEnumerable rows, params XtraReport[] subReports)
        {
            DisplayName = title;
            Name = GetType().Name;
            DataSource = rows;
            _subReports = subReports.Where(c => c != null).ToList();
        }

        public override List<string> RenderLines()
        {
            var lines = base.RenderLines();
            foreach (var subReport in _subReports)
            {
                lines.Add(string.Empty);
                lines.AddRange(subReport.RenderLines());
            }
            return lines;
        }
    }
}
