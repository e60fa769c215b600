using System;

namespace LicenseControlLib.ApiRequests
{
    /// <summary>
    /// Address and access of the licensing service, read from the environment: LICENSECONTROL_BASEURL
    /// (default http://127.0.0.1:5999/), LICENSECONTROL_HEADER and LICENSECONTROL_KEY. No access key
    /// ships with the code; without one no request can be built.
    /// </summary>
    public static class ApiConfigurations
    {
        public static string baseUrl => Environment.GetEnvironmentVariable("LICENSECONTROL_BASEURL") ?? "http://127.0.0.1:5999/";

        public static string n => Environment.GetEnvironmentVariable("LICENSECONTROL_HEADER");

        public static string k => Environment.GetEnvironmentVariable("LICENSECONTROL_KEY")
            ?? throw new InvalidOperationException("A chave de acesso ao servidor de licenças não está configurada.");
    }
}
