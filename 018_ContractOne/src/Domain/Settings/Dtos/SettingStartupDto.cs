/*
 * Startup settings: whether to use the Service Layer, its server, and whether and where to save
 * request payloads.
 */
namespace ContractOne.Domain.Settings.Dtos;

public class SettingStartupDto
{
    public bool UseServiceLayer { get; set; }

    public string ServiceLayerServer { get; set; }

    public bool SaveServiceLayerPayload { get; set; }

    public string ServiceLayerPayloadPath { get; set; }
}
