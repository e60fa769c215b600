using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Contracts
{
    public partial class ContractForm
    {
        /// <summary>The screen's texts in the user's language.</summary>
        public void SetAllText()
        {
            this.SetTextOfAll();
        }
    }
}
