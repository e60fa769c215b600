using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementForm
    {
        /// <summary>The screen's texts in the user's language.</summary>
        public void SetAllText()
        {
            this.SetTextOfAll();
        }
    }
}
