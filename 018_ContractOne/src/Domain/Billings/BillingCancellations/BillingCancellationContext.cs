/*
 * Acts as a per-transaction unit of work for cancellations. It caches billings and measurement
 * apportionments by id, so every lookup during one cancellation returns the same instance. It
 * queues updates until SaveChanges runs them. It also carries the SAP company of the current
 * transaction for the cancellation steps. The cancellation service creates one instance per id
 * inside that id's transaction and saves it before completing.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Billings.BillingCancellations
{
    internal sealed class BillingCancellationContext
    {
        private readonly IBillingRepository _billingRepository;

        private readonly IMeasurementApportionmentRepository _measurementApportionmentRepository;

        private readonly Dictionary<int, Billing> _billings = [];

        private readonly Dictionary<int, MeasurementApportionment> _msrApportionments = [];

        private readonly List<Action> _pendingUpdates = [];

        public BillingCancellationContext(
            SAPbobsCOM.ICompany sapCompany,
            IBillingRepository billingRepository,
            IMeasurementApportionmentRepository measurementApportionmentRepository)
        {
            SapCompany = sapCompany;
            _billingRepository = billingRepository;
            _measurementApportionmentRepository = measurementApportionmentRepository;
        }

        public SAPbobsCOM.ICompany SapCompany { get; }

        /// <summary>
        /// The cache is checked first, then the repository. A null result is not cached, so a
        /// missing id goes back to the repository on each call.
        /// </summary>
        public Billing GetBilling(int id)
        {
            if (_billings.TryGetValue(id, out var billing))
                return billing;

            billing = _billingRepository.Get(id);
            if (billing != null)
                _billings[id] = billing;

            return billing;
        }

        public MeasurementApportionment GetMeasurementApportionment(int id)
        {
            if (_msrApportionments.TryGetValue(id, out var msrApportionment))
                return msrApportionment;

            msrApportionment = _measurementApportionmentRepository.Get(id);
            if (msrApportionment != null)
                _msrApportionments[id] = msrApportionment;

            return msrApportionment;
        }

        /// <summary>
        /// This method always queries the repository, but Attach swaps in any apportionment already
        /// cached. That way, changes made earlier in the same cancellation, such as a Canceled
        /// status, stay visible to later steps.
        /// </summary>
        public List<MeasurementApportionment> GetMeasurementApportionmentsByMeasurementId(int measurementId)
        {
            return _measurementApportionmentRepository.GetByMeasurementId(measurementId)
                .Select(Attach)
                .ToList();
        }

        /// <summary>
        /// Updates are deferred as closures, so each entity is written in its state at SaveChanges
        /// time; queuing the same entity twice writes it twice.
        /// </summary>
        public void Update(Billing billing) => _pendingUpdates.Add(() => _billingRepository.Update(billing));

        public void Update(MeasurementApportionment msrApportionment) => _pendingUpdates.Add(() => _measurementApportionmentRepository.Update(msrApportionment));

        public void SaveChanges()
        {
            foreach (var update in _pendingUpdates)
                update();

            // Clearing the queue lets the context be saved again without replaying earlier
            // updates.
            _pendingUpdates.Clear();
        }

        /// <summary>
        /// The first instance seen for an id wins; later copies from the repository are discarded
        /// in favour of the cached one.
        /// </summary>
        private MeasurementApportionment Attach(MeasurementApportionment msrApportionment)
        {
            if (_msrApportionments.TryGetValue(msrApportionment.Id, out var attachedMsrApportionment))
                return attachedMsrApportionment;

            _msrApportionments[msrApportionment.Id] = msrApportionment;
            return msrApportionment;
        }
    }
}
