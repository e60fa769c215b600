namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// The side of a transaction (sales or purchase) and whether a tax is included in the price.
    /// </summary>
    public enum eTransactionType
    {
        Including = 0,
        NotIncluding = 1,
        trPurchase = 2,
    }
}
