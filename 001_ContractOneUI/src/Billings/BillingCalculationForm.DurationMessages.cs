/*
 * Holds three static label texts, passed through i18n(), that the billing calculation form uses to
 * prefix the execution times of release, billing and cancellation.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Services;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraEditors;
using Obberel.DI;
using Obberel.UI;
using System.Windows.Forms;

namespace ContractOne.UI.Billings
{
    public partial class BillingCalculationForm : Obberel.UI.Form, IFormLanguage
    {
        #region "Localization"
        /// <summary>
        /// Static initializers run i18n() once when the type initializes, not once per form
        /// instance.
        /// </summary>
        static string MessageDurationToAllow = "Tempo de execução da liberação:".i18n();
        static string MessageDurationToBill = "Tempo de execução do faturamento:".i18n();
        static string MessageDurationToCancel = "Tempo de execução do cancelamento:".i18n();
        #endregion
    }
}
