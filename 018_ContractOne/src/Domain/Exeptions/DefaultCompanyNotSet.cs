/*
 * Exception with a fixed Portuguese message saying no default company is configured.
 */
namespace ContractOne.Domain.Exeptions;

public class DefaultCompanyNotSet : ContractOneException
{
    public DefaultCompanyNotSet() : base("Não há empresa padrão configurada")
    {
    }
}
