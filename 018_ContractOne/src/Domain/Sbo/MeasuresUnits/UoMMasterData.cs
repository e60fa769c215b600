/*
 * Maps rows of the OUOM table for LinqToDB; UomEntry is the primary key and is not treated as an
 * identity column.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.MeasuresUnits;

[Table(Name = "OUOM")]
public class UoMMasterData
{
    [Column(IsPrimaryKey = true, IsIdentity = false)]
    public int UomEntry { get; set; }
    [Column]
    public string UomCode { get; set; }
    [Column]
    public string UomName { get; set; }
}
