/*
 * Maps one row of the OCRD table through LinqToDB attributes, where each property marked with
 * Column binds to the column of the same name. The class has no behaviour of its own. Every mapped
 * value is a string except GroupNum, which is read as an int.
 */
using ContractOne.Domain.Sbo;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.BusinessPartners;

[Table(Name = "OCRD")]
public class BusinessPartner
{
    /// <summary>
    /// CardCode is the only key column, so LinqToDB identifies a row by it alone when updating or
    /// deleting by entity.
    /// </summary>
    [Column(IsPrimaryKey = true)]
    public string CardCode { get; set; }

    [Column]
    public string CardName { get; set; }

    [Column]
    public string CardType { get; set; }

    /// <summary>
    /// The column name is taken from the property name, so renaming validFor would change which
    /// column it reads.
    /// </summary>
    [Column]
    public string validFor { get; set; }

    [Column]
    public string Address { get; set; }

    [Column]
    public string ZipCode { get; set; }

    [Column]
    public string Phone1 { get; set; }

    [Column]
    public string Phone2 { get; set; }

    [Column]
    public string City { get; set; }

    [Column]
    public string Country { get; set; }

    [Column]
    public string E_Mail { get; set; }

    [Column]
    public string State1 { get; set; }

    [Column]
    public string Block { get; set; }

    [Column]
    public string Building { get; set; }

    [Column]
    public string AddrType { get; set; }

    [Column]
    public string StreetNo { get; set; }

    [Column]
    public string CmpPrivate { get; set; }

    [Column]
    public string GroupCode { get; set; }

    [Column]
    public string Currency { get; set; }

    [Column]
    public string ShipToDef { get; set; }

    [Column]
    public string PymCode { get; set; }

    [Column]
    public int GroupNum { get; set; }
}
