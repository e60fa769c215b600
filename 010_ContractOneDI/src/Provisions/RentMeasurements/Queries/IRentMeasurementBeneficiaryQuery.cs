/*
 * Declares reads of rent measurement beneficiaries by measurement id or order id, and three bool
 * checks keyed by rent measurement id.
 */
using ContractOne.DI.Provisions.RentDistributions;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries
{
    public interface IRentMeasurementBeneficiaryQuery
    {
        List<RentMeasurementBeneficiary> GetRentBeneficiariesByRentMsrId(int rentMsrId);
        List<RentMeasurementBeneficiary> GetRentBeneficiariesByRentOrderId(int rentMsrOrderId);
        bool AllRentMsrBenefCanceleds(int rentMsrId);
        bool AllRentMsrBeneficiariesProvisioneds(int rentMsrId);
        bool AllRentMsrBeneficiariesAlloweds(int rentMsrId);
    }
}
