namespace ContractOne.Domain.ApplicationContext;

/// <summary>
/// Connection data for the company and the add-on databases.
/// </summary>
public interface IDbConnectionString
{
    /// <summary>
    /// Nuvem?
    /// </summary>
    bool CloudEnvironment { get; set; }

    /// <summary>
    /// Nome do banco
    /// </summary>
    string CompanyDb { get; set; }

    /// <summary>
    /// Nome do banco de dados dos objetos do sistema
    /// </summary>
    string AddonDatabase { get; set; }

    /// <summary>
    /// ConnectionString do Banco da Empresa Logada
    /// </summary>
    string ConnectionString { get; }

    /// <summary>
    /// ConnectionString do Banco de Dados dos Objetos do Sistema
    /// </summary>
    string ConnectionStringAddon { get; }

    /// <summary>
    /// ConnectionString sem informar o banco de dados
    /// </summary>
    string ConnectionStringWithoutDatabase { get; }

    /// <summary>
    /// Database credentials used to build the connection strings.
    /// </summary>
    string DbPassword { get; set; }

    string DbUser { get; set; }

    /// <summary>
    /// Verifica se é banco é servidor Hana
    /// </summary>
    bool IsHana { get; set; }

    /// <summary>
    /// Provedor para conexão no banco (DataSetting.Providers...)
    /// </summary>
    string ProviderName { get; }

    /// <summary>
    /// Endereço do servidor do banco de dados
    /// </summary>
    string Server { get; set; }

    /// <summary>
    /// Usuário que criou a conexão com o banco de dados
    /// </summary>
    string UserName { get; set; }

    /// <summary>
    /// Name of the common database, read-only.
    /// </summary>
    string CommonDb { get; }

    /// <summary>
    /// Nome do banco de dados do addon
    /// </summary>
    string BancoDeDadosDoAddon { get; }

    /// <summary>
    /// Linguagem SBO-ID do banco da empresa
    /// </summary>
    int SboLanguage { get; set; }

    /// <summary>
    /// Builds a connection string for any database name.
    /// </summary>
    string GetConnectionString(string dbName);
}
