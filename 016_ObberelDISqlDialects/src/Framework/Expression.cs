namespace Obberel.Framework
{
    /// <summary>
    /// The framework's expressions. The add-on names the type (an alias in 010's
    /// MeasurementPurchaseOrderService) and calls none of its members.
    /// </summary>
    public static class Expression
    {
    }
}
