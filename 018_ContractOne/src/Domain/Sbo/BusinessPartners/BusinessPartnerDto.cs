/*
 * A narrower read model over the same OCRD table, carrying six columns. Unlike BusinessPartner, it
 * marks no primary key.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.BusinessPartners;

[Table(Name = "OCRD")]
public class BusinessPartnerDto
{
    [Column]
    public string CardCode { get; set; }

    [Column]
    public string CardName { get; set; }

    [Column]
    public string Currency { get; set; }

    [Column]
    public string PymCode { get; set; }

    [Column]
    public int GroupNum { get; set; }

    [Column]
    public string ShipToDef { get; set; }
}
