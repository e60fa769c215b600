using System.Text;
using ContractOne.UI.FormHelpers;

namespace ContractOne.UI.Billings
{
    /// <summary>
    /// The notifications a calculation left (one line each), shown read-only when the attention
    /// item is clicked.
    /// </summary>
    public class BillingCalculationNotificationForm : InformationScreenForm
    {
        public BillingCalculationNotificationForm(StringBuilder notifications) : base(notifications.ToString())
        {
        }
    }
}
