/*
 * Service over billings: storage passthroughs, the billing statuses as a list of EnumResult items,
 * and building a Billing from a measurement apportionment.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.Billings
{
    public interface IBillingService
    {
        Billing Get(int id);
        List<BillingDocumentSboDto> GetBillingDtos(BillingFilter filter);
        List<EnumResult> GetBillingStatusEnumList();
        void Add(Billing billing);
        void Update(Billing billing);
        /// <summary>
        /// Creation takes a sequence code, the server date and a user name. FillByMsrApportionment
        /// works on a billing the caller already holds and takes a series, and AddBillingLine takes
        /// the server date.
        /// </summary>
        Billing CreateBillingByMsrApportionment(MeasurementApportionment measurementApportionment, short seqCode, DateTime serverDate, string userName);
        void FillByMsrApportionment(Billing billing, MeasurementApportionment measurementApportionment, short seqCode, int series);
        void AddBillingLine(Billing billing, MeasurementApportionment measurementApportionment, DateTime serverDate);
    }
}
