using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.Extencoes;

/// <summary>
/// The DI API's last message of a company, named by where it came from (e.g. "SAP DI API").
/// </summary>
public static class CompanyExtencoes
{
    public static string ObterUltimaMensagem(this ICompany company, string origem)
        => $"{origem}: {company.GetLastErrorCode()} - {company.GetLastErrorDescription()}";
}
