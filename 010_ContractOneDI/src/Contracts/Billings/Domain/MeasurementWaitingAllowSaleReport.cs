/*
 * Wraps a Measurement, copied in through CopyBy, so its totals can be read through IDocumentTotal
 * and IDocumentTotalToAllow; Create is overridden to do nothing.
 */
namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class MeasurementWaitingAllowSaleReport : ContractOne.DI.Measurements.Measurement, ContractOne.DI.Contracts.Billings.Interfaces.IDocumentTotal, ContractOne.DI.Contracts.Billings.Interfaces.IDocumentTotalToAllow
    {
        public override void Create()
        {
        }

        public MeasurementWaitingAllowSaleReport()
        {
        }

        public MeasurementWaitingAllowSaleReport(ContractOne.DI.Measurements.Measurement measurement)
        {
            this.CopyBy(measurement);
        }

        public decimal GetDocumentTotal()
            => this.DocTotal;

        /// <summary>
        /// The amount to allow is the total net of discount: DocTotal 500 with DiscTotal 50 gives
        /// 450.
        /// </summary>
        public decimal GetDocTotalToAllow()
            => this.DocTotal - this.DiscTotal;
    }
}
