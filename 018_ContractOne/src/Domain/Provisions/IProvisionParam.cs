/*
 * Describes the parameters for generating provisions: document, tax, server and reference dates,
 * the company database, settings and the purchase tax model user.
 */
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.TaxModelUsers;

namespace ContractOne.Domain.Provisions;

public interface IProvisionParam
{
    bool UseDatesFromProvision { get; set; }
    DateTime ProvisionDocDate { get; set; }
    DateTime ProvisionTaxDate { get; set; }
    DateTime ServerDate { get; set; }
    DateTime StartDate { get; set; }
    DateTime EndDate { get; set; }
    string CompanyDb { get; set; }
    bool ProvisionGroup { get; set; }
    Setting Setting { get; set; }
    TaxModelUser PurchaseTaxModelUser { get; set; }
    bool UseSequenceByTaxModel { get; set; }
    /// <summary>
    /// The setters and validators return IProvisionParam, so calls can be chained, for example
    /// SetSettings(s).ValidateProvisionDates().ValidateReferenceDates().
    /// </summary>
    IProvisionParam SetProvisionGroup(bool provisionGroup);
    IProvisionParam SetSettings(Setting setting);
    IProvisionParam ValidateProvisionDates();
    IProvisionParam ValidateReferenceDates();
}
