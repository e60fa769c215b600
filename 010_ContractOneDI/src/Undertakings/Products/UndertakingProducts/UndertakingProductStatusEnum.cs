namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    /// <summary>
    /// Unit states. Reserved sits before Blocked, unlike UndertakingStatusEnum where Blocked is 3.
    /// </summary>
    public enum UndertakingProductStatusEnum
    {
        None = 0,
        Available = 1,
        Unavailable = 2,
        Reserved = 3,
        Blocked = 4,
        /// <summary>A unit an approved contract holds (under product status control, approval makes it Unavailable).</summary>
        Distributable = Unavailable,
    }
}
