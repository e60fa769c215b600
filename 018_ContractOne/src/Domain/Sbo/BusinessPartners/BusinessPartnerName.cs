/*
 * LinqToDB mapping onto the OCRD table that reads only each partner's code, name and currency
 * columns.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.BusinessPartners
{
    [Table(Name = "OCRD")]
    public class BusinessPartnerName
    {
        [Column] public string CardCode { set; get; }
        [Column] public string CardName { set; get; }
        [Column] public string Currency { get; set; }
    }
}
