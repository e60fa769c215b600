/*
 * Builds DocumentToAllowDto instances for tests. One base factory always sets id 1, contract 100,
 * today's due date and a card code. Each named variant only picks the release installment type
 * (None, Simple, Grouped or Partial) and passes it to that base factory.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;

public class DocumentToAllowDtoHelper
{
    public DocumentToAllowDto CriaDocumentoParaLiberarValido(
        ReleaseInstallmentTypeEnum tipoLiberacao = ReleaseInstallmentTypeEnum.Simple,
        string cardCode = "C001")
    {
        return new DocumentToAllowDto
        {
            DocumentToAllowId = 1,
            ContractId = 100,
            DueDate = DateTime.Today,
            CardCode = cardCode,
            ReleaseInstallmentTypeEnum = tipoLiberacao
        };
    }

    public DocumentToAllowDto CriaDocumentoParaLiberarNaoDefinido()
    {
        // The None and Partial variants take no card code, so they always get the default C001.
        return CriaDocumentoParaLiberarValido(ReleaseInstallmentTypeEnum.None);
    }

    public DocumentToAllowDto CriaDocumentoParaLiberarSimples(string cardCode = "C001")
    {
        return CriaDocumentoParaLiberarValido(ReleaseInstallmentTypeEnum.Simple, cardCode);
    }

    public DocumentToAllowDto CriaDocumentoParaLiberarAgrupado(string cardCode = "C001")
    {
        return CriaDocumentoParaLiberarValido(ReleaseInstallmentTypeEnum.Grouped, cardCode);
    }

    public DocumentToAllowDto CriaDocumentoParaLiberarParcial()
    {
        return CriaDocumentoParaLiberarValido(ReleaseInstallmentTypeEnum.Partial);
    }
}
