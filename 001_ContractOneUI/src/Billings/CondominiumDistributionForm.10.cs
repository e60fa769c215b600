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

        private void SetTextDurationOfProcess(string message)
        {
            if (!ContractOne.Common.Verifications.Verify.IsValidDate(DurationOfProcess)) return;

            var endDateDuration = Obberel.DI.DataBaseAdapter.GetServerDate().Subtract(DurationOfProcess);
            SetTextOnStatusBar($"{message}{endDateDuration.ToString(@"hh\:mm\:ss")}", BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Success);
        }
    }
}
