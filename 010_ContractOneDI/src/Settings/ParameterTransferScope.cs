using System;
using System.Collections.Generic;
using ContractOne.Domain.Settings;

namespace ContractOne.DI.Settings
{
    /// <summary>
    /// What the parameter export and import may carry between company databases: the general,
    /// customer, supplier and measurement tabs, without the fields that point at records of one
    /// database (usages, items, taxes, warehouses, expense codes, revenue and sale-report types).
    /// </summary>
    public static class ParameterTransferScope
    {
        private static readonly HashSet<string> Tabs = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ParameterExportTabs.General,
            ParameterExportTabs.Customer,
            ParameterExportTabs.Supplier,
            ParameterExportTabs.Measurement
        };

        private static readonly HashSet<string> DatabaseFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            Setting.FieldsName.ProductSaleReportType,
            Setting.FieldsName.RevenueTypeDefault,
            Setting.FieldsName.CustomerUsageId,
            Setting.FieldsName.AdditionalExpCodeFreight,
            Setting.FieldsName.SupplierUsageId,
            Setting.FieldsName.UsageOfFreight,
            Setting.FieldsName.FreightItem,
            Setting.FieldsName.GuaranteeTaxDefault,
            Setting.FieldsName.WhsCodeDefault
        };

        public static bool SupportsTab(string tab) => !string.IsNullOrWhiteSpace(tab) && Tabs.Contains(tab);

        public static bool SupportsField(string field) => !string.IsNullOrWhiteSpace(field) && !DatabaseFields.Contains(field);

        /// <summary>
        /// The tab key of a tab name; the measurement tab is also read under its caption "Medições".
        /// </summary>
        public static string GetTabKey(string tab) =>
            string.Equals(tab, "Medições", StringComparison.OrdinalIgnoreCase) ? ParameterExportTabs.Measurement : tab;
    }
}
