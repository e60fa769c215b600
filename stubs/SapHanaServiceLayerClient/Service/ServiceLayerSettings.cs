// Stand-in for the SapHanaServiceLayerClient library's ServiceLayerSettings, written from its callers: the process-wide Service Layer addresses.
namespace SapHanaServiceLayerClient.Service
{
    public static class ServiceLayerSettings
    {
        public static string BaseUrlAddonServiceLayer { get; set; }
        public static string BaseUrlSapServiceLayer { get; set; }
    }
}
