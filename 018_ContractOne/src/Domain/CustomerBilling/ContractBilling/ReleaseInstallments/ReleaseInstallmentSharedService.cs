/*
 * Groups the persistence steps used when installments are released against a measurement.
 * Installments are linked to a measurement, closed and updated one by one. A measurement
 * apportionment is added first and then its lines, which are stamped with the header's Id. Billing
 * wraps the apportionment's Id and ContractId into a single document entry and hands it to a
 * billing installment implementation.
 */
using System.Collections.Generic;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments
{
    public interface IReleaseInstallmentSharedService
    {
        void UpdateInstallments(List<Installment> installments, int measurementId);
        void AddMeasurementApportionment(MeasurementApportionment msrApportionment);
        void Bill(IBillingInstallmentBase billingInstallmentBase, MeasurementApportionment msrApp);
    }
    public class ReleaseInstallmentSharedService : IReleaseInstallmentSharedService
    {
        private readonly IInstallmentService _installmentService;
        private readonly IMeasurementApportionmentService _measurementApportionmentService;
        private readonly IMeasurementApportionmentLineService _measurementApportionmentLineService;

        public ReleaseInstallmentSharedService(IInstallmentService installmentService, IMeasurementApportionmentService measurementApportionmentService, IMeasurementApportionmentLineService measurementApportionmentLineService)
        {
            _installmentService = installmentService;
            _measurementApportionmentService = measurementApportionmentService;
            _measurementApportionmentLineService = measurementApportionmentLineService;
        }

        /// <summary>
        /// An empty list makes no calls. Each installment gets the measurement id and is closed
        /// before its own Update call, so a failure partway leaves earlier installments already
        /// updated.
        /// </summary>
        public void UpdateInstallments(List<Installment> installments, int measurementId)
        {
            foreach (Installment i in installments)
            {
                i.MeasurementId = measurementId;
                i.SetClose();

                _installmentService.Update(i);
            }
        }

        public void AddMeasurementApportionment(MeasurementApportionment msrApportionment)
        {
            _measurementApportionmentService.Add(msrApportionment);
            // Runs after the header Add, so any Id assigned to the apportionment during Add is the
            // one the lines receive.
            AddMeasurementApportionmentLines(msrApportionment);
        }

        /// <summary>
        /// Every line's MeasurementApportionmentId is overwritten with the header's Id before it is
        /// added, one Add per line.
        /// </summary>
        private void AddMeasurementApportionmentLines(MeasurementApportionment msrApportionment)
        {
            foreach (MeasurementApportionmentLine i in msrApportionment.Lines)
            {
                i.MeasurementApportionmentId = msrApportionment.Id;
                _measurementApportionmentLineService.Add(i);
            }
        }

        /// <summary>
        /// Bills exactly one document, built from the apportionment's Id and ContractId.
        /// </summary>
        public void Bill(IBillingInstallmentBase billingInstallmentBase, MeasurementApportionment msrApp)
        {
            var docs = new List<DocumentToBillDto>
            {
               new DocumentToBillDto
               {
                   Id = msrApp.Id,
                   ContractId = msrApp.ContractId
               }
           };

            // Passes null as the first argument and true as the third; the list always holds one
            // entry.
            billingInstallmentBase.Bill(null, docs, true);
        }
    }
}
