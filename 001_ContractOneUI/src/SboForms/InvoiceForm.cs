namespace ContractOne.UI.SboForms
{
    /// <summary>
    /// The add-on's hook on the client's invoice form, created once at start beside CashFlowForm.
    /// No file of the add-on tells what it does on that form (Startup only creates it), so it
    /// attaches nothing.
    /// </summary>
    public class InvoiceForm
    {
    }
}
