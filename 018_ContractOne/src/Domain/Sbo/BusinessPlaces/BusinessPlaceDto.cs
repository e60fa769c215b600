/*
 * Maps two OBPL columns, the integer BPLId and BPLName, through LinqToDB.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.BusinessPlaces;

[Table(Name = "OBPL")]
public class BusinessPlaceDto
{
    [Column]
    public int BPLId { get; set; }
    
    [Column]
    public string BPLName { get; set; }
}
