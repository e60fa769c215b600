using System;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo
{
    /// <summary>
    /// One exchange rate of the ERP's rate table: the rate of a currency on a date.
    /// </summary>
    [Table("ORTT")]
    public class CurrencyRate
    {
        [Column]
        public DateTime RateDate { get; set; }

        [Column]
        public string Currency { get; set; }

        [Column]
        public decimal Rate { get; set; }

        [Column]
        public char DataSource { get; set; }

        [Column]
        public int UserSign { get; set; }

        [Column]
        public int LogInstanc { get; set; }

        [Column]
        public DateTime? UpdateDate { get; set; }

        [Column]
        public int UserSign2 { get; set; }
    }
}
