/*
 * Finds the tax model for a company and usage. When none exists, it throws
 * UsageNotDefineInTaxModelUserException with the company's name, or returns an empty TaxModelUser
 * with Id 0. The company is loaded from ICompanySourceService only on that failure path.
 */
using ContractOne.Common.Verifications;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.TaxModelUsers.Exceptions;

namespace ContractOne.Domain.Settings.TaxModelUsers;

public class TaxModelUserService(ITaxModelUserRepository repository,
                                 ICompanySourceService companySourceService)
    : ITaxModelUserService
{
    private readonly ITaxModelUserRepository _repository = repository;
    private readonly ICompanySourceService _companySourceService = companySourceService;

    public TaxModelUser? Get(int id)
    {
        return _repository.Get(id);
    }

    /// <summary>
    /// Example: no row for company 3 and usage 7. A new TaxModelUser with Id 0 goes to the
    /// assertion, which throws while Verify.IsBrCompany holds; otherwise the empty model is
    /// returned.
    /// </summary>
    public TaxModelUser? GetByCompanySourceIdAndUsageId(int companySouceId, int usageId)
    {
        var modelByUsage = _repository.GetByCompanySourceIdAndUsageId(companySouceId, usageId);

        if (modelByUsage is null)
            AsserUsageIsNotEmpty(modelByUsage = new TaxModelUser(), companySouceId);

        return modelByUsage;
    }

    /// <summary>
    /// Treats Id 0 as not configured. The argument must not be null, because the ! operator only
    /// silences the compiler warning.
    /// </summary>
    public void AsserUsageIsNotEmpty(TaxModelUser? modelByUsage, int companyId)
    {
        if (modelByUsage!.Id == 0 && Verify.IsBrCompany())
        {
            // The company is read only here, to put its name in the message.
            var companySource = _companySourceService.Get(companyId);
            throw new UsageNotDefineInTaxModelUserException(companySource.CompanyName);
        }
    }
}
