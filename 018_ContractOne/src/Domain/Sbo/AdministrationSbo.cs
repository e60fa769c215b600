using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo
{
    /// <summary>
    /// The company's administration record of the ERP: country, branches, decimals and the
    /// system currency.
    /// </summary>
    [Table("OADM")]
    public class AdministrationSbo
    {
        [Column]
        public int Code { get; set; }

        [Column]
        public string Country { get; set; }

        [Column]
        public string MltpBrnchs { get; set; }

        [Column]
        public short PercentDec { get; set; }

        [Column]
        public short SumDec { get; set; }

        [Column]
        public string SysCurrncy { get; set; }
    }
}
