/*
 * Declares one parameterless method, SetAllText, for implementers to apply all their text.
 */
namespace ContractOne.UI.ExtentionsUI;

public interface IFormLanguage
{
    void SetAllText();
}
