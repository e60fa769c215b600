/*
 * Carries the measurement apportionment ids to bill; the parameterless constructor starts with an
 * empty list, and the other stores the caller's list as given, even null.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    public class BillInstallmentRequest
    {
        public BillInstallmentRequest()
        {
            MeasurementApportionmentIds = new List<int>();
        }

        public BillInstallmentRequest(List<int> measurementApportionmentIds):this()
        {
            MeasurementApportionmentIds = measurementApportionmentIds;
        }

        public List<int> MeasurementApportionmentIds { get; set; }
    }
}
