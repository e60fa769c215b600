/*
 * Writes a service layer payload under the configured path with the given file name, but only when
 * the storage config enables it. Any exception raised inside the try, including one from reading
 * the config, is rethrown as FileSaveException with only the original message and no inner
 * exception.
 */
using ContractOne.Domain.Exceptions.Helpers;
using ContractOne.Domain.Helpers.FileHelpers;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.CustomerBilling.ContractBilling;

public class BillingInstallmentPayloadStorageService : IBillingInstallmentPayloadStorageService
{
    private readonly IFileHelper _fileHelper;

    public BillingInstallmentPayloadStorageService(IFileHelper fileHelper)
    {
        _fileHelper = fileHelper;
    }

    public void SaveFile(PayloadStorageConfig payloadStorageConfig, string fileContent, string fileName)
    {
        try
        {
            if (payloadStorageConfig.ShouldSaveServiceLayerPayload)
                _fileHelper.SaveFile(payloadStorageConfig.ServiceLayerPayloadPath, fileName, fileContent);
        }
        catch (Exception ex)
        {
            throw new FileSaveException(ex.Message);
        }
    }
}
