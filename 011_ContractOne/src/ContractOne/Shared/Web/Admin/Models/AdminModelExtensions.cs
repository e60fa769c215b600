namespace ContractOne.Shared.Web.Admin.Models;

public static class AdminModelExtensions
{
    public static bool IsNewRecord(this Service service) => string.IsNullOrWhiteSpace(service.Id);

    public static bool IsNewRecord(this ServiceConnection connection) => string.IsNullOrWhiteSpace(connection.Id);

    /// <summary>
    /// Host already carries the scheme (http:// or https://); the port is appended when set.
    /// </summary>
    public static string FullHostUrl(this Service service)
    {
        var host = service.Host?.Trim().TrimEnd('/');
        return service.Port.HasValue ? $"{host}:{service.Port}" : host;
    }
}
