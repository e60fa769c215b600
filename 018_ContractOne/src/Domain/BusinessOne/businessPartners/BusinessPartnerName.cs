/*
 * Maps three OCRD columns through LinqToDB as a narrow read model beside the full BusinessPartner
 * mapping.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.BusinessOne.businessPartners
{
    [Table(Name = "OCRD")]
    public class BusinessPartnerName
    {
        [Column]
        public string CardCode { get; set; }

        [Column]
        public string CardName { get; set; }

        [Column]
        public string Currency { get; set; }
    }
}
