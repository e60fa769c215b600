/*
 * Collects the dates, company database and settings that drive a provision run, and validates the
 * dates it needs. Each setter and check returns the same instance as IProvisionParam, so calls can
 * be chained, and each check throws on the first invalid date instead of returning false.
 */
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.TaxModelUsers;
using ContractOne.Common.Verifications;

namespace ContractOne.Domain.Provisions;

public class ProvisionParam : IProvisionParam
{
    public bool UseDatesFromProvision { get; set; }
    public DateTime ProvisionDocDate { get; set; }
    public DateTime ProvisionTaxDate { get; set; }
    public DateTime ServerDate { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public string CompanyDb { get; set; }
    public bool ProvisionGroup { get; set; }
    public Setting Setting { get; set; }
    public TaxModelUser PurchaseTaxModelUser { get; set; }
    public bool UseSequenceByTaxModel { get; set; }
    public IProvisionParam SetProvisionGroup(bool provisionGroup)
    {
        ProvisionGroup = provisionGroup;
        return this;
    }
    public IProvisionParam SetSettings(Setting setting)
    {
        Setting = setting;
        return this;
    }

    /// <summary>
    /// Returns at once when UseDatesFromProvision is false, so the doc and tax dates are checked
    /// only when that flag is set.
    /// </summary>
    public IProvisionParam ValidateProvisionDates()
    {
        if (!UseDatesFromProvision)
        {
            return this;
        }

        if (!Verify.IsValidDate(ProvisionDocDate))
        {
            throw new Exception("Data de lançamento não informada");
        }

        if (!Verify.IsValidDate(ProvisionTaxDate))
        {
            throw new Exception("Data do documento não informada");
        }

        return this;
    }

    /// <summary>
    /// Runs whatever the flag says; each date is checked on its own through Verify.IsValidDate,
    /// StartDate first.
    /// </summary>
    public IProvisionParam ValidateReferenceDates()
    {
        if (!Verify.IsValidDate(StartDate))
        {
            throw new Exception("Referência inicial não informada");
        }

        if (!Verify.IsValidDate(EndDate))
        {
            throw new Exception("Referência final não informada");
        }

        return this;
    }

}
