using System.Collections;

namespace ContractOne.UI.XtraReports.Measurements
{
    /// <summary>Measurement report: the measurement's lines and, below, its taxes.</summary>
    public class MeasurementXtraReport : ListXtraReport
    {
        public MeasurementXtraReport(IEnumerable measurements, MeasurementXtraReportSub taxReport)
            : base("Relatório de Medição", measurements, taxReport) { }
    }

    /// <summary>The taxes of the measurement report.</summary>
    public class MeasurementXtraReportSub : ListXtraReport
    {
        public MeasurementXtraReportSub(IEnumerable taxes) : base("Impostos", taxes) { }
    }

    /// <summary>Measurement by period: the period's rows and the summary built for them.</summary>
    public class MeasurementPeriodXtraReport : ListXtraReport
    {
        public MeasurementPeriodXtraReport(IEnumerable reports, MeasurementPeriodXtraReportSubReport subReport)
            : base("Relatório de Medição por Período", reports, subReport) { }
    }

    /// <summary>The header of the period report with its summary lines, discounts and taxes.</summary>
    public class MeasurementPeriodXtraReportSubReport : ListXtraReport
    {
        public MeasurementPeriodXtraReportSubReport(object head, MeasurementPeriodXtraReportSummaryLine lines,
            MeasurementPeriodXtraReportDiscount discounts, MeasurementPeriodXtraReportTax taxes)
            : base("Resumo", new[] { head }, lines, discounts, taxes) { }
    }

    public class MeasurementPeriodXtraReportSummaryLine : ListXtraReport
    {
        public MeasurementPeriodXtraReportSummaryLine(IEnumerable lines) : base("Linhas", lines) { }
    }

    public class MeasurementPeriodXtraReportDiscount : ListXtraReport
    {
        public MeasurementPeriodXtraReportDiscount(IEnumerable discounts) : base("Descontos", discounts) { }
    }

    public class MeasurementPeriodXtraReportTax : ListXtraReport
    {
        public MeasurementPeriodXtraReportTax(IEnumerable taxes) : base("Impostos", taxes) { }
    }
}
