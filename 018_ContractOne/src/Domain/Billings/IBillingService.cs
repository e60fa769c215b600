/*
 * Declares the billing service: basic persistence, creating a billing from one or many measurement
 * apportionments, attaching billing lines, filling lines and changing a billing's document entry.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;

namespace ContractOne.Domain.Billings;

    public interface IBillingService
    {
        Billing Get(int id);
        List<Billing> GetWaitingBilling(IEnumerable<int> ids);
        void Add(Billing billing);
        void Update(Billing billing);
        /// <summary>
        /// Atualiza o rateio medicao com documento de fatura baseado em um rateio.
        /// </summary>
        Billing CreateBillingByMsrApportionment(MeasurementApportionment measurementApportionment, short seqCode, DateTime serverDate, bool futureDeliveyInvoice);
        /// <summary>
        /// Overload building one billing from many apportionments, with the same sequence code,
        /// server date and future-delivery flag as the single form.
        /// </summary>
        Billing CreateBillingByMsrApportionment(IEnumerable<MeasurementApportionment> measurementApportionments, short seqCode, DateTime serverDate, bool futureDeliveyInvoice);
        /// <summary>
        /// Unlike CreateBillingByMsrApportionment, this creation takes no server date.
        /// </summary>
        Billing CreateDefaultBillingByMeasurementApportionment(MeasurementApportionment measurementApportionment, short seqCode, bool futureDeliveyInvoice);
        void AddBillingLine(Billing billing, MeasurementApportionment measurementApportionment, DateTime serverDate);
        /// <summary>
        /// Parameter order differs from the single-apportionment overload: here the apportionments
        /// come before the billing.
        /// </summary>
        void AddBillingLine(IEnumerable<MeasurementApportionment> measurementApportionments, Billing billing, DateTime serverDate);
        void FillLines(Billing billing);
        void ChangeDocEntry(int billingId, int docEntry);
    }
