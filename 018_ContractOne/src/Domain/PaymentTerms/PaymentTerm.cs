/*
 * Holds a payment term as plain data: a GroupNum with its PymntGroup name, numeric settings, and
 * ExtraMonth and ExtraDays counts; it has no behavior.
 */
namespace ContractOne.Domain.PaymentTerms
{
    public class PaymentTerm
    {
public int GroupNum { get; set; }
        public string PymntGroup { get; set; }
        public int InstNum { get; set; }
        public decimal VolumDscnt { get; set; }
        public decimal LatePyChrg { get; set; }
        public int ListNum { get; set; }
        public int ExtraMonth { get; set; }
        public int ExtraDays { get; set; }

    }
}
