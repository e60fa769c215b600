/*
 * Collects service-layer connection values through chained With calls and turns them into settings
 * with Build. Each With call stores one value and returns the same builder, so calls may come in
 * any order, and a later call overwrites an earlier one.
 */
using ContractOne.Integration.Sbo.Connections.Exceptions;

namespace ContractOne.Integration.Sbo.Connections;

public sealed class SLConnectionSettingsBuilder
{
    private string _serviceLayerRoot;
    private string _companyDb;
    private string _userName;
    private string _password;
    private int? _language;

    public SLConnectionSettingsBuilder WithServiceLayerRoot(string root)
    {
        _serviceLayerRoot = root;
        return this;
    }

    public SLConnectionSettingsBuilder WithCompanyDb(string db)
    {
        _companyDb = db;
        return this;
    }

    public SLConnectionSettingsBuilder WithUserName(string user)
    {
        _userName = user;
        return this;
    }

    public SLConnectionSettingsBuilder WithPassword(string pass)
    {
        _password = pass;
        return this;
    }

    public SLConnectionSettingsBuilder WithLanguage(int? language)
    {
        _language = language;
        return this;
    }

    /// <summary>
    /// Throws MissingServiceLayerParametersException when the user, password, company database or
    /// root is null, empty or whitespace only. Language may stay null. The builder keeps its values
    /// afterwards, so Build can be called again.
    /// </summary>
    public ISLConnectionSettings Build()
    {
        if (string.IsNullOrWhiteSpace(_userName) ||
            string.IsNullOrWhiteSpace(_password) ||
            string.IsNullOrWhiteSpace(_companyDb) ||
            string.IsNullOrWhiteSpace(_serviceLayerRoot))
        {
            throw new MissingServiceLayerParametersException();
        }

        return new SLConnectionSettings(
            _serviceLayerRoot,
            _companyDb,
            _userName,
            _password,
            _language
        );
    }
}
