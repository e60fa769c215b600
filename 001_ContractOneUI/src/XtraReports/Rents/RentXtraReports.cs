/*
 * Three rent reports, each a ListXtraReport that puts its fixed title over the rows it is handed.
 */
using System.Collections;

namespace ContractOne.UI.XtraReports.Rents
{
    public class MonthlyRentRatioXtraReport : ListXtraReport
    {
        /// <summary>
        /// No subreports are passed, so the base's RenderLines adds nothing after this report's own
        /// lines.
        /// </summary>
        public MonthlyRentRatioXtraReport(IEnumerable rows) : base("Relação Mensal de Aluguéis", rows) { }
    }

    public class ExpectedRentPaymentXtraReport : ListXtraReport
    {
        public ExpectedRentPaymentXtraReport(IEnumerable rows) : base("Pagamentos Previstos de Aluguel", rows) { }
    }

    public class ProvisionedRentPaymentXtraReport : ListXtraReport
    {
        public ProvisionedRentPaymentXtraReport(IEnumerable rows) : base("Pagamentos Provisionados de Aluguel", rows) { }
    }
}
