/*
 * Reads company settings for a given company database through the injected repository and derives
 * the percentage decimal places from them.
 */
namespace ContractOne.DI.Sbo.AdministrationServices;

public class AdministrationSboService : IAdministrationSboService
{
    private IAdministrationSboRepository _administrationSboRepository;

    public AdministrationSboService(IAdministrationSboRepository administrationSboRepository)
    {
        _administrationSboRepository = administrationSboRepository;
    }

    public AdministrationSbo GetAdministrationSbo(string companyDb)
    {
        return _administrationSboRepository.GetAdministrationSbo(companyDb);
    }

    public short GetPercentDesc(string companyDb)
    {
        var admSbo = GetAdministrationSbo(companyDb);
        // A null result from the repository yields 0 instead of an exception.
        return admSbo?.PercentDec ?? 0;
    }
}
