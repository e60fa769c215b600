/*
 * Thrown when a company has no business place set while the setup is multi-branch. The company
 * name fills {0}, and Environment.NewLine fills {1}, which puts the menu path on its own line.
 */
using System;

using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Settings.CompanySources.Exceptions;

public class CompanySourceBusinessPlaceidNotDefinedException : Exception
{
    public static readonly string DefaultMessage = "Não definida filial para empresa {0}, para resolver esse problema acesse:{1}[C1 - Adm. de Contratos/Configuração/Parâmetros Gerais/Empresas] e defina a filial.";

    public CompanySourceBusinessPlaceidNotDefinedException(string companyName) : base(DefaultMessage.i18n(companyName, Environment.NewLine))
    {

    }

    public CompanySourceBusinessPlaceidNotDefinedException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
