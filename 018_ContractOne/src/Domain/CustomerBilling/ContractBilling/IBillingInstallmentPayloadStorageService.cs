/*
 * Declares saving file content under a given name according to a payload storage configuration.
 */
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.CustomerBilling.ContractBilling;

public interface IBillingInstallmentPayloadStorageService
{
    void SaveFile(PayloadStorageConfig payloadStorageConfig, string fileContent, string fileName);
}
