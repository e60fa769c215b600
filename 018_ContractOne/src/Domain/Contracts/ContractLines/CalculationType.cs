/*
 * Maps calculation type rows (id, description, query text) to a table and classifies ids 0 through
 * 6 as system types. The static and instance checks use the same id set, and
 * IsFromSystemAndNotNone also excludes 0.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.ContractLines;

[Table(Name = @"IV_C1_CalculationType")]
public class CalculationType
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int ID { get; set; }
    [Column] public string Description { get; set; }
    [Column] public string Query { get; set; }

    /// <summary>
    /// For example, 0 gives false, 3 gives true and 7 gives false.
    /// </summary>
    public static bool IsFromSystemAndNotNone(int calcTypeId) => calcTypeId != 0 && IsFromSystem(calcTypeId);
    public static bool IsFromSystem(int calcTypeId) => calcTypeId switch
    {
        0 => true,
        1 => true,
        2 => true,
        3 => true,
        4 => true,
        5 => true,
        6 => true,
        _ => false,
    };
    public bool IsFromSystem() => ID switch
    {
        0 => true,
        1 => true,
        2 => true,
        3 => true,
        4 => true,
        5 => true,
        6 => true,
        _ => false,
    };
}
