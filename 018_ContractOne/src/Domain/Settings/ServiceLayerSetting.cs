using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Settings.Exceptions;
using System.IO;

namespace ContractOne.Domain.Settings;

/// <summary>
/// The Service Layer switch and paths read from the settings at start-up.
/// </summary>
public class ServiceLayerSetting : IServiceLayerSetting
{
    public bool UseServiceLayer { get; set; }
    public string ServiceLayerServer { get; set; }
    public bool SaveServiceLayerPayload { get; set; }
    public string ServiceLayerPayloadPath { get; set; }

    /// <summary>
    /// Only checked while the Service Layer is in use: the payload folder must be given and exist.
    /// </summary>
    public void ValidatePath()
    {
        if (!UseServiceLayer)
            return;

        if (string.IsNullOrWhiteSpace(ServiceLayerPayloadPath))
            throw new ExportPathRequiredException();

        if (!Directory.Exists(ServiceLayerPayloadPath))
            throw new InvalidExportDirectoryException();
    }
}
