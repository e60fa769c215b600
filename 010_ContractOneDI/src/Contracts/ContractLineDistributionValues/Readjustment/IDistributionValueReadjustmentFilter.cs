/*
 * Filter fields for distribution value readjustment queries.
 */
using System;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment
{
    public interface IDistributionValueReadjustmentFilter
    {
        #region PROPERTIES
        int CompanyId { get; set; }
        int ContractId { get; set; }
        int ClassificationId { get; set; }
        /// <summary>
        /// StartDate and EndDate bound the period, and their order is the caller's responsibility.
        /// </summary>
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        #endregion
    }
}
