/*
 * Two child window kinds: RequestPurchase is zero and Supplier is one by default.
 */
namespace ContractOne.UI.Supply;

public enum ChildWindow
{
    RequestPurchase,
    Supplier
}
