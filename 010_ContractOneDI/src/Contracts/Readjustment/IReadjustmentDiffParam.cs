/*
 * Declares the parameters for readjustment difference additives. It holds separate customer and
 * provider sets of item code, item name, unit of measure and usage, plus the business partner
 * source.
 */
namespace ContractOne.DI.Contracts.Readjustment;

/// <summary>
/// The values start at 1, so the default value 0 matches neither named member.
/// </summary>
public enum ReajustmentDiffBusinessPartnerSource
{
    MainRepresentative = 1,
    ContractBusinessPartner = 2
}

public interface IReadjustmentDiffParam
{
    bool NotCopyUserFieldsToNewItem { get; set; }
    string ItemCodeCustomer { get; set; }
    string ItemNameCustomer { get; set; }
    string UnitMsrCustomer { get; set; }
    int UsageCustomer { get; set; }
    ReajustmentDiffBusinessPartnerSource BusinessPartnerSourceForReadjustmentDiff { get; set; }

    string ItemCodeProvider { get; set; }
    string ItemNameProvider { get; set; }
    string UnitMsrProvider { get; set; }
    int UsageProvider { get; set; }

    /// <summary>
    /// Returns IReadjustmentDiffParam, so a call can be chained with SetProviderParams. The
    /// customer setter also takes the business partner source, and the provider setter does not.
    /// </summary>
    IReadjustmentDiffParam SetCustomerParams(bool notCopyUserFieldsToNewItem, string itemCodeCustomer, string itemNameCustomer, string unitMsrCustomer, int usageCustomer, ReajustmentDiffBusinessPartnerSource reajustmentDiffBusinessPartnerSource);
    IReadjustmentDiffParam SetProviderParams(bool notCopyUserFieldsToNewItem, string itemCodeProvider, string itemNameProvider, string unitMsrProvider, int usageProvider);
    /// <summary>
    /// There are separate validators for the customer and provider sets, matching the two setters.
    /// </summary>
    void ValidCustomerParams();
    void ValidProviderParams();
}
