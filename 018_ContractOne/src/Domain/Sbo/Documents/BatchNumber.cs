/*
 * Maps a row of the OIBT table with LinqToDB. BaseType, Status and Direction are stored as int
 * columns. The three NotColumn properties present those same values as enums: they cast on read
 * and write the member's number back on set. Because of this, the enum and int views cannot drift
 * apart, and only the int is mapped to a column.
 */
using System;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.Sbo.BatchNumbers;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Documents;

[Table("OIBT")]
public class BatchNumber
{
    /// <summary>
    /// Setting BaseTypeEnum stores the member's underlying number in BaseType, and reading it casts
    /// back. Neither direction checks that the number names a defined member.
    /// </summary>
    [NotColumn]
    public eDocObjectType BaseTypeEnum
    {
        get => (eDocObjectType)BaseType;
        set => BaseType = (int)value;
    }

    [NotColumn]
    public BatchNumberStatusType StatusEnum
    {
        get => (BatchNumberStatusType)Status;
        set => Status = (int)value;
    }
    
    [NotColumn]
    public BatchNumberDirectionType DirectionEnum
    {
        get => (BatchNumberDirectionType)Direction;
        set => Direction = (int)value;
    }
    
    [Column]
    public string ItemCode { get; set; }
    [Column]
    public string BatchNum { get; set; }
    [Column]
    public string WhsCode { get; set; }
    [Column]
    public DateTime ExpDate { get; set; }
    [Column]
    public DateTime PrdDate { get; set; }
    [Column]
    public DateTime InDate { get; set; }
    [Column]
    public decimal Quantity { get; set; }
    [Column]
    public int BaseType { get; set; }
    [Column]
    public int BaseEntry { get; set; }
    [Column]
    public int BaseNum { get; set; }
    [Column]
    public int BaseLinNum { get; set; }
    /// <summary>
    /// Status and Direction hold the raw numbers behind StatusEnum and DirectionEnum, so writing
    /// either int directly also changes what the enum view reports.
    /// </summary>
    [Column]
    public int Status { get; set; }
    [Column]
    public int Direction { get; set; }
    [Column]
    public decimal IsCommited { get; set; }
    [Column]
    public decimal OnOrder { get; set; }
    [Column]
    public decimal Consig { get; set; }
    [Column]
    public string IntrSerial { get; set; }
    [Column]
    public string SuppSerial { get; set; }
    [Column]
    public string Notes { get; set; }
    [Column]
    public string Located { get; set; }
}
