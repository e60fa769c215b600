/*
 * Holds the database server, company database and SAP logon that a registered service connects
 * with; besides the stored fields, it only offers a trimmed server name.
 */
namespace ContractOne.Shared.Web.Admin.Models;

/// <summary>
/// Database and SAP credentials a registered service connects with.
/// </summary>
public class ServiceConnection
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public string? ServerName { get; set; }
    public string? DBName { get; set; }
    public string? DBUser { get; set; }
    public string? DBPassword { get; set; }
    public int DBProvider { get; set; }
    public string? SAPHost { get; set; }
    public string? SAPUserName { get; set; }
    public string? SAPUserPassword { get; set; }
    public bool ChangePassword { get; set; }
    public bool ChangeSapUserPassword { get; set; }

    /// <summary>
    /// Null when ServerName is null; otherwise only the surrounding spaces go, e.g. " srv:30015 "
    /// becomes "srv:30015".
    /// </summary>
    public string? FullServerName => ServerName?.Trim();
}
