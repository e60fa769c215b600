/*
 * Defines status values for rent measurements and their documents; each enum starts at None, which
 * is 0 and so the default value.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using ContractOne.DI.Settings;

namespace ContractOne.DI.Provisions.RentMeasurements
{
    /// <summary>
    /// Implicit values are None 0, PartialAllowedProvisioned 1, Allowed 2, Provisioned 3 and
    /// Canceled 4; inserting a member shifts every later number.
    /// </summary>
    public enum RentMeasurementStatusEnum
    {
        None,
        PartialAllowedProvisioned,
        Allowed,    
        Provisioned,
        Canceled
    }

    public enum RentMeasurementDocStatusEnum
    {
        None,
        Open,
        Canceled
    }
}
