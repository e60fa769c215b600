using System.Collections.Generic;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings.CompanySources;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;

/// <summary>
/// Contexto agregado de um único Release. Representa (medição + liberação + documentos/parcelas)
/// e não apenas a medição — o tipo carrega o nome correto da entidade primária do processamento.
/// </summary>
public sealed record ReleaseCreationContext(
    Measurement Measurement,
    List<ReleaseDocumentCreationContext> ReleaseDocumentCreationContexts,
    CompanySourceCredentialDto CompanySourceCredential);
