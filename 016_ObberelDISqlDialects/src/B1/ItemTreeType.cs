namespace Obberel.DI.B1
{
    /// <summary>
    /// The tree type of a document line as stored (the number of the ERP's item tree type):
    /// Normal is an item outside any tree, Tree the sales tree whose components follow it.
    /// </summary>
    public static class ItemTreeType
    {
        public const int Normal = 0;
        public const int Tree = 2;
    }
}
