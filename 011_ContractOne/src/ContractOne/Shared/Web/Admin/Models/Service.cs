/*
 * Stores one registered web app as a LiteDB document: its address, certificate, logon account,
 * start mode and the id of the ServiceConnection it uses. The two BsonIgnore properties hold
 * linked objects next to the stored fields.
 */
using ContractOne.Shared.Web.Admin.Enums;
using LiteDB;

namespace ContractOne.Shared.Web.Admin.Models;

/// <summary>
/// A web app registered in the admin store and run as a Windows service named after its Id.
/// </summary>
public class Service
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public string? Host { get; set; }
    public int? Port { get; set; }
    public bool UseSsl { get; set; }
    public string? Certificado { get; set; }
    public string? CertificadoFileName { get; set; }
    public string? CertificadoPassword { get; set; }
    public string? ServiceConnectionId { get; set; }
    public ServiceTypeEnum TypeEnum { get; set; }
    public InitializationServiceTypeEnum InitializationTypeEnum { get; set; }
    public bool EnableLogonWithCredentials { get; set; }
    public string? Username { get; set; }
    public string? Password { get; set; }
    public bool ChangePassword { get; set; }
    public int Status { get; set; }
    public DateTime CreationDate { get; set; }

    /// <summary>
    /// Not stored: LiteDB leaves it null on a read document, and only ServiceConnectionId links the
    /// service to its connection.
    /// </summary>
    [BsonIgnore]
    public ServiceConnection? Connection { get; set; }

    [BsonIgnore]
    public ServiceDefinition? Definition { get; set; }
}
