namespace ContractOne.UI.FormHelpers
{
    /// <summary>
    /// The name the query and template screens use for the information screen: shows the text
    /// it is given, read-only.
    /// </summary>
    public class InformationForm : InformationScreenForm
    {
        public InformationForm(string information) : base(information)
        {
        }
    }
}
