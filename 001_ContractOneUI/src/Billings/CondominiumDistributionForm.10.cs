using ContractOne.Common.Localizations;
using Obberel.UI;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm : Form
    {
        #region MESSAGE

        /// <summary>
        /// Static field, so the .i18n() lookup runs once per process, not each time the label is
        /// shown.
        /// </summary>
        private static string MessageDurationToAllow = "Tempo de execução da liberação:".i18n();

        private static string MessageDurationToBill = "Tempo de execução do faturamento:".i18n();
        #endregion
    }
}
