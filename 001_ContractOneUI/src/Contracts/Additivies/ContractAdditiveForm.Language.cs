using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Contracts.Additivies
{
    public partial class ContractAdditiveForm
    {
        /// <summary>The screen's texts in the user's language.</summary>
        public void SetAllText()
        {
            this.SetTextOfAll();
        }
    }
}
