/*
 * Maps one user row of the ERP table and reads its Y/N text flags either directly or through enum
 * views that translate both ways.
 */
using ContractOne.Common.Sbo;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Users;

/// <summary>
/// A user of the ERP. The flags are "Y"/"N" text; the enum views read and write the same text.
/// </summary>
[Table("OUSR")]
public class UserSbo
{
    [Column]
    public string USER_CODE { get; set; }

    [Column]
    public int INTERNAL_K { get; set; }

    [Column]
    public string U_NAME { get; set; }

    [Column]
    public string SUPERUSER { get; set; }

    [Column]
    public string Locked { get; set; }

    [Column]
    public short Department { get; set; }

    [Column]
    public short GROUPS { get; set; }

    [Column]
    public short USERID { get; set; }

    [Column]
    public int FontSize { get; set; }

    [Column]
    public string E_Mail { get; set; }

    [NotColumn]
    public eYesNo SUPERUSERENUM
    {
        get => ToYesNo(SUPERUSER);
        set => SUPERUSER = ToText(value);
    }

    [NotColumn]
    public eYesNo LockedEnum
    {
        get => ToYesNo(Locked);
        set => Locked = ToText(value);
    }

    public bool IsSuperUser() => SUPERUSER == "Y";

    /// <summary>
    /// Only the exact text "N" counts as active: null, lowercase or any other text makes IsActive
    /// false.
    /// </summary>
    public bool IsActive() => Locked == "N";

    /// <summary>
    /// Any text other than "Y" or "N", null included, reads as the enum's default value.
    /// </summary>
    private static eYesNo ToYesNo(string value) => value == "Y" ? eYesNo.Yes : value == "N" ? eYesNo.No : default;

    private static string ToText(eYesNo value) => value == eYesNo.Yes ? "Y" : value == eYesNo.No ? "N" : "";
}
