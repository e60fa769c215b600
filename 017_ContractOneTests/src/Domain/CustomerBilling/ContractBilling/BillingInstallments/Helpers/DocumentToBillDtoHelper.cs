/*
 * Creates DocumentToBillDto instances with fixed ids (Id 1, CompanyId 10, ContractId 100) and
 * contract grouping off. Only the card code and release installment type vary, and the grouped and
 * simple variants pass their type to the main factory.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.Helpers;

/// Classe auxiliar para criação de objetos de teste relacionados ao DocumentToBillDto
public class DocumentToBillDtoHelper
{
    /// <summary>
    /// The enum is stored as its int value in U_ReleaseInstallment, so the DTO carries the numeric
    /// code rather than the enum itself.
    /// </summary>
    public DocumentToBillDto CriaDocumentoToBillDtoValido(ReleaseInstallmentTypeEnum tipoLiberacao = ReleaseInstallmentTypeEnum.Simple, string cardCode = "C001")
    {
        return new DocumentToBillDto
        {
            Id = 1,
            CardCode = cardCode,
            CompanyId = 10,
            ContractId = 100,
            ContractGroupingParameter = false,
            U_ReleaseInstallment = (int)tipoLiberacao
        };
    }
    
    public DocumentToBillDto CriaDocumentoToBillDtoAgrupado(string cardCode = "C001")
    {
        return CriaDocumentoToBillDtoValido(ReleaseInstallmentTypeEnum.Grouped, cardCode);
    }
    
    public DocumentToBillDto CriaDocumentoToBillDtoSimples(string cardCode = "C001")
    {
        return CriaDocumentoToBillDtoValido(ReleaseInstallmentTypeEnum.Simple, cardCode);
    }
}
