/*
 * Carries what is needed to record a failed Service Layer order add: storage settings,
 * apportionment, file extension, file name and the serialized payload.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public record OrderErrorContext(PayloadStorageConfig PayloadStorageConfig, MeasurementApportionment MeasurementApportionment, string Extension, string FileName, string Payload)
{
}
