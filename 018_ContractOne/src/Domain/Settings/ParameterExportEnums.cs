/*
 * Export format choices, implicitly Json = 0 and Xml = 1, and constant Portuguese tab names for
 * parameter export.
 */
namespace ContractOne.Domain.Settings
{
    public enum ParameterExportFormat
    {
        Json,
        Xml
    }

    public static class ParameterExportTabs
    {
        public const string General  = "Geral";
        public const string Customer = "Cliente";
        public const string Supplier = "Fornecedor";
        public const string Measurement = "Medicoes";

    }
}
