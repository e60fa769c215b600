/*
 * Settings for saving Service Layer request payloads. The constructor rejects the flag combination
 * that would make saving impossible.
 */
using ContractOne.Domain.Settings.Exceptions;

namespace ContractOne.Domain.Settings.Dtos;

public sealed record PayloadStorageConfig
{
    /// <summary>
    /// Unlike the two init-only properties, this one can still change after construction.
    /// </summary>
    public bool UseServiceLayer { get; set; }

    public bool ShouldSaveServiceLayerPayload { get; init; }

    public string ServiceLayerPayloadPath { get; init; }

    public PayloadStorageConfig(bool saveServiceLayerPayload, string serviceLayerPayloadPath, bool useServiceLayer)
    {
        ShouldSaveServiceLayerPayload = saveServiceLayerPayload;
        ServiceLayerPayloadPath = serviceLayerPayloadPath;
        UseServiceLayer = useServiceLayer;

        // When saving is off, the path is not checked and may be null or point nowhere.
        if (ShouldSaveServiceLayerPayload)
        {
            if (string.IsNullOrWhiteSpace(ServiceLayerPayloadPath))
                throw new ExportPathRequiredException();

            // The check runs only at construction. Directory.Exists also returns false when the
            // path is invalid or cannot be accessed.
            if (!Directory.Exists(ServiceLayerPayloadPath))
                throw new InvalidExportDirectoryException();
        }
    }
}
