/*
 * Holds the options for a provision release and checks that, when the provision's own dates are to
 * be used, both the document date and the tax date are valid.
 */
using ContractOne.Common.Verifications;
using ContractOne.Domain.Provisions.InstallmentProvisions.Exceptions;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public class InstallmentProvisionReleaseParams
{
    public bool   UseDatesFromProvision   { get; set; }
    public DateTime ProvisionDocDate      { get; set; }
    public DateTime ProvisionTaxDate      { get; set; }
    public DateTime StartDate             { get; set; }
    public DateTime EndDate               { get; set; }
    public bool   ReleaseGroup            { get; set; }
    public bool   ReleaseViaRepresentative { get; set; }

    public void ValidateProvisionDates()
    {
        // With the flag off, neither date is checked, so an unset default DateTime passes. The
        // document date is checked before the tax date, so only the first failure is thrown.
        if (!UseDatesFromProvision) return;
        if (!Verify.IsValidDate(ProvisionDocDate)) throw new ProvisionDocDateNotInformedException();
        if (!Verify.IsValidDate(ProvisionTaxDate)) throw new ProvisionTaxDateNotInformedException();
    }
}
