namespace ContractOne.Integration.Sbo.Connections;

/// <summary>
/// What a Service Layer connection needs: the server root, the company database, the user's
/// credentials and language, and the key the connection wrapper caches it under.
/// </summary>
public interface ISLConnectionSettings
{
    string ServiceLayerRoot { get; }
    string CompanyDb { get; }
    string UserName { get; }
    string Password { get; }
    int? Language { get; }
    string Key { get; }
}
