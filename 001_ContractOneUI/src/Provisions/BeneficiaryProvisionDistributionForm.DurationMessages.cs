/*
 * Holds the form's two duration-label texts, each passed once through i18n into a static field.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Provisions;

public partial class BeneficiaryProvisionDistributionForm : Obberel.UI.Form
{
    /// <summary>
    /// Static initializers run i18n once per type, so each use reuses the stored text rather than
    /// recomputing it.
    /// </summary>
    private static string MessageDurationToAllow = "Tempo de execução da liberação:".i18n();
    private static string MessageDurationToBill = "Tempo de execução do faturamento:".i18n();

}
