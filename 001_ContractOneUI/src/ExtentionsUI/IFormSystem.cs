/*
 * Contract for forms that refill all their displayed text through SetAllText.
 */
namespace ContractOne.UI.ExtentionsUI
{
    public interface IFormSystem
    {
        void SetAllText();
    }
}
