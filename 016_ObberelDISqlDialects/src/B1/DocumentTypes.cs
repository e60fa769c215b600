namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// Whether something takes part in a transaction (Including/NotIncluding), and the side of a
    /// transaction (sales or purchase).
    /// </summary>
    public enum eTransactionType
    {
        NotIncluding = 0,
        Including = 1,
        trSales = 2,
        trPurchase = 3,
    }
}
