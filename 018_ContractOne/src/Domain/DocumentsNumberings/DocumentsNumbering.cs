namespace ContractOne.Domain.DocumentsNumberings
{
    /// <summary>
    /// A numbering series of the ERP (its NNM1 table) for one object code.
    /// </summary>
    public class DocumentsNumbering
    {
        public string ObjectCode { get; set; }

        public int Series { get; set; }

        public string SeriesName { get; set; }
    }
}
